using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Base of the programs' App classes. OnStartup reads the start arguments, given as key=value
    /// (login=&lt;token&gt; AppType=Security SeriesType=Zune Mode=MultiDocument MasterPageType=Series),
    /// sets the theme of the series type and signs in the user, mandant and app config that the
    /// log-on token stands for. A missing or unknown token signs
    /// nobody in.
    /// </summary>
    public class SeriesApplication : Application, ISeriesApp
    {
        /// <summary>
        /// Filled by the programs (by ref) with the app config GUIDs the current app inherits.
        /// </summary>
        public List<Guid> _hierarchicalAppConfigGUIDS = new List<Guid>();

        /// <summary>
        /// The control the program shows in its master page or frame.
        /// </summary>
        protected Control ctl;

        private MBSv6AppConfig _GlobalAppConfig = new MBSv6AppConfig();

        public static new SeriesApplication Current
        {
            get { return (SeriesApplication)Application.Current; }
        }

        /// <summary>
        /// The AppType argument, for example "Security".
        /// </summary>
        public string Type { get; set; }
        public SeriesApplicationWindowMode Mode { get; set; }
        public bool IsSecurityApp { get; set; }
        public string ApplicationTitle { get; set; }

        public SeriesTypeENUM SeriesType
        {
            get { return SeriesInstance.SE.SeriesType; }
            set { SeriesInstance.SE.SeriesType = value; }
        }

        public SeriesMasterPageType MasterPageType
        {
            get { return SeriesInstance.SE.MasterPageType; }
            set { SeriesInstance.SE.MasterPageType = value; }
        }

        public MBSv6AppConfig GlobalAppConfig
        {
            get { return _GlobalAppConfig; }
            set { _GlobalAppConfig = value; }
        }

        public List<Guid> HierarchicalAppConfigGUIDS
        {
            get { return _hierarchicalAppConfigGUIDS; }
        }

        public Brush Foreground
        {
            get { return SeriesColors.GlobalForeground; }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            string token = null;
            foreach (string arg in e.Args)
            {
                int pos = arg.IndexOf('=');
                if (pos < 0) continue;
                string value = arg.Substring(pos + 1);
                switch (arg.Substring(0, pos))
                {
                    case "login":
                        token = value;
                        break;
                    case "AppType":
                        Type = value;
                        break;
                    case "SeriesType":
                        SeriesType = SeriesHelper.GetSeriesType(value);
                        break;
                    case "MasterPageType":
                        MasterPageType = SeriesHelper.GetMasterPageType(value);
                        break;
                    case "Mode":
                        if (Enum.IsDefined(typeof(SeriesApplicationWindowMode), value))
                        {
                            Mode = (SeriesApplicationWindowMode)Enum.Parse(typeof(SeriesApplicationWindowMode), value);
                        }
                        break;
                }
            }

            SeriesColors.SetTheme(SeriesType);

            LogOnByToken(token);
        }

        /// <summary>
        /// The token is the log-on record that SeriesLogOnHost wrote; CheckToken consumes it.
        /// </summary>
        private void LogOnByToken(string token)
        {
            Guid tokenGUID;
            if (!Guid.TryParse(token, out tokenGUID)) return;

            Guid userGUID = Guid.Empty;
            Guid principalGUID = Guid.Empty;
            Guid? appConfigGUID = null;
            if (!SELLARIOLogIn.CheckToken(tokenGUID, ref userGUID, ref principalGUID, ref appConfigGUID)) return;

            GlobalSecurityConfiguration.Instance.CurrentMandant = SELLARIOPrincipal.GetPrincipal(principalGUID);
            GlobalSecurityConfiguration.Instance.CurrentUser = SELLARIOUser.GetItem(userGUID);

            if (appConfigGUID.HasValue)
            {
                MBSv6AppConfig appConfig = MBSv6AppConfig.GetItem(appConfigGUID.Value, principalGUID);
                if (appConfig != null)
                {
                    GlobalAppConfig = appConfig;
                    MBSv6AppHostServicesInstance.ME.AppConfig = appConfig;
                }
            }
        }

        /// <summary>
        /// The master page is the content of the main window, or else of another window of the
        /// application; null when none shows one.
        /// </summary>
        public virtual object GetMasterPage()
        {
            if (MainWindow != null && MainWindow.Content is ISeriesMasterPage)
            {
                return MainWindow.Content;
            }
            foreach (Window window in Windows)
            {
                if (window.Content is ISeriesMasterPage)
                {
                    return window.Content;
                }
            }
            return null;
        }

        /// <summary>
        /// The page layout shown in the master page's content, or null.
        /// </summary>
        public virtual object GetPageLayout()
        {
            ISeriesMasterPage masterPage = GetMasterPage() as ISeriesMasterPage;
            if (masterPage == null) return null;
            return masterPage.Content as ISeriesPageLayout;
        }

        /// <summary>
        /// Releases the control's data context when it is disposable; a failure is ignored.
        /// </summary>
        public virtual void TryDisposeControl(Control ctl)
        {
            if (ctl == null) return;
            try
            {
                IDisposable context = ctl.DataContext as IDisposable;
                if (context != null)
                {
                    context.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
