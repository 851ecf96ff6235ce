/*
 * Shows a title and three buttons and turns each click into a call on a SeriesBoxFrame found from
 * this control, which switches to the matching screen. The control template is built from markup
 * once and shared by every instance. The buttons exist only after the template is applied, so the
 * Click handlers are hooked in OnApplyTemplate and not in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// Start screen of the app host administration. Its buttons put the register, modul and form
    /// screens into the SeriesBoxFrame that shows it.
    /// </summary>
    public class SeriesAppHostWelcome : SeriesControlBase
    {
        /// <summary>
        /// Static, so only the first instance builds the markup and all later ones reuse the same
        /// template.
        /// </summary>
        private static ControlTemplate _template;

        public SeriesAppHostWelcome()
        {
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<StackPanel Margin='10'>" +
                    "<TextBlock Text='App Host Administration' FontSize='20' Margin='0,0,0,10' />" +
                    "<Button x:Name='btnRegisterApp' Content='Register Application' HorizontalAlignment='Left' Margin='0,3' Padding='10,3' />" +
                    "<Button x:Name='btnCreateModul' Content='Create Modul' HorizontalAlignment='Left' Margin='0,3' Padding='10,3' />" +
                    "<Button x:Name='btnCreateForm' Content='Create Form' HorizontalAlignment='Left' Margin='0,3' Padding='10,3' />" +
                    "</StackPanel>");
            }
            this.Template = _template;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // FindName resolves names inside this control's applied template. A button missing
            // from the markup yields null and simply gets no handler.
            Button btn = Template.FindName("btnRegisterApp", this) as Button;
            if (btn != null) btn.Click += new RoutedEventHandler(OnRegisterApp);

            btn = Template.FindName("btnCreateModul", this) as Button;
            if (btn != null) btn.Click += new RoutedEventHandler(OnCreateModul);

            btn = Template.FindName("btnCreateForm", this) as Button;
            if (btn != null) btn.Click += new RoutedEventHandler(OnCreateForm);
        }

        private void OnRegisterApp(object sender, RoutedEventArgs e)
        {
            // When SeriesHelper.TryFindParent returns null the click does nothing; the other two
            // handlers behave the same way.
            SeriesBoxFrame frame = SeriesHelper.TryFindParent<SeriesBoxFrame>(this);
            if (frame != null) frame.SeriesAppHostRegisterApp();
        }

        private void OnCreateModul(object sender, RoutedEventArgs e)
        {
            SeriesBoxFrame frame = SeriesHelper.TryFindParent<SeriesBoxFrame>(this);
            if (frame != null) frame.SeriesAppHostCreateModul();
        }

        private void OnCreateForm(object sender, RoutedEventArgs e)
        {
            SeriesBoxFrame frame = SeriesHelper.TryFindParent<SeriesBoxFrame>(this);
            if (frame != null) frame.SeriesAppHostCreateForm();
        }
    }
}
