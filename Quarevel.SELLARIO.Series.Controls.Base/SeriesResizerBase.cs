using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Holds one element on a designer canvas at its stored size and position; the designer adds a
    /// SeriesResizingAdorner to it when it is selected.
    /// </summary>
    public class SeriesResizerBase : ContentControl
    {
    }
}
