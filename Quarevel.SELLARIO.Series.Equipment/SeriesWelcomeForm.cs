using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// Splash window shown while a program starts; the program closes it once its main window is
    /// up.
    /// </summary>
    public class SeriesWelcomeForm : Window
    {
        public SeriesWelcomeForm()
            : this("Loading ...")
        {
        }

        protected SeriesWelcomeForm(string message)
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ShowInTaskbar = false;
            Topmost = true;
            Width = 400;
            Height = 200;

            TextBlock text = new TextBlock();
            text.Text = message;
            text.FontSize = 20;
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.VerticalAlignment = VerticalAlignment.Center;
            Content = text;
        }
    }
}
