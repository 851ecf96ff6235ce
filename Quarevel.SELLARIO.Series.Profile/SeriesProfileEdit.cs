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
  public class SeriesProfileEdit : SeriesControlBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public SeriesProfileEdit()
    {
    }

    /// <summary>
    /// Static Constructor
    /// </summary>
    static SeriesProfileEdit()
    {
      // Without this override, the control would take the base class's default style and template.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProfileEdit),
        new FrameworkPropertyMetadata(typeof(SeriesProfileEdit)));
    }
  }
}
