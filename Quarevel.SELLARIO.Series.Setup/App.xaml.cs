/*
 * Starts the setup program: it shuts down with a message if the web service check fails, otherwise
 * runs the base startup, sets the shared instance's hosting mode and series type, and shows the
 * setup main view inside a master page window.
 */
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Setup
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : SeriesApplication
    {
        private SeriesMasterPageBase mp = new SeriesMasterPageBase();

        protected override void OnStartup(StartupEventArgs e)
        {


            if (SeriesOnlineHelper.CheckWebService() == false)
            {
                MessageBox.Show("Web Service is on setup not available.");
                // The return ends OnStartup here, since the rest of the method would otherwise
                // still run after shutdown is requested.
                Application.Current.Shutdown(); return;
            }

            IsSecurityApp = true;

            base.OnStartup(e);

            SeriesInstance.SE.AppHostingMode = SeriesHostingMode.MasterPage;
            SeriesInstance.SE.SeriesType = SeriesTypeENUM.SeriesSetup;

            SeriesHelper.GetApplication().ApplicationTitle = "Series Setup";

            mp.MasterPageType = SeriesMasterPageType.MasterPageWithoutSecurity;

            SeriesSetupMain f = new SeriesSetupMain();
            // The setup view becomes the master page's content before the window is shown.
            mp.Content = f;
            mp.Show(900, 500);

        }
    }
}
