using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Quarevel.SELLARIO.Series.Dynamics
{
    /// <summary>
    /// Window without frame whose background lets the desktop shine through; it is moved by
    /// dragging anywhere on it.
    /// </summary>
    public class GlassDesignWindow : Window
    {
        public GlassDesignWindow()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Background = new SolidColorBrush(Color.FromArgb(0xCC, 0xFF, 0xFF, 0xFF));
            MouseLeftButtonDown += new MouseButtonEventHandler(OnDragMove);
        }

        private void OnDragMove(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
