/*
 * Two parameterless calls that show an admin form and a module.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesAdminApp
    {
        void DisplayForm();
        void DisplayModul();
    }
}
