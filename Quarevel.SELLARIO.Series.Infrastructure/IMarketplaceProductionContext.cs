namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Marks the generic context of a page layout that produces marketplace products, so that
    /// SeriesHelper.TryFindIMarketplaceProductionContext can find it from a child control.
    /// </summary>
    public interface IMarketplaceProductionContext
    {
    }
}
