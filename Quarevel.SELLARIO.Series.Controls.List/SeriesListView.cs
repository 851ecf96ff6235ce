using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.List
{
    /// <summary>
    /// List with one item per line, as the ListView of the base class shows it.
    /// </summary>
    public class SeriesListView : SeriesListViewBase
    {
    }
}
