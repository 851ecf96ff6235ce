/*
 * Five list kinds after NULL = 0, numbered 1 to 5.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesListType
    {
        NULL = 0,
        ListView,
        SlidingList,
        WrappingList,
        PortfolioList,
        TreeView,
        /// <summary>
        /// These three are aliases with the same values as WrappingList and TreeView, so a value's
        /// name lookup may return either spelling.
        /// </summary>
        Wrapping = WrappingList,
        ChartWrapping = WrappingList,
        HiearchyTreeList = TreeView
    }
}
