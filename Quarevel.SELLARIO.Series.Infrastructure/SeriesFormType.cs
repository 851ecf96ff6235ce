/*
 * Form, List and Page with values 0 to 2, so the default value is Form.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesFormType
    {
        Form = 0,
        List = 1,
        Page = 2
    }
}
