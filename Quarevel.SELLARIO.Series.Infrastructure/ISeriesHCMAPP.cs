/*
 * Two calls that build the HR search and the HR detail for a given user object.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesHCMApp
    {
        void BuildHRSearch();
        void BuildHRDetail(object user);
    }
}
