/*
 * Four routing kinds numbered 1 to 4, with NULL = 0 standing for the default value.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesRoutingType
    {
        NULL = 0,
        VerticalFieldsRouting,
        CrossLinesRouting,
        Application,
        Modul
    }
}
