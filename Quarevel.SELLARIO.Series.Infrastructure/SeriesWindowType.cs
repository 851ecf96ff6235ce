/*
 * Four window kinds with explicit values 1, 3, 5 and 11, and NULL = 0 for the default value.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesWindowType
    {
        NULL = 0,
        Glass = 1,
        Transparent = 3,
        BorderlessShadow = 5,
        Plate = 11
    }
}
