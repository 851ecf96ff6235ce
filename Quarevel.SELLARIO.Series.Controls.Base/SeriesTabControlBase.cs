using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Base of the series tab control.
    /// </summary>
    public class SeriesTabControlBase : TabControl
    {
    }
}
