using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Base of the series scroll viewer.
    /// </summary>
    public class SeriesScrollViewerBase : ScrollViewer
    {
    }
}
