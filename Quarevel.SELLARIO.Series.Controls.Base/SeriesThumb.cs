using System.Windows.Controls.Primitives;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Drag handle of the resizing adorners; it keeps the look of the plain thumb.
    /// </summary>
    public class SeriesThumb : Thumb
    {
    }
}
