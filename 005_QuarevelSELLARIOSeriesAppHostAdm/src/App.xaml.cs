using System.Windows;
using Quarevel.SELLARIO.Series.AppHostServices;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.AppHostAdministration
{
    /// <summary>
    /// App host administration. The log-on starts it with the login token of the Administration
    /// deployment (welcome screen: register application, create modul, create form) or with
    /// AppType=RegisterApp (straight to the application registration).
    /// </summary>
    public partial class App : SeriesApplication
    {
        private AdminWelcomeForm welcomeForm = null;
        private SeriesBoxFrame frame = new SeriesBoxFrame();

        protected override void OnStartup(StartupEventArgs e)
        {
            welcomeForm = new AdminWelcomeForm();
            welcomeForm.Show();

            // The databases come from the start-up config that the setup writes next to the
            // program; they must be set before base.OnStartup checks the login token.
            LoadServerConfiguration();
            base.OnStartup(e);

            SeriesInstance.SE.AppHostingMode = SeriesHostingMode.Manual;
            ApplicationTitle = "Series 609 App Host Administration";

            // The registration screens build their contexts from the signed-in mandant and user.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null || GlobalSecurityConfiguration.Instance.CurrentUser == null)
            {
                welcomeForm.Close();
                MessageBox.Show("Access Denied.");
                Shutdown();
                return;
            }

            if (Type == "RegisterApp")
            {
                ctl = SeriesAppHostInstance.ME.RegisterApp;
            }
            else
            {
                ctl = SeriesAppHostInstance.ME.Welcome;
            }

            frame.Content = ctl;
            frame.Title = ApplicationTitle;
            frame.Show(900, 500);

            welcomeForm.Close();
        }

        private void LoadServerConfiguration()
        {
            SeriesStartUpConfig config = SeriesStartUpConfig.Load();

            GlobalSecurityConfiguration.SetUserName(config.UserName);
            GlobalSecurityConfiguration.SetPassword(config.Password);

            SELLARIOSecurityContext.Server = config.SecurityServer;
            SELLARIOSecurityContext.Database = config.SecurityDB;

            SELLARIOFarmContext.Server = config.FarmServer;
            SELLARIOFarmContext.Database = config.FarmDB;
        }
    }
}
