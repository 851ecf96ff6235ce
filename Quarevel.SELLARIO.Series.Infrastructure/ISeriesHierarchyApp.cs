/*
 * Three calls that build the business view, a hierarchy detail for a given object, and the
 * hierarchy search.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesHierarchyApp
    {
        void BuildBusiness();
        void BuildHierarchyDetail(object hierarchy);
        void BuildHierarchySearch();
    }
}
