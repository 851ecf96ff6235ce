/*
 * Four parameterless calls that show the marketplace views: main, store, search and search result.
 * None of them returns a value.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface IMarketplace
    {
        void DisplayMarketplace();
        void DisplayMarketplaceStore();
        void DisplayMarketplaceSearch();
        void DisplayMarketplaceSearchResult();
    }
}
