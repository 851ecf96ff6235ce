/*
 * Declares a control with no behaviour of its own beyond WPF picking a theme style keyed by its
 * own type.
 */
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;


namespace Quarevel.SELLARIO.Series.Profile
{
  public class SeriesHRResult : SeriesControlBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public SeriesHRResult()
    {
    }

    /// <summary>
    /// Static Constructor
    /// </summary>
    static SeriesHRResult()
    {
      // Without this override, the control would take the default style and template of
      // SeriesControlBase.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesHRResult),
        new FrameworkPropertyMetadata(typeof(SeriesHRResult)));
    }
  }
}
