/*
 * Four calls that build the process view, its instances, its search, and the detail of a given
 * process object.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesProcessApp
    {
        void BuildProcess();
        void BuildProcessInstance();
        void BuildProcessSearch();
        void BuildProcessDetail(object process);
    }
}
