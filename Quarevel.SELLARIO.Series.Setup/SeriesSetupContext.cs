/*
 * Drives an installation wizard that sets up the platform's SQL Server databases, its security
 * accounts and its client files on one machine. Page state such as the three acceptance flags,
 * CurrentState and ErrorMessage lives on the instance, while install settings and the records the
 * steps create live in static fields shared by all steps. A button command reaches OnClick, which
 * validates the input and then either runs the client install on the calling thread or starts a
 * BackgroundWorker whose DoWork runs ServerInstallation and then ClientInstallation.
 * ServerInstallation checks the server, rebuilds each database from script files, stores the SQL
 * account, creates online and local accounts with permissions, and writes the standard app records
 * that the client deployments later read, so these steps must run in that order in one process.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Microsoft.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using System.Collections.ObjectModel;

namespace Quarevel.SELLARIO.Series.Setup
{
    /// <summary>
    /// The context a wizard page binds to. Only ErrorMessage and CurrentState raise change
    /// notifications, so a view bound to the acceptance flags or to the static settings does not
    /// see values changed from code. Because the install settings are static, a second instance
    /// shares and overwrites the values of the first.
    /// </summary>
    public class SeriesSetupContext : SeriesBaseContext, IContext, INotifyPropertyChanged
    {
        /// <summary>
        /// Created per instance. The constructor enables progress and cancellation and attaches the
        /// three handlers before any RunWorkerAsync call can reach it.
        /// </summary>
        private BackgroundWorker _worker = new BackgroundWorker();


        /// <summary>
        /// Plain flag with no change notification. Both install commands refuse to run until this
        /// flag and the other two acceptance flags are true.
        /// </summary>
        private bool _TermsOfTrade = false;
        public bool TermsOfTrade
        {
            get
            {
                return _TermsOfTrade;
            }
            set
            {
                this._TermsOfTrade = value;
            }
        }


        private bool _TermsOfService = false;
        public bool TermsOfService
        {
            get
            {
                return _TermsOfService;
            }
            set
            {
                _TermsOfService = value;
            }
        }

        private bool _PrivacyPolicy = false;
        public bool PrivacyPolicy
        {
            get
            {
                return _PrivacyPolicy;
            }
            set
            {
                _PrivacyPolicy = value;
            }
        }



        /// <summary>
        /// Cleared at the start of #InstallComplete and filled either by the age and e-mail checks
        /// or, after the worker ends, by the message of the exception the install threw. The
        /// client-only command does not clear it, so a message from an earlier failed complete
        /// install stays visible.
        /// </summary>
        private string _ErrorMessage = string.Empty;
        public string ErrorMessage
        {
            get
            {
                return this._ErrorMessage;
            }
            set
            {
                this._ErrorMessage = value;
                this.NotifyPropertyChanged("ErrorMessage");
            }
        }



        /// <summary>
        /// Starts as an empty string and takes the values "Progress", "Error" and "Finished" in
        /// this file. It is set from OnClick on the UI thread and from OnInstallCompleted, which
        /// the worker raises back on the thread that started it when that thread has a
        /// synchronization context, as a WPF dispatcher thread does.
        /// </summary>
        private string _CurrentState = string.Empty;
        public string CurrentState
        {
            get
            {
                return this._CurrentState;
            }
            set
            {
                this._CurrentState = value;
                this.NotifyPropertyChanged("CurrentState");
            }
        }

        /// <summary>
        /// Set to true by #InstallComplete just before the worker starts. OnAsyncInstallation reads
        /// it on the worker thread to decide whether ClientInstallation follows the server install.
        /// This file only ever assigns true, so once set it stays true for this instance.
        /// </summary>
        private bool _IsCompleteInstallation = false;
        public bool IsCompleteInstallation
        {
            get
            {
                return this._IsCompleteInstallation;
            }
            set
            {
                this._IsCompleteInstallation = value;
            }
        }


        /// <summary>
        /// The title given to the test app config in BuildStandardApp and later searched for in
        /// AppItems by BuildStandardApplicationDeployment. Both uses read this one field, which
        /// keeps the create and the lookup matched.
        /// </summary>
        private static string _testAppName = "Test Configuration";

        /// <summary>
        /// These start as null and are filled by BuildStandardApp. The administration and security
        /// deployment builders read their GUIDs, so in a process where BuildStandardApp has not
        /// run, those builders throw NullReferenceException.
        /// </summary>
        private static MBSv6System system;
        private static MBSv6Application application;
        private static MBSv6Edition edition;
        private static MBSv6Version version;
        private static MBSv6Release release;

        /// <summary>
        /// Target folder for the client files and their startup config. Paths are joined by plain
        /// concatenation, as in ClientFilePath + file.Name, so the trailing backslash is required:
        /// with C:\Apps\Client a file a.dll would be copied to C:\Apps\Clienta.dll.
        /// </summary>
        private static string _ClientFilePath = @"C:\Quarevel\v6\Client\";
        public static string ClientFilePath
        {
            get
            {
                return _ClientFilePath;
            }
            set
            {
                _ClientFilePath = value;
            }
        }

        /// <summary>
        /// Target folder for the security files and their startup config, and the folder recorded
        /// for the administration and security executables on their deployments. Like
        /// ClientFilePath it is concatenated with file names and needs its trailing backslash.
        /// </summary>
        private static string _SecurityFilePath = @"C:\Quarevel\v6\Security\";
        public static string SecurityFilePath
        {
            get
            {
                return _SecurityFilePath;
            }
            set
            {
                _SecurityFilePath = value;
            }
        }

        /// <summary>
        /// The SQL Server instance used for every server check, database build, script run and
        /// context in this file, and the instance written into both startup configs. A leading ".\"
        /// names an instance on the local machine. The default argument of BuildServerConfiguration
        /// applies only when this value is null or empty.
        /// </summary>
        private static string _Server = ".\\SQL2008R2";
        public static string Server
        {
            get
            {
                return _Server;
            }
            set
            {
                _Server = value;
            }
        }

        /// <summary>
        /// When false, ClientInstallation skips creating the administration application, its config
        /// and its deployment record.
        /// </summary>
        private static Boolean _AdminLink = true;
        public static Boolean AdminLink
        {
            get { return _AdminLink; }
            set { _AdminLink = value; }
        }


        /// <summary>
        /// When false, the whole security branch is skipped: no security application records, no
        /// copy of the security files, no startup config in SecurityFilePath and no desktop
        /// shortcut.
        /// </summary>
        private static Boolean _SecurityLink = true;
        public static Boolean SecurityLink
        {
            get
            {
                return _SecurityLink;
            }
            set
            {
                _SecurityLink = value;
            }
        }

        /// <summary>
        /// Name of the mandant. It is sent to the online setup, used to create and later look up
        /// the local principal, becomes the principal's title, and follows "user1@" and "user2@" in
        /// the test users' addresses. Its default is the machine name read when the type is
        /// initialized.
        /// </summary>
        private static string _Principal = System.Environment.MachineName;
        public static string Principal
        {
            get
            {
                return _Principal;
            }
            set
            {
                _Principal = value;
            }
        }


        /// <summary>
        /// SQL login name. GetCreateUserStatement puts it into each database's login and user
        /// script, SetSQLAccountSecurity stores it globally, and BuildServerConfiguration writes it
        /// into each startup config, so any change must happen before ServerInstallation starts.
        /// </summary>
        private static string _UserName = "SeriesDevelopmentGroup";
        public static string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        /// <summary>
        /// Password of that SQL login. It is used in the same three places as UserName: the CREATE
        /// LOGIN statement, the global security configuration and the startup configs.
        /// </summary>
        private static string _Password = "YOUR_SQL_PASSWORD";
        public static string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
            }
        }


        /// <summary>
        /// Machine name stored on each deployment record next to IP. Like Principal, it is captured
        /// once when the type is initialized unless the setter replaces it.
        /// </summary>
        private static string _MachineName = System.Environment.MachineName;
        public static string MachineName
        {
            get { return _MachineName; }
            set { _MachineName = value; }
        }

        /// <summary>
        /// Resolved when the type is first touched, through a DNS lookup. An exception thrown here
        /// surfaces as a TypeInitializationException on the first access to any static member of
        /// this class.
        /// </summary>
        private static string _IP = SeriesSetupContext.GetIP();
        /// <summary>
        /// Address stored on every deployment record. The setter can replace the value that was
        /// resolved at type initialization.
        /// </summary>
        public static string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }


        /// <summary>
        /// Resolves the local host name and walks its address list. Comparing the enum name with
        /// "InterNetwork" matches AddressFamily.InterNetwork, the IPv4 family, so IPv6 entries are
        /// skipped. Dns.GetHostEntry throws a SocketException when the name cannot be resolved.
        /// </summary>
        public static string GetIP()
        {
            System.Net.IPHostEntry host;
            string localIP = "?";
            host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (System.Net.IPAddress ip in host.AddressList)
            {
                // Only IPv4 addresses are kept. When several exist the last one in the list wins,
                // and "?" is returned when there is none.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    localIP = ip.ToString();
                }
            }
            return localIP;
        }
        private static string _Key = "YOUR_KEY";
        public static string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }

        /// <summary>
        /// Runs once per platform database. The login is created only if it does not exist yet, so
        /// only the first database creates it and the later ones reuse it. The database user is
        /// created and added to db_owner in each database that lacks it. Placeholders: #login# is
        /// an identifier, #benutzer# and #kennwort# sit inside quoted literals, #datenbank# follows
        /// USE.
        /// </summary>
        private static string UserStatement = @"IF NOT EXISTS (SELECT name FROM master.sys.server_principals WHERE name = '#benutzer#') 
                                                        BEGIN 
                                                        CREATE LOGIN #login# WITH PASSWORD = N'#kennwort#', CHECK_POLICY = OFF;
                                                        END 
                                                        USE #datenbank#
                                                        IF NOT EXISTS (SELECT name FROM sys.database_principals WHERE name = '#benutzer#') 
                                                        BEGIN 
                                                        CREATE USER #login# FOR LOGIN #login# WITH DEFAULT_SCHEMA = dbo;
                                                        EXEC sp_addrolemember N'db_owner', N'#benutzer#'; 
                                                        END";
        /// <summary>
        /// Fills the shared template for one database and returns a new string. string.Replace
        /// never changes UserStatement itself, so each database gets its own copy. For database
        /// sellario6farm and login SeriesDevelopmentGroup, the result contains CREATE LOGIN
        /// [SeriesDevelopmentGroup] and USE [sellario6farm].
        /// </summary>
        public static string GetCreateUserStatement(string database)
        {
            string userName = SeriesSetupContext.UserName ?? string.Empty;
            // Identifier placeholders are bracket-quoted with every "]" doubled, so a name like
            // a]b becomes [a]]b]. A null name becomes an empty string.
            string result = UserStatement.Replace("#login#", "[" + userName.Replace("]", "]]") + "]");
            // Names and passwords inside N'...' or '...' literals have every single quote doubled,
            // so O'Neil becomes O''Neil. A null password becomes an empty string.
            result = result.Replace("#benutzer#", userName.Replace("'", "''"));
            result = result.Replace("#kennwort#", (SeriesSetupContext.Password ?? string.Empty).Replace("'", "''"));
            // The database name is quoted like the login, so sellario6farm becomes [sellario6farm]
            // for the USE statement.
            result = result.Replace("#datenbank#", "[" + (database ?? string.Empty).Replace("]", "]]") + "]");
            return result;
        }


        /// <summary>
        /// Name given to the local administrator and to its online account in
        /// ConfigureServerSecurity.
        /// </summary>
        private static string _Administrator = "";
        public static string Administrator
        {
            get
            {
                // An empty value falls back to "sa". A null value is not equal to string.Empty, so
                // it is returned as null.
                if (_Administrator == string.Empty)
                    return "sa";
                else
                    return _Administrator;
            }
            set
            {
                _Administrator = value;
            }
        }

        /// <summary>
        /// Set by ConfigureServerSecurity to the inserted local administrator. Its GUID is passed
        /// to each deployment builder and is the member added to the Administrators group, so those
        /// steps need ConfigureServerSecurity to have run in the same process.
        /// </summary>
        private static SELLARIOUser _Admin;
        public static SELLARIOUser Admin
        {
            get
            {
                return _Admin;
            }
            set
            {
                _Admin = value;
            }
        }


        /// <summary>
        /// Computed once at type initialization as today's date minus 20 years. The age check in
        /// OnClick compares dates only, so the time of day plays no part.
        /// </summary>
        private static DateTime _Birthday = DateTime.Now.Date.AddYears(-20);
        public static DateTime Birthday
        {
            get
            {
                return _Birthday;
            }
            set
            {
                _Birthday = value;
            }
        }

        /// <summary>
        /// Checked loosely in OnClick and then written onto the local administrator and onto the
        /// online accounts of the administrator and both test users. A null value makes the
        /// Contains call in OnClick throw NullReferenceException.
        /// </summary>
        private static string _EMail = "mail@mail.de";

        public static string EMail
        {
            get { return _EMail; }
            set { _EMail = value; }
        }


        /// <summary>
        /// A single static collection shared by every instance. The getter fills it in place rather
        /// than replacing it, so a view bound to it sees the items arrive through collection change
        /// notifications. The setter swaps the instance, and a replacement that is not empty is
        /// returned as it is.
        /// </summary>
        private static ObservableCollection<MBSv6AppConfig> _AppItems = new ObservableCollection<MBSv6AppConfig>();
        public static ObservableCollection<MBSv6AppConfig> AppItems
        {
            get
            {
                // Loads only while the collection is empty. Reading this property also sets the
                // farm server and the current mandant as side effects. If the principal is not
                // found, the list stays empty and the lookup repeats on the next read. Once filled
                // it is never reloaded, so app configs created later are not seen.
                if (_AppItems.Count == 0)
                {
                    SELLARIOFarmContext.Server = SeriesSetupContext.Server;
                    GlobalSecurityConfiguration.Instance.CurrentMandant = SELLARIOPrincipal.GetPrincipalByName(SeriesSetupContext.Principal);
                    if (GlobalSecurityConfiguration.Instance.CurrentMandant != null)
                    {
                        _AppItems.Clear();
                        // Loads only the configs of the mandant just looked up by Principal,
                        // selected by that mandant's GUID.
                        foreach (MBSv6AppConfig appItem in MBSv6AppConfig.GetAllItems(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID))
                        {
                            _AppItems.Add(appItem);
                        }
                    }
                }
                return _AppItems;
            }
            set
            {
                _AppItems = value;
            }
        }

        /// <summary>
        /// Set by BuildStandardApplicationDeployment to the config titled like _testAppName, or to
        /// null when no config matches.
        /// </summary>
        private static MBSv6AppConfig _SelectedApp;
        public static MBSv6AppConfig SelectedApp
        {
            get
            {
                return _SelectedApp;
            }
            set
            {
                _SelectedApp = value;
            }
        }


        /// <summary>
        /// Each instance adds its own OnClick to the shared RunButtonClick event. When several
        /// instances are subscribed, the first one that marks a command handled makes the others
        /// return at their e.Handled check.
        /// </summary>
        public SeriesSetupContext(Guid principalGUID, Guid userGUID, Guid appConfig)
            : base(principalGUID, userGUID)
        {
            // register global context buttonclick event
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);

            // ReportProgress throws unless WorkerReportsProgress is true, and CancelAsync throws
            // unless WorkerSupportsCancellation is true.
            this._worker.WorkerReportsProgress = true;
            this._worker.WorkerSupportsCancellation = true;
            // DoWork runs on a thread-pool thread. ProgressChanged and RunWorkerCompleted are
            // posted through the synchronization context captured by RunWorkerAsync, so when the
            // worker is started from the WPF UI thread they run there and can update the bound
            // properties directly.
            this._worker.DoWork += new DoWorkEventHandler(OnAsyncInstallation);
            this._worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
            this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnInstallCompleted);
        }

        /// <summary>
        /// Dispatches on exact, case-sensitive command strings. A command matching none of "#exit",
        /// "#InstallComplete" and "#InstallClient" is left unhandled for other subscribers.
        /// </summary>
        private void OnClick(Object sender, SeriesButtonWorkerArgs e)
        {
            // Commands already handled by another subscriber are ignored.
            if (e.Handled) return;
            if (e.Command == "#exit")
            {
                // Shutdown asks the application to close. The command is marked handled afterwards
                // and then falls through the later checks without matching any of them.
                System.Windows.Application.Current.Shutdown();
                e.Handled = true;
            }
            // Install ALL
            if (e.Command == "#InstallComplete")
            {
                // The three acceptance checks report through a message box. The age and e-mail
                // checks report through CurrentState and ErrorMessage instead.
                ErrorMessage = string.Empty;
                // The checks run in this order and stop at the first failure, so with all three
                // flags false only the Terms of Trade message appears. e.Handled is set before
                // each return so that no other subscriber acts on the rejected command.
                if (TermsOfTrade == false)
                {
                    System.Windows.MessageBox.Show("You must accept the Terms of Trade");
                    e.Handled = true;
                    return;
                }
                if (TermsOfService == false)
                {
                    System.Windows.MessageBox.Show("You must accept the Terms of Service");
                    e.Handled = true;
                    return;
                }
                if (PrivacyPolicy == false)
                {
                    System.Windows.MessageBox.Show("You must accept the Privacy Policy");
                    e.Handled = true;
                    return;
                }
                // Requires an age of at least 18 years. A birthday exactly 18 years ago passes,
                // one day later fails, and the default of 20 years ago passes.
                if (DateTime.Now.Date.AddYears(-18) < Birthday.Date)
                {
                    this.CurrentState = "Error";
                    this.ErrorMessage = "You must be older than 18 years.";
                    e.Handled = true;
                    return;
                }
                
                // Only checks that "@" and "." both appear somewhere in the address, so "a.b@c"
                // passes.
                if (!EMail.Contains("@") || !EMail.Contains("."))
                {
                    this.CurrentState = "Error";
                    this.ErrorMessage = "Please define a valid e-mail address.";
                    e.Handled = true;
                    return;
                }
                
                // start installation process
                this.CurrentState = "Progress";
                // The state switches to "Progress" only after every check has passed. A failed age
                // or e-mail check leaves "Error", and a failed acceptance check leaves the
                // previous state.
                SELLARIOLogging.WriteLog("Start Complete Installation", "Complete Installation");
                
                SeriesSetupContext context = this;
                if (context != null)
                {
                    SELLARIOLogging.WriteLog("Set Complete Installation", "Complete Installation");

                    // Makes DoWork run ClientInstallation after a successful server install.
                    context.IsCompleteInstallation = true;
                 
                    SELLARIOLogging.WriteLog("Start Complete Installation now", "Complete Installation");

                    // RunWorkerAsync returns at once, so the "Finished" log line below is written
                    // while the install is still running. Starting it again while busy throws
                    // InvalidOperationException.
                    this._worker.RunWorkerAsync(context);
                    
                    SELLARIOLogging.WriteLog("Finished Complete Installation", "Complete Installation");
                }
                // Marked handled while the worker is still running. The outcome arrives later
                // through OnInstallCompleted.
                e.Handled = true;
            }
            // Install Client
            if (e.Command == "#InstallClient")
            {
                // The client-only install skips the age and e-mail checks and runs synchronously
                // on the UI thread.
                if (TermsOfTrade == false)
                {
                    System.Windows.MessageBox.Show("You must accept the Terms of Trade");
                    e.Handled = true;
                    return;
                }
                if (TermsOfService == false)
                {
                    System.Windows.MessageBox.Show("You must accept the Terms of Service");
                    e.Handled = true;
                    return;
                }
                if (PrivacyPolicy == false)
                {
                    System.Windows.MessageBox.Show("You must accept the Privacy Policy");
                    e.Handled = true;
                    return;
                }

                // start installation process
                this.CurrentState = "Progress";
                SELLARIOLogging.WriteLog("Check Online Account Available", "Client Installation");
                // When the availability check reports an account, only an information box appears:
                // CurrentState stays "Progress" and e.Handled stays false, so other subscribers
                // still see the command.
                if (SeriesSetupContext.IsOnlineAccountAvailable())
                {
                    System.Windows.MessageBox.Show("The account is already available.", "Information");
                }
                else
                {
                    SELLARIOLogging.WriteLog("Install Client", "Client Installation");

                    // Its bool result is not checked, so a false return, caused by a missing
                    // mandant or a failed copy, still leads to the "Finished" state below.
                    SeriesSetupContext.ClientInstallation();
                    SELLARIOLogging.WriteLog("Install Client Finished", "Client Installation");
                    // As after the complete installation, the finished page (with Exit) follows.
                    this.CurrentState = "Finished";
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// DoWork handler on the worker thread. Any exception escaping here, including those from
        /// ServerInstallation and ClientInstallation, is caught by BackgroundWorker and handed to
        /// OnInstallCompleted as e.Error.
        /// </summary>
        private void OnAsyncInstallation(Object sender, DoWorkEventArgs e)
        {
            SELLARIOLogging.WriteLog("Try find Context", "Complete Installation");

            // Runs on a worker thread. A missing context ends the work without reporting progress.
            SeriesSetupContext context = e.Argument as SeriesSetupContext;
            if (context == null)return;
            SELLARIOLogging.WriteLog("Context not null (found context)", "Complete Installation");

            // the worker
            BackgroundWorker worker = sender as BackgroundWorker;
            // OnProgressChanged has an empty body, so this and every later ReportProgress value
            // reach no display in this file.
            worker.ReportProgress(0);


            SELLARIOLogging.WriteLog("Start concrete Server Installation in worker", "Complete Installation");
            // ServerInstallation reads only static settings. The context passed as the worker
            // argument is used here just for its IsCompleteInstallation flag.
            if (SeriesSetupContext.ServerInstallation(worker))
            {
                if (context.IsCompleteInstallation)
                {
                    SeriesSetupContext.ClientInstallation();
                }
            }
            else
            {
                // Requests cancellation after a failed server install. DoWork then returns anyway,
                // so OnInstallCompleted still runs.
                if (_worker.WorkerSupportsCancellation)
                {
                    worker.ReportProgress(0);
                    // CancelAsync only sets CancellationPending. DoWork never sets e.Cancel, so
                    // RunWorkerCompleted still reports Cancelled as false.
                    _worker.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Receives each reported value on the UI thread but does nothing with it. The values run
        /// from 0 up to 80 and never reach 100.
        /// </summary>
        private void OnProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
        }

        private void OnInstallCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown by the install sets the error state. A server install that
            // returns false still ends as finished and can only be seen in the log.
            if (e.Error != null)
            {
                this.CurrentState = "Error";
                this.ErrorMessage = e.Error.Message;
                return;
            }
            this.CurrentState = "Finished";
        }

        /// <summary>
        /// The three server checks each return false before anything is touched. After them every
        /// platform database is deleted and recreated, so existing data on that server is lost. The
        /// order matters: ConfigureServerSecurity needs the security database built first, and
        /// BuildStandardApp needs the current mandant that ConfigureServerSecurity sets.
        /// </summary>
        public static bool ServerInstallation(BackgroundWorker worker)
        {
            // Each check passes Server by name. The worker has already reported 0, and a false
            // here skips every later step, including ClientInstallation.
            SELLARIOLogging.WriteLog("Get SQL Server", "Complete Installation");
            // check sqlserver

            if (SELLARIOSqlServer.GetServer(SeriesSetupContext.Server) == null)
            {
                SELLARIOLogging.WriteError("SQL Server not found", "Complete Installation");
                return false;
            }
            SELLARIOLogging.WriteLog("SQL Server found", "Complete Installation");
            
            // Progress values are fixed per step: 5 after the first check, 10 after the second, 15
            // after the third, then rising by 5 after most database builds and ending at 80.
            worker.ReportProgress(5);

            SELLARIOLogging.WriteLog("Check SQL Server available", "Complete Installation");
            if (!SELLARIOSqlServer.CheckServerIsAvailable(SeriesSetupContext.Server))
            {
                SELLARIOLogging.WriteError("SQL Server not available", "Complete Installation");
                return false;
            }
            SELLARIOLogging.WriteLog("SQL Server is available", "Complete Installation");
            
            worker.ReportProgress(10);

            SELLARIOLogging.WriteLog("Get SQL Server Connection", "Complete Installation");
            if (!SELLARIOSqlServer.CheckServerConnection(SeriesSetupContext.Server))
            {
                SELLARIOLogging.WriteError("SQL Server Connection not found", "Complete Installation");
                return false;
            }
            
            SELLARIOLogging.WriteLog("SQL Server connection found", "Complete Installation");

            // install server
            worker.ReportProgress(15);
            // Pauses one second between database builds, which adds roughly ten seconds to the
            // server install.
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            // Databases are rebuilt in a fixed order: business, content, extensible, farm,
            // globalization, organizer, search, security, storage, workflow. None of the build
            // methods returns a status, so a script or SQL error surfaces only as an exception
            // that ends the whole DoWork.
            SELLARIOLogging.WriteLog("Build business db", "Complete Installation");
            SeriesSetupContext.BuildBusinessDB();
            SELLARIOLogging.WriteLog("buisness db builded", "Complete Installation");

            worker.ReportProgress(20);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build content db", "Complete Installation");
            SeriesSetupContext.BuildContentDB();
            SELLARIOLogging.WriteLog("content db builded", "Complete Installation");

            // Reports 20 a second time, so the progress values are not strictly rising.
            worker.ReportProgress(20);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build extensible db", "Complete Installation");
            SeriesSetupContext.BuildExtensibleDB();
            SELLARIOLogging.WriteLog("extensible db builded", "Complete Installation");

            worker.ReportProgress(25);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build farm db", "Complete Installation");
            SeriesSetupContext.BuildFarmDB();
            SELLARIOLogging.WriteLog("farm db builded", "Complete Installation");

            worker.ReportProgress(30);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build globalization db", "Complete Installation");
            SeriesSetupContext.BuildGlobalizationDB();
            SELLARIOLogging.WriteLog("globalization db builded", "Complete Installation");

            worker.ReportProgress(35);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build organizer db", "Complete Installation");
            SeriesSetupContext.BuildOrganizerDB();
            SELLARIOLogging.WriteLog("organizer db builded", "Complete Installation");

            worker.ReportProgress(40);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build search db", "Complete Installation");
            SeriesSetupContext.BuildSearchDB();
            SELLARIOLogging.WriteLog("search db builded", "Complete Installation");

            worker.ReportProgress(45);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build security db", "Complete Installation");
            SeriesSetupContext.BuildSecurityDB();
            SELLARIOLogging.WriteLog("security db builded", "Complete Installation");

            worker.ReportProgress(50);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build storage db", "Complete Installation");
            SeriesSetupContext.BuildStorageDB();
            SELLARIOLogging.WriteLog("storage db builded", "Complete Installation");

            worker.ReportProgress(55);
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 1));

            SELLARIOLogging.WriteLog("build workflow db", "Complete Installation");
            SeriesSetupContext.BuildWorkflowDB();
            SELLARIOLogging.WriteLog("workflow db builded", "Complete Installation");

            // 60 and 65 are reported back to back, with no step between them.
            worker.ReportProgress(60);

            worker.ReportProgress(65);
            // Runs after the last database exists and stores the same login that
            // GetCreateUserStatement has just created in each database.
            SeriesSetupContext.SetSQLAccountSecurity();
            
            worker.ReportProgress(70);
            // A false here comes after all ten databases have been dropped and rebuilt. The server
            // keeps the rebuilt schemas while no security data, standard app or client files
            // exist.
            if (!SeriesSetupContext.ConfigureServerSecurity()) return false;
            
            worker.ReportProgress(75);
            // Its bool result is ignored, so an empty ClientFilePath still lets ServerInstallation
            // report success and go on to ClientInstallation.
            SeriesSetupContext.BuildStandardApp();

            worker.ReportProgress(80);
            return true;
        }

        /// <summary>
        /// Stores the SQL login name and password in the global security configuration. This runs
        /// after every database already has the login.
        /// </summary>
        public static void SetSQLAccountSecurity()
        {
            // Both values go into the global security configuration. How they are stored there is
            // up to GlobalSecurityConfiguration.
            SELLARIOLogging.WriteLog("Set User Name", "SQL Account");
            GlobalSecurityConfiguration.SetUserName(SeriesSetupContext.UserName);
            SELLARIOLogging.WriteLog("Set User Name Finished", "SQL Account");
            
            SELLARIOLogging.WriteLog("Set Password", "SQL Account");
            GlobalSecurityConfiguration.SetPassword(SeriesSetupContext.Password);
            SELLARIOLogging.WriteLog("Set Password", "SQL Account");
        }

        private static void BuildWorkflowDB()
        {
            SELLARIOLogging.WriteLog("Workflow", "Server Installation");

            // Each build follows the same order: drop, create, run the schema script from the
            // Skripte\1_Express folder next to the executable, then create the login and user. A
            // missing script file throws from File.ReadAllText and nothing in this method catches
            // it.
            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6workflow");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6workflow");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6workflow", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\workflow.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6workflow", SeriesSetupContext.GetCreateUserStatement("sellario6workflow"));

            SELLARIOLogging.WriteLog("Workflow finished", "Server Installation");
        }

        /// <summary>
        /// Storage database, built in the same four steps as the workflow database. The literal
        /// name appears here four times and again in the system record that BuildStandardApp
        /// writes, so a rename has to change all of them.
        /// </summary>
        private static void BuildStorageDB()
        {
            SELLARIOLogging.WriteLog("Storage", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6storage");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6storage");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6storage", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\storage.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6storage", SeriesSetupContext.GetCreateUserStatement("sellario6storage"));

            SELLARIOLogging.WriteLog("Storage finished", "Server Installation");

        }

        /// <summary>
        /// The name sellario6security is set again as SELLARIOSecurityContext.Database in
        /// ConfigureServerSecurity and is then written onto the farm record, so those places change
        /// together with this one.
        /// </summary>
        private static void BuildSecurityDB()
        {
            SELLARIOLogging.WriteLog("Security", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6security");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6security");
            // The security schema goes through RunADOSqlQuery, while the other databases use
            // RunADOSqlScript.
            SELLARIOSqlScript.RunADOSqlQuery(SeriesSetupContext.Server, "sellario6security", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\security.sql"));
            // The procedure behind the model's GetSecurity4Object function import; CREATE PROCEDURE must begin its own batch.
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6security", SELLARIOSecurityReference.GetSecurityProcedure());
            // The login and user are added only after the schema and the procedure, as in the
            // other databases.
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6security", SeriesSetupContext.GetCreateUserStatement("sellario6security"));

            SELLARIOLogging.WriteLog("Security finished", "Server Installation");
        }

        /// <summary>
        /// Search database. Its name is also written literally into the system record in
        /// BuildStandardApp.
        /// </summary>
        private static void BuildSearchDB()
        {
            SELLARIOLogging.WriteLog("Search", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6search");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6search");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6search", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\search.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6search", SeriesSetupContext.GetCreateUserStatement("sellario6search"));

            SELLARIOLogging.WriteLog("Search finished", "Server Installation");

        }

        /// <summary>
        /// Organizer database. Besides this method, only the OrganizerServer entry of the startup
        /// config refers to it.
        /// </summary>
        private static void BuildOrganizerDB()
        {
            SELLARIOLogging.WriteLog("Organizer", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6organizer");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6organizer");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6organizer", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\organizer.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6organizer", SeriesSetupContext.GetCreateUserStatement("sellario6organizer"));

            SELLARIOLogging.WriteLog("Organizer finished", "Server Installation");
        }

        /// <summary>
        /// Globalization database. Besides this method, only the GlobalizationServer entry of the
        /// startup config refers to it.
        /// </summary>
        private static void BuildGlobalizationDB()
        {
            SELLARIOLogging.WriteLog("Globalization", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6globalization");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6globalization");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6globalization", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\globalization.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6globalization", SeriesSetupContext.GetCreateUserStatement("sellario6globalization"));

            SELLARIOLogging.WriteLog("Globalization finished", "Server Installation");
        }

        /// <summary>
        /// Farm database. The farm record in BuildStandardApp names its database through
        /// SELLARIOFarmContext.Database rather than through this literal.
        /// </summary>
        private static void BuildFarmDB()
        {
            SELLARIOLogging.WriteLog("Farm", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6farm");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6farm");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6farm", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\farm.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6farm", SeriesSetupContext.GetCreateUserStatement("sellario6farm"));

            SELLARIOLogging.WriteLog("Farm finished", "Server Installation");

        }

        /// <summary>
        /// Extensible database. Its name is also written literally into the system record in
        /// BuildStandardApp.
        /// </summary>
        private static void BuildExtensibleDB()
        {
            SELLARIOLogging.WriteLog("Extensible", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6extensible");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6extensible");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6extensible", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\extensible.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6extensible", SeriesSetupContext.GetCreateUserStatement("sellario6extensible"));

            SELLARIOLogging.WriteLog("Extensible finished", "Server Installation");

        }

        /// <summary>
        /// Content database. Its name is also written literally into the system record in
        /// BuildStandardApp.
        /// </summary>
        private static void BuildContentDB()
        {
            SELLARIOLogging.WriteLog("Content", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6content");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6content");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6content", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\content.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6content", SeriesSetupContext.GetCreateUserStatement("sellario6content"));

            SELLARIOLogging.WriteLog("Content finished", "Server Installation");

        }

        /// <summary>
        /// Business database, the first one rebuilt. Besides this method, only the BusinessServer
        /// entry of the startup config refers to it.
        /// </summary>
        private static void BuildBusinessDB()
        {
            SELLARIOLogging.WriteLog("Business", "Server Installation");

            SELLARIOSqlDatabase.DeleteDataBase(SeriesSetupContext.Server, "sellario6business");
            SELLARIOSqlDatabase.CreateDataBase(SeriesSetupContext.Server, "sellario6business");
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6business", System.IO.File.ReadAllText(@SELLARIOFileIO.GetExecutionPath() + "\\Skripte\\1_Express\\business.sql"));
            SELLARIOSqlScript.RunADOSqlScript(SeriesSetupContext.Server, "sellario6business", SeriesSetupContext.GetCreateUserStatement("sellario6business"));

            SELLARIOLogging.WriteLog("Business finished", "Server Installation");

        }

        /// <summary>
        /// 
        /// 
        /// Hinweis:
        /// Das Standard-Kennwort in Quarevel Series Control Panel ist: Start1234
        /// 
        /// 
        /// </summary>
        public static bool ConfigureServerSecurity()
        {
            // Points the security context at the freshly built security database before the online
            // account and the local principal are written.
            SELLARIOSecurityContext.Server = SeriesSetupContext.Server;
            SELLARIOLogging.WriteLog("Server: " + SELLARIOSecurityContext.Server, "Install Server");
            SELLARIOSecurityContext.Database = "sellario6security";
            SELLARIOLogging.WriteLog("Database: " + SELLARIOSecurityContext.Database, "Install Server");

            // One initial password is shared by the online setup, the local administrator and both
            // test users. Each SetPassword call below receives it.
            string password = @"Start1234";
            // create security accounts

            List<Guid> result = SeriesOnlineHelper.WebProxy().SetupSoftware(Principal, password).ToList();
            // The online setup must return exactly four GUIDs. Index 0 is the principal, 1 the
            // administrator, 2 User1 and 3 User2, and any other count stops here before any local
            // data is written.
            if (result.Count != 4)
            {
                SELLARIOLogging.WriteError("Online Account could not be created.", "Install Server - Online Account");
                return false;
            }
            if (result.Count == 4)
            {
                SELLARIOLogging.WriteLog("Online Account Creation was successfull", "Install Server - Online Account");
            }
            // create the local mandant
            SELLARIOPrincipal mandant = SELLARIOPrincipal.CreateLocalPrincipal(result[0], SeriesSetupContext.Principal);
            // CreateLocalPrincipal receives the first GUID from the online setup together with the
            // principal name. A null result stops here, before the mandant is set.
            if (mandant == null)
            {
                SELLARIOLogging.WriteError("Local Principal Creation failed.", "Install Server - Local Principal");
                return false;
            }
            if (mandant != null)
            {
                SELLARIOLogging.WriteLog("Local Principal Creation was successfull.", "Install Server - local principal");
            }
            // Every later step reads this mandant. Its GUID goes onto the farm, system type,
            // system, edition, version, release, application and config records in
            // BuildStandardApp, and onto each deployment in ClientInstallation.
            GlobalSecurityConfiguration.Instance.CurrentMandant = mandant;
            if (GlobalSecurityConfiguration.Instance.CurrentMandant != null)
            {
                SELLARIOLogging.WriteLog("Setting Current Mandant was successfull", "Local Mandant");
            }
            // CurrentMandant is not null here because a null mandant already returned false above.
            Guid mandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            // The title change exists only in memory until UpdatePrincipal writes it back.
            GlobalSecurityConfiguration.Instance.CurrentMandant.Title = SeriesSetupContext.Principal;

            // These numbered entries go to a separate "install" log file. Steps 10 to 13 are
            // written here during the server install, before steps 1 to 9 of ClientInstallation,
            // so the numbers do not follow execution order.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "10 update principal");
            SELLARIOPrincipal.UpdatePrincipal(GlobalSecurityConfiguration.Instance.CurrentMandant);
            
            SELLARIOLogging.WriteLog("Lokaler Admin wird erstellt.", "Local Admin");

            // The administrator is inserted with "sa" as its placeholder names and renamed below
            // to Administrator, which itself falls back to "sa" when it is empty.
            SeriesSetupContext.Admin = SELLARIOUser.InsertLocalUser(result[1], SeriesSetupContext.Principal, "sa", "sa", "sa", EMail, true, true);
            if (SeriesSetupContext.Admin == null)
            {
                SELLARIOLogging.WriteError("Lokaler Administrator konnte nicht erstellt werden.", "Local Admin");
            }

            // Sets the shared initial password on the administrator by GUID, before the renamed
            // fields are saved.
            SELLARIOUser.SetPassword(SeriesSetupContext.Admin.GUID, password);

            if (SeriesSetupContext.Admin != null)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "11 get admin mame");
                // UpdateItem below writes back the name and e-mail set here. Until then they exist
                // only on the in-memory user.
                SeriesSetupContext.Admin.UserName = SeriesSetupContext.Administrator;

                SeriesSetupContext.Admin.EMail = EMail;

                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "12 update admin");

                SELLARIOUser.UpdateItem(SeriesSetupContext.Admin);

                // The online account of each user is changed after the local one, so the online
                // user name and e-mail follow the local values. Both test users receive the
                // installer's e-mail address.
                var admin = SeriesOnlineHelper.WebProxy().GetOnlineAccount(SeriesSetupContext.Admin.GUID);
                admin.UserName = SeriesSetupContext.Administrator;
                admin.EMail = EMail;
                SeriesOnlineHelper.WebProxy().UpdateOnlineAccount(admin);
            }


            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "13 start thread");

            SELLARIOLogging.WriteLog("User 1 wird erzeugt", "Local User 1");
            // Test users get the address "user1@" or "user2@" followed by the principal name,
            // which defaults to the machine name.
            SELLARIOUser user1 = SELLARIOUser.InsertLocalUser(result[2], SeriesSetupContext.Principal, "User1", "User1", "User1", "user1@" + SeriesSetupContext.Principal, true, true);
            if (user1 == null)
            {
                SELLARIOLogging.WriteError("User 1 wurde nicht erfolgreich erzeugt", "Local User 1");
            }
            SELLARIOUser.SetPassword(user1.GUID, password);
            // The test users only receive the user-level permission, without any admin rights.
            SELLARIOUser.AssignUserDirectPermission(user1.GUID, DirectUserPermission.BrowseInMarketplace);

            var user1Online = SeriesOnlineHelper.WebProxy().GetOnlineAccount(user1.GUID);
            // The online names are lower-case "user1" and "user2", while the local users are
            // inserted with "User1" and "User2" in each name field.
            user1Online.UserName = "user1";
            user1Online.EMail = EMail;
            SeriesOnlineHelper.WebProxy().UpdateOnlineAccount(user1Online);


            // user 2
            SELLARIOLogging.WriteLog("Lokaler User 2 wird erzeugt", "Local User 2");
            // Built like User1, with the fourth GUID from the online setup and its own generated
            // address.
            SELLARIOUser user2 = SELLARIOUser.InsertLocalUser(result[3], SeriesSetupContext.Principal, "User2", "User2", "User2", "user2@" + SeriesSetupContext.Principal, true, true);
            if (user2 == null)
            {
                SELLARIOLogging.WriteError("User 2 wurde nicht erzeugt", "Local User 2");
            }
            SELLARIOUser.SetPassword(user2.GUID, password);
            SELLARIOUser.AssignUserDirectPermission(user2.GUID, DirectUserPermission.BrowseInMarketplace);

            var user2Online = SeriesOnlineHelper.WebProxy().GetOnlineAccount(user2.GUID);
            user2Online.UserName = "user2";
            user2Online.EMail = EMail;
            SeriesOnlineHelper.WebProxy().UpdateOnlineAccount(user2Online);
            // Create Local Admin Group
            SELLARIOGroup admins = SELLARIOGroup.CreateItem("Administrators", "");
            // Add Local Admin to Admin Group
            SELLARIOUser.AssignUser2Group(SeriesSetupContext.Admin.GUID, admins.GUID);
            // Add Permissions to Level
            SELLARIOPermission pReadModuls = SELLARIOPermission.CreateItem("Read Moduls", "Enables you to read Moduls in an application.", 100);
            // Each permission gets a distinct number. Within the hierarchy, process and employee
            // groups, the read permission has the lowest number and the delete permission the
            // highest.
            SELLARIOPermission pReadForms = SELLARIOPermission.CreateItem("Read Forms", "Enables you to read Forms in an application.", 200);
            SELLARIOPermission pRead = SELLARIOPermission.CreateItem("Read", "Enables you to read items in a list.", 300);
            SELLARIOPermission pUpdate = SELLARIOPermission.CreateItem("Update", "Enables you to update items in a list.", 500);
            SELLARIOPermission pCreate = SELLARIOPermission.CreateItem("Create", "Enables you to create items in a list.", 800);
            SELLARIOPermission pDelete = SELLARIOPermission.CreateItem("Delete", "Enables you to delete items in a list.", 1000);
            // Hierarchy Items
            SELLARIOPermission pDeleteHierarchy = SELLARIOPermission.CreateItem("Delete Hierarchy", "Enables you to delete hierarchy items.", 2000);
            SELLARIOPermission pCreateHierarchy = SELLARIOPermission.CreateItem("Create Hierarchy", "Enables you to create hierarchy items.", 1900);
            SELLARIOPermission pUpdateHierarchy = SELLARIOPermission.CreateItem("Edit Hierarchy", "Enables you to edit hierarchy items.", 1800);
            SELLARIOPermission pReadHierarchy = SELLARIOPermission.CreateItem("Read Hierarchy", "Enables you to search for hierarchy items.", 1700);
            // Process Items
            SELLARIOPermission pDeleteProcess = SELLARIOPermission.CreateItem("Delete Process", "Enables you to delete process items.", 2500);
            SELLARIOPermission pCreateProcess = SELLARIOPermission.CreateItem("Create Process", "Enables you to create process items.", 2400);
            SELLARIOPermission pUpdateProcess = SELLARIOPermission.CreateItem("Edit Process", "Enables you to edit process items.", 2300);
            SELLARIOPermission pReadProcess = SELLARIOPermission.CreateItem("Read Process", "Enables you to search for process items.", 2200);
            // Employee Items
            SELLARIOPermission pDeleteEmployee = SELLARIOPermission.CreateItem("Delete Employee", "Enables you to delete employee items.", 3000);
            SELLARIOPermission pCreateEmployee = SELLARIOPermission.CreateItem("Create Employee", "Enables you to create employee items.", 2900);
            SELLARIOPermission pUpdateEmployee = SELLARIOPermission.CreateItem("Edit Employee", "Enables you to edit employee items.", 2800);
            SELLARIOPermission pReadEmployee = SELLARIOPermission.CreateItem("Read Employee", "Enables you to search for employee items.", 2700);
            // Hidden Items
            SELLARIOPermission pRelatedForm = SELLARIOPermission.CreateItem("Manage related Forms", "Enables you to add or remove related Forms to a form.", 1200);
            SELLARIOPermission pGroup = SELLARIOPermission.CreateItem("Manage groups", "Enaables you to add or remove groups to a form.", 1300);
            SELLARIOPermission pColumns = SELLARIOPermission.CreateItem("Manage columns", "Enables you to add or remove columns to a form.", 1400);
            SELLARIOPermission pPlugIns = SELLARIOPermission.CreateItem("Manage plug ins", "Enables you to add or remove custom controls or custom events.", 1500);
            // assign
            // admin
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.BrowseInMarketplace);//300
            // The administrator receives eleven direct permissions in total, while each test user
            // gets only BrowseInMarketplace.
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.BuildProducts);//340
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.BuyProducts);//320
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.BuyUser);//380
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.SellProducts);//360
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.Create_Hierarchy);//200
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.Edit_Hierarchy);//250
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.Delete_Hierarchy);//280
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.Create_Process);//100
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.Edit_Process);//150
            SELLARIOUser.AssignUserDirectPermission(SeriesSetupContext.Admin.GUID, DirectUserPermission.Delete_Process);//180
            // permission 2 level
            SELLARIOLevel ownerLevel = SELLARIOLevel.CreateItem("Owner", "");
            // Owner receives all twenty-two permissions created above, including the four manage
            // permissions. Neither level is assigned to a user or group in this method.
            SELLARIOPermission.AssignPermission2Level(pReadModuls.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pReadForms.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pDelete.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pCreate.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pUpdate.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pRead.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pRelatedForm.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pGroup.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pColumns.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pPlugIns.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pReadProcess.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pUpdateProcess.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pCreateProcess.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pDeleteProcess.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pReadEmployee.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pUpdateEmployee.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pCreateEmployee.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pDeleteEmployee.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pReadHierarchy.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pUpdateHierarchy.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pCreateHierarchy.GUID, ownerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pDeleteHierarchy.GUID, ownerLevel.GUID);
            // Reader receives five read permissions: moduls, forms, list items, process and
            // hierarchy. Read Employee is not among them.
            SELLARIOLevel readerLevel = SELLARIOLevel.CreateItem("Reader", "");
            SELLARIOPermission.AssignPermission2Level(pReadModuls.GUID, readerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pReadForms.GUID, readerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pRead.GUID, readerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pReadProcess.GUID, readerLevel.GUID);
            SELLARIOPermission.AssignPermission2Level(pReadHierarchy.GUID, readerLevel.GUID);
            SELLARIOLogging.WriteLog("Security Configuration was successfull!", "Server Security Configuration");
            return true;
        }

        /// <summary>
        /// The records below form a chain: a farm, then a system in that farm, then an app config
        /// combining edition, version, release, application and system. A null ClientFilePath is
        /// not equal to string.Empty and passes the check.
        /// </summary>
        public static bool BuildStandardApp()
        {
            // An empty client path stops here before any farm, system or app record is created.
            if (SeriesSetupContext.ClientFilePath == string.Empty) return false;

            // Points both contexts at the install server, so the records below are written there
            // and the farm record names its databases on that server.
            SELLARIOFarmContext.Server = SeriesSetupContext.Server;
            SELLARIOSecurityContext.Server = SeriesSetupContext.Server;

            // The farm record stores where the farm database and the security database live, both
            // on the install server.
            MBSv6Farm farm = MBSv6Farm.CreateItem("Farm", string.Empty, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, SeriesSetupContext.Server, SELLARIOFarmContext.Database, SeriesSetupContext.Server, SELLARIOSecurityContext.Database);

            // Every record here is owned by the current mandant through its GUID, which
            // ConfigureServerSecurity set earlier. A null mandant makes the first .GUID access
            // throw.
            MBSv6SystemType productive = MBSv6SystemType.CreateItem("Productive", string.Empty, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            // The system record ties the content, search, extensible and storage databases to this
            // farm and to the "Productive" system type.
            SeriesSetupContext.system = MBSv6System.CreateItem("System", string.Empty,  GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, farm.GUID, productive.GUID, SeriesSetupContext.Server, "sellario6content", SeriesSetupContext.Server, "sellario6search", SeriesSetupContext.Server, "sellario6extensible", SeriesSetupContext.Server, "sellario6storage");

            // Edition, version, release, system and application are kept in static fields. The
            // deployment builders in ClientInstallation reuse them, so this method has to run
            // first in the same process.
            SeriesSetupContext.edition = MBSv6Edition.CreateItem("Community", string.Empty, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            SeriesSetupContext.version = MBSv6Version.CreateItem("0.9", string.Empty, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            SeriesSetupContext.release = MBSv6Release.CreateItem("Preview", string.Empty, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            SeriesSetupContext.application = MBSv6Application.CreateItem("Test App", string.Empty, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            // The module is tied to the test application by GUID. The form call takes only the
            // mandant GUID and no module or application, so this method does not link the form to
            // either.
            MBSv6Modul modul = MBSv6Modul.CreateItem("Test", string.Empty, "Test", SeriesSetupContext.application.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            MBSv6Form form = MBSv6Form.CreateItem("Test Form", string.Empty, "Form", GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, "Columns", "ListView", "");
            // app config
            MBSv6AppConfig config = MBSv6AppConfig.CreateItem(SeriesSetupContext._testAppName, string.Empty, SeriesSetupContext.version.GUID, SeriesSetupContext.release.GUID, SeriesSetupContext.application.GUID, SeriesSetupContext.edition.GUID, SeriesSetupContext.system.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            // The config created above is not kept in a field. It is reached later only through
            // the title lookup in AppItems.
            return true;
        }

        public static bool ClientInstallation()
        {
            // The mandant is set by ConfigureServerSecurity. A client-only run in a fresh process
            // has none and stops here.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null)
            {
                // The reason is written only to the install log file, and the caller sees just
                // false.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "principal is null.");
                return false;
            }

            // An empty path falls back to the default client folder.
            if (ClientFilePath == string.Empty) ClientFilePath = @"C:\Quarevel\v6\Client\";

            // Only the directory creation, the file copy and the startup config sit inside the
            // try. The three deployment builders run after it, so an exception from them
            // propagates: on the worker it becomes e.Error, and on the client-only path it leaves
            // OnClick.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "1 start client installation");
            try
            {
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(ClientFilePath))
                    Directory.CreateDirectory(ClientFilePath);

                // copy installation to end user
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "2 copy files");
                // Only the top-level files of Files\Client are copied. A missing source folder
                // makes GetFiles throw, which the catch below turns into false.
                DirectoryInfo directory = new DirectoryInfo(SELLARIOFileIO.GetExecutionPath() + "\\Files\\Client");
                if (directory != null)
                {
                    foreach (FileInfo file in directory.GetFiles())
                    {
                        
                        // Deleting first is required because File.Copy without the overwrite flag
                        // throws when the target exists.
                        if (File.Exists(ClientFilePath + file.Name))
                        {
                            File.Delete(ClientFilePath + file.Name);
                        }

                        File.Copy(file.FullName, ClientFilePath + file.Name);

                        if (File.Exists(ClientFilePath + file.Name))
                        {
                            // tut nichts
                        }
                        SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "3 copy file: " + file.Name);
                    }
                }

                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "4 start server configuration");
                
                // create startupconfig
                SeriesSetupContext.BuildServerConfiguration(ClientFilePath, SeriesSetupContext.Server);
            }
            catch (Exception)
            { 
                // Any failure before the deployments returns false without logging the exception.
                // The "install" log then shows only the last numbered step that was reached.
                return false; 
            }

            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "9 set principal GUID");
            // admin app
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "15 start admin app deployment");
            // The deployments below read SeriesSetupContext.Admin.GUID and the statics from
            // BuildStandardApp, so both must already be set.
            BuildAdministrationApplicationDeployment(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            // security app
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "16 start security app deployment");
            // Besides the records, this step copies the security files, writes their startup
            // config and creates the desktop shortcut.
            BuildSecurityApplicationDeployment(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            // build standard
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "17 start build standard app deployment");
            BuildStandardApplicationDeployment(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);


            return true;
        }

        /// <summary>
        /// Creates a separate "Administration" application and config that share the version,
        /// release, edition and system from BuildStandardApp. The executable path is built from
        /// SecurityFilePath, not ClientFilePath, and this method copies no files for it.
        /// </summary>
        private static void BuildAdministrationApplicationDeployment(Guid principalGUID)
        {
            if (AdminLink)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "15a start admin app deployment");
                // Application
                MBSv6Application app = MBSv6Application.CreateItem("Administration", string.Empty, principalGUID);
                // AppConfig
                MBSv6AppConfig appConfig = MBSv6AppConfig.CreateItem("Administration", string.Empty, SeriesSetupContext.version.GUID, SeriesSetupContext.release.GUID, app.GUID, SeriesSetupContext.edition.GUID, SeriesSetupContext.system.GUID, principalGUID);
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "15b start admin app deployment");
                // Deployment
                MBSv6Deployment deployment = MBSv6Deployment.CreateItem(SeriesSetupContext.IP, SeriesSetupContext.SecurityFilePath + "Quarevel.SELLARIO.Series.AppHostAdministration.exe", SeriesSetupContext.MachineName, appConfig.GUID, SeriesSetupContext.Admin.GUID, principalGUID);
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "15c start admin app deployment");
            }
        }

        /// <summary>
        /// Creates the same kind of records as the administration branch, and adds launch
        /// parameters, the file copy and the shortcut.
        /// </summary>
        private static void BuildSecurityApplicationDeployment(Guid principalGUID)
        {
            if (SecurityLink)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "16a start security app deployment");
                // Application
                MBSv6Application app = MBSv6Application.CreateItem("Security", string.Empty, principalGUID);
                // AppConfig
                MBSv6AppConfig appConfig = MBSv6AppConfig.CreateItem("Security", string.Empty, SeriesSetupContext.version.GUID, SeriesSetupContext.release.GUID, app.GUID, SeriesSetupContext.edition.GUID, SeriesSetupContext.system.GUID, principalGUID);
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "16b start security app deployment");
                // Deployment
                MBSv6Deployment deployment = MBSv6Deployment.CreateItem(SeriesSetupContext.IP, SeriesSetupContext.SecurityFilePath + "Quarevel.SELLARIO.Series.LogOn.exe", SeriesSetupContext.MachineName, appConfig.GUID, SeriesSetupContext.Admin.GUID, principalGUID);
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "16c start security app deployment");
                // params
                deployment.Params = "AppType=Security";
                MBSv6Deployment.UpdateItem(deployment);
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "16d start security app deployment");
                // security installation
                SeriesSetupContext.SecurityInstallation();
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "16e start security app deployment");
                // shortcut
                SeriesSetupContext.CreateShortCut(SeriesSetupContext.SecurityFilePath, "Quarevel.SELLARIO.Series.LogOn.exe", "Series Platform LogOn");
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "16f start security app deployment");
            }
        }

        /// <summary>
        /// principalGUID is not used for the lookup. Reading AppItems refills the list for the
        /// mandant found by the Principal name when the list is still empty. When no title matches,
        /// only log step 17a is written.
        /// </summary>
        private static void BuildStandardApplicationDeployment(Guid principalGUID)
        {
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "17a start build standard app deployment");

            // Looks up the config created by BuildStandardApp by its title. If no entry matches,
            // no standard deployment is created.
            SeriesSetupContext.SelectedApp = SeriesSetupContext.AppItems.Where(app => app.Title == _testAppName).FirstOrDefault();
            if (SeriesSetupContext.SelectedApp != null)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "17b start build standard app deployment");

                // Deployment
                MBSv6Deployment deployment = MBSv6Deployment.CreateItem(SeriesSetupContext.IP, SeriesSetupContext.ClientFilePath + "Series.Management.exe", SeriesSetupContext.MachineName, 
                    SeriesSetupContext.SelectedApp.GUID, SeriesSetupContext.Admin.GUID, principalGUID);
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "17c start build standard app deployment");

            }

        }

        /// <summary>
        /// Uses the Windows Script Host COM object to write a .lnk file named after title on the
        /// current user's desktop. The target and the icon both point at ExecuteableFile inside
        /// InstallDirectory, and the working directory is that folder. The caller ignores the fixed
        /// success text this method returns.
        /// </summary>
        public static String CreateShortCut(String InstallDirectory, String ExecuteableFile, String title)
        {
            String result = @"Desktopverknüpfung erfolgreich erstellt.";
            try
            {
                // read complete path of desktop
                String deskDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

                // collect path of program files folder

                DirectoryInfo dirInfo = new DirectoryInfo(InstallDirectory);

                if (dirInfo != null)
                {
                    // create object of shell class
                    IWshRuntimeLibrary.WshShell wsh = new IWshRuntimeLibrary.WshShell();
                    IWshRuntimeLibrary.IWshShortcut shortcut = null;
                    // generate shortcut name on desktop
                    shortcut = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(deskDir + "\\" + title + @".lnk");
                    // build path of object to shortcut to
                    shortcut.TargetPath = InstallDirectory + "\\" + ExecuteableFile;
                    shortcut.RelativePath = InstallDirectory;
                    shortcut.WorkingDirectory = InstallDirectory;
                    shortcut.Description = "Welcome to the Quarevel Series Management Platform - launch it!";

                    // Takes the icon from the executable itself.
                    shortcut.IconLocation = dirInfo.FullName + "\\" + ExecuteableFile;
                    // Save writes the .lnk file. Before this call the shortcut exists only as a
                    // COM object, and saving over an existing shortcut of the same name replaces
                    // it.
                    shortcut.Save();
                }

                return result;

            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace, so the caller sees the COM or
                // file error unchanged.
                throw;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="path"></param>
        private static void BuildServerConfiguration(string path, string server = @".\SQLEXPRESS")
        {
            // A null or empty server falls back to the local SQLEXPRESS instance, the same as the
            // default argument.
            if (string.IsNullOrEmpty(server)) server = @".\SQLEXPRESS";
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "5 start server configuration");

            SeriesStartUpConfig config = new SeriesStartUpConfig();
            if (config != null)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "6 construate file");
                // The startup file carries the SQL login name and password in whatever form
                // config.Save writes them.
                config.UserName = SeriesSetupContext.UserName;
                config.Password = SeriesSetupContext.Password;

                // Every database role points at the same server, which matches the single-server
                // install above.
                config.SecurityServer = server;

                config.FarmServer = server;
                config.StorageServer = server;
                config.ExtensibleServer = server;
                config.OrganizerServer = server;
                config.SearchServer = server;
                config.ContentServer = server;
                config.GlobalizationServer = server;
                config.BusinessServer = server;
                config.ProcessServer = server;
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "7 start save file");
                // Save receives only the folder, and the file name is chosen inside Save.
                config.Save(path);
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "8 file saved");
            }
        }

        /// <summary>
        /// Has an empty body.
        /// </summary>
        private static void CreateOnlineAccount()
        {
            
        }

        public static bool IsOnlineAccountAvailable()
        {

            // Always returns false, so the client branch of OnClick always runs
            // ClientInstallation.
            return false;
        }

        /// <summary>
        /// Copies the top-level files of Files\Security, next to the executable, into
        /// SecurityFilePath and then writes a startup config there.
        /// </summary>
        public static void SecurityInstallation()
        {
            try
            {
                // The security folder is created when needed, and files are replaced by deleting
                // them before copying, as in ClientInstallation.
                if (!Directory.Exists(SecurityFilePath))
                    Directory.CreateDirectory(SecurityFilePath);


                // copy installation to end user
                DirectoryInfo directory = new DirectoryInfo(SELLARIOFileIO.GetExecutionPath() + "\\Files\\Security");
                if (directory != null)
                {
                    foreach (FileInfo file in directory.GetFiles())
                    {

                        if (File.Exists(SecurityFilePath + file.Name))
                        {
                            File.Delete(SecurityFilePath + file.Name);
                        }

                        File.Copy(file.FullName, SecurityFilePath + file.Name);

                        if (File.Exists(SecurityFilePath + file.Name))
                        {
                            // tut nichts
                        }

                    }
                }

                // Runs inside the try, so if any copy fails, no startup config is written to the
                // security folder.
                SeriesSetupContext.BuildServerConfiguration(SecurityFilePath, SeriesSetupContext.Server);

            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller goes on to create the desktop shortcut
                // regardless.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "error at security installation. " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the top-level files of Files\Admin into a fixed folder. Unlike the client and
        /// security installs, it writes no startup config.
        /// </summary>
        public static void AdminInstallation()
        {
            try
            {
                // copy installation to end user
                DirectoryInfo directory = new DirectoryInfo(SELLARIOFileIO.GetExecutionPath() + "\\Files\\Admin");
                if (directory != null)
                {
                    foreach (FileInfo file in directory.GetFiles())
                    {

                        // The target folder is fixed and is never created here. A missing folder
                        // makes File.Copy throw, and the error is only logged.
                        if (File.Exists("C:\\Users\\ExampleUser\\Desktop\\TestInstallationAdmin\\" + file.Name))
                        {
                            File.Delete("C:\\Users\\ExampleUser\\Desktop\\TestInstallationAdmin\\" + file.Name);
                        }

                        File.Copy(file.FullName, "C:\\Users\\ExampleUser\\Desktop\\TestInstallationAdmin\\" + file.Name);

                        if (File.Exists("C:\\Users\\ExampleUser\\Desktop\\TestInstallationAdmin\\" + file.Name))
                        {
                            // tut nichts
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("install", "log", "error at admin installation." + ex.Message);
            }

        }
    }
}
