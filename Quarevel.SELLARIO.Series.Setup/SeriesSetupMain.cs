/*
 * Drives a setup window whose template holds a tab control with start, progress, success and error
 * pages. When the template is applied, the control makes its own setup context the data context,
 * listens for that context's property changes and looks up the tab control and pages by name. Each
 * later change of the context's CurrentState shows and selects the matching page and hides some of
 * the others, so the selected page follows the setup state. Applying the template also sizes and
 * centers the application's main window.
 */
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Quarevel.SELLARIO.Series.Setup
{
    /// <summary>
    /// code behind for the setup window.
    /// </summary>
    public class SeriesSetupMain : SeriesControlBase
    {
        /// <summary>
        /// These pages are looked up by name in OnApplyTemplate, so they stay null until the
        /// template is applied or when the template has no element of that name and type, which is
        /// why every use below is null-checked.
        /// </summary>
        private SeriesTabPage tabPageProgress;
        private SeriesTabPage successFinish;
        private SeriesTabPage misstakeFinish;
        private SeriesTabPage tabPageStart;
        /// <summary>
        /// setup context used as the data context of the control
        /// </summary>
        private SeriesSetupContext ctx = new SeriesSetupContext(Guid.Empty,Guid.Empty,Guid.Empty);

        private SeriesTabControl _tabControl;

        /// <summary>
        /// tab control holding the setup pages
        /// </summary>
        public SeriesTabControl TabControl
        {
            get { return _tabControl; }
            set { _tabControl = value; }
        }
        /// <summary>
        /// main.
        /// </summary>
        public SeriesSetupMain()
        {
           
        }
        /// <summary>
        /// static ctor.
        /// </summary>
        static SeriesSetupMain()
        {
            // Makes WPF use the default style keyed by SeriesSetupMain rather than the base
            // type's, so OnApplyTemplate searches this control's own template for its named parts.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesSetupMain), new FrameworkPropertyMetadata(typeof(SeriesSetupMain)));
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentState changes matter, and the checks below compare it with exact,
            // case-sensitive strings, so any other state value leaves the pages as they are.
            if(e.PropertyName == "CurrentState")
            {
                if (ctx.CurrentState == "Progress")
                {
                    // A state's page is shown and selected only if it was found in the template;
                    // if it is null, nothing changes for that state.
                    if (tabPageProgress != null)
                    {
                        tabPageProgress.Visibility = Visibility.Visible;
                        TabControl.SelectedItem = tabPageProgress;
                        if (tabPageStart !=null)
                        {
                            tabPageStart.Visibility = Visibility.Hidden;
                        }
                        if(misstakeFinish != null)
                        {
                            misstakeFinish.Visibility = Visibility.Hidden;
                        }
                        if (successFinish != null)
                        {
                            successFinish.Visibility = Visibility.Hidden;
                        }
                    }
                }
                if (ctx.CurrentState == "Finished")
                {
                    if (successFinish != null)
                    {
                        successFinish.Visibility = Visibility.Visible;
                        TabControl.SelectedItem = successFinish;
                        if (tabPageStart != null)
                        {
                            tabPageStart.Visibility = Visibility.Hidden;
                        }
                        if(tabPageProgress !=null)
                        {
                            tabPageProgress.Visibility = Visibility.Hidden;
                        }
                    }
                }
                // For Error, the start page is made visible again next to the error page, while
                // the progress and success pages keep whatever visibility they had.
                if (ctx.CurrentState == "Error")
                {
                    if(misstakeFinish != null)
                    {
                        misstakeFinish.Visibility = Visibility.Visible;
                        TabControl.SelectedItem = misstakeFinish;
                        if (tabPageStart != null)
                        {
                            tabPageStart.Visibility = Visibility.Visible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// called when the control template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (Template != null)
            {
                // Template bindings resolve against ctx, and the handler ties page switching to
                // the context's state changes.
                DataContext = ctx;

                ctx.PropertyChanged += OnPropertyChanged;
            }
            // These names must match x:Name values in the control template; an element that is
            // missing or of another type gives null through the as cast.
            TabControl =Template.FindName("stcSetup", this) as SeriesTabControl;
            tabPageProgress = Template.FindName("tabPageProgress", this) as SeriesTabPage;
            successFinish = Template.FindName("successFinish", this) as SeriesTabPage;
            misstakeFinish = Template.FindName("misstakeFinish", this) as SeriesTabPage;
            tabPageStart = Template.FindName("tabPageStart", this) as SeriesTabPage;

            // The window is set to 950 by 650 each time the template is applied; the startup
            // location only takes effect if the window has not been shown yet.
            Application.Current.MainWindow.Width = 950;
            Application.Current.MainWindow.Height = 650;
            Application.Current.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
