/*
 * Runs the log-on screen. The control is templated, and its DataContext is a SeriesSecurityContext
 * that holds the typed principal, user and password plus the chosen deployment, series type and
 * master page type. OnApplyTemplate creates that context. The Loaded handler then fills in
 * principal and user from Login.info.xml and replaces the parent window's command bindings. The OK
 * command runs LogIn, which checks the principal, the user, the password hash and the online
 * account, then starts the selected deployment with an authentication token on its command line,
 * saves principal and user, and shuts the application down. The other three commands start
 * programs that register an application, a user or a principal.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Diagnostics;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices {
public class SeriesLogOnHost :
        SeriesControlBase
    {
        #region private field

        /// <summary>
        /// Holds the context created in OnApplyTemplate. The handlers read it back through
        /// GetContext, which goes through DataContext, so replacing DataContext from outside
        /// changes what they see.
        /// </summary>
        private SeriesSecurityContext ctx;

        public static readonly DependencyProperty RegisterAppButtonProperty =
            DependencyProperty.Register("RegisterAppButton",
            typeof(SeriesFunctionButton), typeof(SeriesLogOnHost));
        public SeriesFunctionButton RegisterAppButton
        {
            get
            {
                return (SeriesFunctionButton)GetValue(RegisterAppButtonProperty);
            }
            set
            {
                SetValue(RegisterAppButtonProperty, value);
            }
        }

        public static readonly DependencyProperty RegisterUserButtonProperty =
            DependencyProperty.Register("RegisterUserButton",
            typeof(SeriesFunctionButton), typeof(SeriesLogOnHost));
        public SeriesFunctionButton RegisterUserButton
        {
            get
            {
                return (SeriesFunctionButton)GetValue(RegisterUserButtonProperty);
            }
            set
            {
                SetValue(RegisterUserButtonProperty, value);
            }
        }

        public static readonly DependencyProperty RegisterPrincipalButtonProperty =
            DependencyProperty.Register("RegisterPrincipalButton",
            typeof(SeriesFunctionButton), typeof(SeriesFunctionButton));
        public SeriesFunctionButton RegisterPrincipalButton
        {
            get
            {
                return (SeriesFunctionButton)GetValue(RegisterPrincipalButtonProperty);
            }
            set
            {
                SetValue(RegisterPrincipalButtonProperty, value);
            }
        }




        #endregion

        #region public methods

        public SeriesLogOnHost()
            : base()
        {
            // Subscribes to the global application message event, so any message raised through
            // SeriesGlobalContext.ME makes the template's info box visible (see OnAppInfo).
            Infrastructure.SeriesGlobalContext.ME.AppMessage += new SeriesApplicationWorker(OnAppInfo);
            // Setup waits for Loaded because it needs two things: the parent window for the
            // command bindings, and the context that OnApplyTemplate has put into DataContext.
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesLogOnHost()
        {
            // Points the default style key at this type, so the control takes its own themed
            // template rather than the base class's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesLogOnHost), new FrameworkPropertyMetadata(typeof(SeriesLogOnHost)));
        }

        #endregion

        #region private methods

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void OnAppInfo(object sender, SeriesApplicationWorkerArgs e)
        {
            // A message that arrives before the template is applied changes nothing. The part
            // named info is only ever made visible here; it is never hidden again.
            if (Template != null)
            {
                var infoBox = Template.FindName("info", this) as SeriesInfoBase;
                if (infoBox != null)
                {
                    infoBox.Visibility = Visibility.Visible;
                }
            }
        }

        private void InitializeComponents()
        {
            // The prefill runs before the bindings are added. Setting Principal there already
            // queues the deployment load.
            PrepareInputUI();
            RegisterCommands();
        }

        private SeriesSecurityContext GetContext()
        {
            return DataContext as SeriesSecurityContext;
        }

        private void RegisterCommands()
        {
            Window w = SeriesHelper.TryFindParent<Window>(this);
            if (w != null)
            {
                // Clearing removes every binding the window had, so this control owns the window's
                // commands, and calling this twice still leaves exactly one set. Without a parent
                // window, nothing is bound.
                w.CommandBindings.Clear();

                CommandBinding logInBinding = new CommandBinding(SeriesCommands.OK);
                logInBinding.Executed += new ExecutedRoutedEventHandler(OnLogIn);
                logInBinding.CanExecute += new CanExecuteRoutedEventHandler(OnCanLogIn);
                w.CommandBindings.Add(logInBinding);

                // Only the OK binding gets a CanExecute handler. The other three have just an
                // Executed handler, which WPF treats as executable.
                CommandBinding registerAppBinding = new CommandBinding(SeriesCommands.Administration);
                registerAppBinding.Executed += new ExecutedRoutedEventHandler(OnRegisterApp);
                w.CommandBindings.Add(registerAppBinding);

                CommandBinding registerUserBinding = new CommandBinding(SeriesCommands.Configuration);
                registerUserBinding.Executed += new ExecutedRoutedEventHandler(OnRegisterUser);
                w.CommandBindings.Add(registerUserBinding);

                CommandBinding registerPrincipalBinding = new CommandBinding(SeriesCommands.Extensibility);
                registerPrincipalBinding.Executed += new ExecutedRoutedEventHandler(OnRegisterPrincipal);
                w.CommandBindings.Add(registerPrincipalBinding);


            }
        }

        private void OnCanLogIn(object sender, CanExecuteRoutedEventArgs e)
        {
            // The password is not part of this check, so OK can be enabled with an empty password;
            // LogIn then refuses it. If any condition fails, CanExecute keeps its default of
            // false.
            if (!string.IsNullOrEmpty(GetContext().Principal) &&
                !string.IsNullOrEmpty(GetContext().User) &&
                GetContext().SelectedDeployment != null)
            {
                e.CanExecute = true;
                e.Handled = true;
            }
        }

        private void OnLogIn(object sender, ExecutedRoutedEventArgs e)
        {
            string princ = GetContext().Principal;
            string user = GetContext().User;
            string pw = GetContext().Password;
            Guid appConfigGUID = GetContext().SelectedDeployment.AppConfig;
            // Every failure in LogIn ends in this Access denied box. Where LogIn has already shown
            // its own message about the online account, the user sees two boxes.
            if (!LogIn(princ, user, pw, appConfigGUID))
            {
                MessageBox.Show("Access denied");
            }
        }

        private void OnRegisterApp(object sender, ExecutedRoutedEventArgs e)
        {
            // A relative path resolves against the process's current directory, which need not be
            // the executable's folder.
            if (File.Exists("Quarevel.SELLARIO.Series.AppHostAdministration.exe"))
            {
                ProcessStartInfo info = new ProcessStartInfo("Quarevel.SELLARIO.Series.AppHostAdministration.exe", "AppType=RegisterApp SeriesType=Win8 Mode=MultiDocument MasterPageType=Lines");
                // The registration opens signed in with the log-in typed in this window.
                if (!LogIn(GetContext().Principal, GetContext().User, GetContext().Password, null, info))
                {
                    MessageBox.Show("Access denied");
                }
            }
            else
            {
                // Debug.WriteLine is compiled only into debug builds, so in a release build a
                // missing executable produces nothing visible.
                Debug.WriteLine("AppHostAdmin.exe wurde nicht gefunden.");
            }
        }


        private void OnRegisterUser(object sender, ExecutedRoutedEventArgs e)
        {
            if (File.Exists("Quarevel.SELLARIO.Series.LogOn.exe"))
            {
                // Starts the log-on program again with AppType=RegisterUser. No token is passed,
                // and this window stays open.
                ProcessStartInfo info = new ProcessStartInfo("Quarevel.SELLARIO.Series.LogOn.exe", "AppType=RegisterUser SeriesType=Zune");
                Process.Start(info);
            }
            else
            {
                Debug.WriteLine("LogOn.exe wurde nicht gefunden.");
            }
        }

        private void OnRegisterPrincipal(object sender, ExecutedRoutedEventArgs e)
        {
            if (File.Exists("Quarevel.SELLARIO.Series.LogOn.exe"))
            {
                // Works the same as OnRegisterUser, but passes AppType=RegisterPrincipal.
                ProcessStartInfo info = new ProcessStartInfo("Quarevel.SELLARIO.Series.LogOn.exe", "AppType=RegisterPrincipal SeriesType=Zune");
                Process.Start(info);
            }
            else
            {
                Debug.WriteLine("LogOn.exe wurde nicht gefunden.");
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each time the template is applied, a fresh context with empty fields and no
            // deployments replaces the previous one.
            ctx = new SeriesSecurityContext(Guid.Empty, Guid.Empty);
            DataContext = ctx;

        }

        private void PrepareInputUI()
        {
            // The file is read from the current directory. It holds only principal and user, and
            // LogIn writes it after a successful launch.
            string _BaseMandantFileName = "Login.info.xml";
            if (File.Exists(_BaseMandantFileName))
            {
                SELLARIOPreLoginInfo info = SELLARIOFileIO.DeSerialize(typeof(SELLARIOPreLoginInfo), _BaseMandantFileName) as SELLARIOPreLoginInfo;
                if (info != null)
                {
                    // Setting Principal queues LoadDeployments. The password is blanked because it
                    // is never stored in the file.
                    GetContext().Principal = info.Principal;
                    GetContext().User = info.User;
                    GetContext().Password = string.Empty;
                }
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: principal title, user name, empty
        /// password, password hash, the user's active flag, then the online account's existence,
        /// expiry and active flag. Only the online account checks show their own message. Once all
        /// checks pass, the method starts either the registration program (when registerApp is set)
        /// or the selected deployment.
        /// </summary>
        private bool LogIn(string principal, string user, string password, Guid? appConfigGUID = null, ProcessStartInfo registerApp = null)
        {
            if (string.IsNullOrEmpty(principal))
            {
                return false;
            }
            var princ = SELLARIOPrincipal.GetAllPrincipal().Where(item => item.Title == principal).FirstOrDefault();
            if (princ == null)
            {
                return false;
            }
            // The principal is made current globally as soon as it is found, before user and
            // password are checked, so a failed attempt still leaves it changed.
            GlobalSecurityConfiguration.Instance.CurrentMandant = princ;
            if (string.IsNullOrEmpty(user))
            {
                return false;
            }
            // Users are matched by UserName across all items returned, and the first match wins.
            // No principal filter is applied here.
            var u = SELLARIOUser.GetAllItems().Where(item => item.UserName == user).FirstOrDefault();
            if (u == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(password))
            {
                return false;
            }
            // The typed password is hashed and compared with the stored value, so a failed check
            // returns false with no message of its own.
            if (SELLARIOPasswordGenerator.HashPassword(password) != u.Password)
            {
                return false;
            }

            if (u.IsActive == false)
            {
                return false;
            }

            Infrastructure.OnlineServices.MBSv6OnlineAccount acc = SeriesOnlineHelper.WebProxy().GetOnlineAccountByParameter(u.GUID, u.MandantGUID, principal);
            if (acc == null)
            {
                MessageBox.Show("Your account is currently not available.");
                return false;
            }
            // Allows ten days of grace past EndDate. With EndDate on day D, day D+10 still passes
            // because D+10 < D+10 is false, and day D+11 is refused. Only the date part of now is
            // compared.
            if (acc.EndDate.AddDays(10) < DateTime.Now.Date)
            {
                MessageBox.Show("Your account has expired.");
                return false;
            }
            if (!acc.IsActive)
            {
                MessageBox.Show("Your account is inactive.");
                return false;
            }

            // The reminder starts 30 days before EndDate. From D-30 up to the grace limit of D+10,
            // the user sees this message but log-in continues. The reminder is also reported
            // online, and EndDate is copied into the local user record.
            if (DateTime.Now.Date >= acc.EndDate.AddDays(-30))
            {
                SeriesOnlineHelper.WebProxy().SetExpirationInfoCount(acc.GUID, acc.PrincipalGUID, SeriesOnlineHelper.GetToken());
                u.ExpirationDate = acc.EndDate;
                SELLARIOUser.UpdateItem(u);
                MessageBox.Show("Your account expires at: " + acc.EndDate.ToShortDateString() + Environment.NewLine + "Please extend your account using the marketplace.", "Online Account Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            // Register application: the app host administration gets the token of this log-in
            // before its own arguments, and the log-on window stays open.
            if (registerApp != null)
            {
                // Example: with token T, the arguments become "login=T AppType=RegisterApp
                // SeriesType=Win8 Mode=MultiDocument MasterPageType=Lines". This authentication
                // passes no application configuration.
                registerApp.Arguments = "login=" + SELLARIOLogIn.AuthenticateUser(u.GUID, password, princ.GUID).Token.ToString() + " " + registerApp.Arguments;
                Process.Start(registerApp);
                return true;
            }

            // A normal log-in needs a selected deployment. OnCanLogIn only enables OK when one is
            // set.
            if (GetContext().SelectedDeployment == null)
            {
                return false;
            }
            MBSv6Deployment deploy = GetContext().SelectedDeployment;
            if (deploy == null)
            {
                return false;
            }

            // Series type and master page type are optional. Each adds an argument with a leading
            // space only when a value has been selected.
            string mpt = string.Empty;
            if (GetContext().SelectedMasterPageType != null)
            {
                mpt = " MasterPageType=" + GetContext().SelectedMasterPageType.Title;
            }
            string st = string.Empty;
            if (GetContext().SelectedSeriesType != null)
            {
                st = " SeriesType=" + GetContext().SelectedSeriesType.Title;
            }
            try
            {
                var filePath = deploy.FilePath + " ";
                var login = " login=";
                var token = SELLARIOLogIn.AuthenticateUser(u.GUID, password, princ.GUID, GetContext().SelectedDeployment.AppConfig);
                // Example: token T, Params "a=1", series type Win8 and master page Lines give the
                // arguments " login=T a=1 SeriesType=Win8 MasterPageType=Lines". The token is
                // issued for the deployment's AppConfig.
                ProcessStartInfo info = new ProcessStartInfo() { FileName = filePath, Arguments = login + token.Token.ToString() + " " + deploy.Params + st + mpt };
                Process.Start(info);

                // Only principal and user are saved, so that PrepareInputUI can fill them in next
                // time.
                SELLARIOPreLoginInfo loginInfo = new SELLARIOPreLoginInfo();
                loginInfo.Principal = principal;
                loginInfo.User = user;
                SELLARIOFileIO.Serialize(loginInfo, "Login.info.xml");

                Window w = SeriesHelper.TryFindParent<Window>(this);
                w.Close();
                // Once the deployment has started, the log-on application ends itself.
                Application.Current.Shutdown();
                return true;
            }
            catch (Exception exc)
            {
                // Any exception in the block, including one thrown after the process has started,
                // shows its message and falls through to false, so OnLogIn then adds Access
                // denied.
                MessageBox.Show(exc.Message);
            }
            return false;
        }
        #endregion

    }

    /// <summary>
    /// Holds the state of the log-on form and raises change notifications for bindings. The series
    /// type and master page type choices are rebuilt from enum names each time they are read.
    /// </summary>
    public class SeriesSecurityContext :
    SeriesBaseContext
{
    #region private fields

    private string _Principal = string.Empty;
    private string _User = string.Empty;
    private string _Password = string.Empty;
    private MBSv6Deployment _SelectedDeployment;
    private SELLARIOBaseObject _SelectedSeriesType;
    private SELLARIOBaseObject _SelectedMasterPageType;
    private ObservableCollection<MBSv6Deployment> _Deployments = new ObservableCollection<MBSv6Deployment>();
    private ObservableCollection<SELLARIOBaseObject> _SeriesTypes = new ObservableCollection<SELLARIOBaseObject>();
    private ObservableCollection<SELLARIOBaseObject> _MasterPageTypes = new ObservableCollection<SELLARIOBaseObject>();

    #endregion

    #region public methods

    public SeriesSecurityContext(Guid principalGUID, Guid userGUID)
        : base(principalGUID, userGUID)
    {
    }

    #endregion

    #region public properties

    public string Principal
    {
        get
        {
            return _Principal;
        }
        set
        {
            _Principal = value;
            // The load is only queued here, so Deployments is still empty when listeners hear of
            // the new Principal.
            LoadDeployments();
            this.NotifyPropertyChanged("Principal");
        }
    }

    public string User
    {
        get
        {
            return _User;
        }
        set
        {
            _User = value;
            this.NotifyPropertyChanged("User");
        }
    }

    public string Password
    {
        get
        {
            return _Password;
        }
        set
        {
            _Password = value;
            this.NotifyPropertyChanged("Password");
        }
    }

    public MBSv6Deployment SelectedDeployment
    {
        get
        {
            return _SelectedDeployment;
        }
        set
        {
            _SelectedDeployment = value;
            this.NotifyPropertyChanged("SelectedDeployment");
        }
    }

    public ObservableCollection<MBSv6Deployment> Deployments
    {
        get
        {
            return _Deployments;
        }
        set
        {
            _Deployments = value;
            this.NotifyPropertyChanged("Deployments");
        }
    }

    public void LoadDeployments()
    {
        // The list is cleared at once, but filling is queued at SystemIdle on the main window's
        // dispatcher, so it runs after pending input and rendering. The queued action reads
        // Principal when it runs, not when it is queued, and passes the principal's GUID and this
        // machine's name to the query.
        _Deployments.Clear();
        var op = System.Windows.Application.Current.MainWindow.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new System.Action
                (
                    () =>
                    {
                        if (!string.IsNullOrEmpty(Principal))
                        {
                            SELLARIOPrincipal p = SELLARIOPrincipal.GetPrincipalByName(Principal);
                            if (p != null)
                            {
                                foreach (MBSv6Deployment item in MBSv6Deployment.GetAllItems4Login(p.GUID, System.Environment.MachineName))
                                {
                                    _Deployments.Add(item);
                                }
                            }
                            else
                            {
                                // A principal name that does not resolve is reported through the
                                // global worker as a configuration check.
                                String msg = "Please check your connection to the security database server.";
                                SeriesGlobalContext.ME.RunWorker( WorkerType.ConfigCheck, this, msg);
                            }
                        }
                    }

                ));
    }

    public ObservableCollection<SELLARIOBaseObject> SeriesTypes
    {
        get
        {
            // Each read clears and refills the same collection instance, so bound lists keep their
            // reference. The setter only swaps in the collection that later reads will refill.
            _SeriesTypes.Clear();
            string[] Stypes = SeriesHelper.GetEnumNames(typeof(SeriesTypeENUM));
            foreach (string stype in Stypes)
            {
                // Unknown is the type of a control that has not read the application's yet; a
                // program started with it would open no window.
                if (stype == "Unknown") continue;
                SELLARIOBaseObject o = new SELLARIOBaseObject();
                o.Title = stype;
                _SeriesTypes.Add(o);
            }

            return _SeriesTypes;

        }
        set
        {
            _SeriesTypes = value;
        }
    }

    public SELLARIOBaseObject SelectedSeriesType
    {
        get
        {
            return _SelectedSeriesType;
        }
        set
        {
            _SelectedSeriesType = value;
            this.NotifyPropertyChanged("SelectedSeriesType");
        }
    }

    public ObservableCollection<SELLARIOBaseObject> MasterPageTypes
    {
        get
        {
            _MasterPageTypes.Clear();
            // Unlike SeriesTypes, every master page name is offered here, with none skipped.
            string[] Stypes = SeriesHelper.GetEnumNames(typeof(SeriesMasterPageType));
            foreach (string stype in Stypes)
            {
                SELLARIOBaseObject o = new SELLARIOBaseObject();
                o.Title = stype;
                _MasterPageTypes.Add(o);
            }

            return _MasterPageTypes;

        }
        set
        {
            _MasterPageTypes = value;
        }
    }

    public SELLARIOBaseObject SelectedMasterPageType
    {
        get
        {
            return _SelectedMasterPageType;
        }
        set
        {
            _SelectedMasterPageType = value;
            this.NotifyPropertyChanged("SelectedMasterPageType");
        }
    }


    #endregion
}

}
