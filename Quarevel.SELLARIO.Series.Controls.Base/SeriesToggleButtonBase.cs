using System.Windows.Controls.Primitives;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Base of the series toggle buttons.
    /// </summary>
    public class SeriesToggleButtonBase : ToggleButton
    {
    }
}
