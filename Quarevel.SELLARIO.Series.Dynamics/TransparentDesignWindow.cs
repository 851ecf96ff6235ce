using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Quarevel.SELLARIO.Series.Dynamics
{
    /// <summary>
    /// Window without frame and background: only its content is drawn. It is moved by dragging
    /// anywhere on the content.
    /// </summary>
    public class TransparentDesignWindow : Window
    {
        public TransparentDesignWindow()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Background = Brushes.Transparent;
            MouseLeftButtonDown += new MouseButtonEventHandler(OnDragMove);
        }

        private void OnDragMove(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
