/*
 * A FrameworkElement whose code-behind only loads its XAML-defined content through
 * InitializeComponent in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;


namespace Transitionals.Transitions
{
  [ComVisible(false)]
  public partial class VerticalBlindsTransitionFrameworkElement : FrameworkElement
  {
    public VerticalBlindsTransitionFrameworkElement()
        : base()
    {
      this.InitializeComponent();
    }
  }
}
