using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Dynamics
{
    /// <summary>
    /// The ordinary window the series screens are shown in: framed, resizable, centred on the
    /// screen, in the global background colour.
    /// </summary>
    public class InteractiveDesignWindow : Window
    {
        public InteractiveDesignWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.CanResize;
            Background = SeriesColors.GlobalBackground;
        }
    }
}
