using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Base of the series tab page.
    /// </summary>
    public class SeriesTabPageBase : TabItem
    {
    }
}
