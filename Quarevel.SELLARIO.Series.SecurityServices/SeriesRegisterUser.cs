/*
 * Registers a new user. SeriesRegisterUser binds its parent window's OK command to OnRegister, and
 * SeriesRegisterContext holds the form fields. OnRegister makes the named principal current, then
 * creates the user in that principal's domain with the entered names, e-mail and licence key. It
 * then sets the user's password and shuts the application down. Setting Principal on the context
 * reloads that principal's applications straight away.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;


namespace Quarevel.SELLARIO.Series.SecurityServices
{
    public class SeriesRegisterUser 
        : SeriesControlBase
    {
        #region private field

        /// <summary>
        /// Set in OnApplyTemplate. The handlers read the context back through DataContext.
        /// </summary>
        private SeriesRegisterContext ctx;

        #endregion

        #region public methods

        public SeriesRegisterUser()
            : base()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesRegisterUser()
		{
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesRegisterUser), new FrameworkPropertyMetadata(typeof(SeriesRegisterUser)));
		}

        #endregion

        #region private methods

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            RegisterCommands();
        }

        private void RegisterCommands()
        {
            Window w = SeriesHelper.TryFindParent<Window>(this);
            // Replaces all of the window's bindings with this single OK binding.
            w.CommandBindings.Clear();
            CommandBinding okBinding = new CommandBinding(SeriesCommands.OK);
            okBinding.Executed += new ExecutedRoutedEventHandler(OnRegister);
            okBinding.CanExecute += new CanExecuteRoutedEventHandler(OnCanLogIn);
            w.CommandBindings.Add(okBinding);
        }

        private void OnCanLogIn(object sender, CanExecuteRoutedEventArgs e)
        {
            // OK stays enabled at all times; missing fields are caught in OnRegister instead.
            e.CanExecute = true;
        }

        private void OnRegister(object sender, ExecutedRoutedEventArgs e)
        {


            // Principal, user name and password must all be non-empty, and the principal must
            // exist by Title; otherwise OK does nothing and shows nothing. First name, last name,
            // e-mail and key are passed on even when they are empty.
            if (!string.IsNullOrEmpty(GetContext().Principal))
            {
                if (!string.IsNullOrEmpty(GetContext().UserName))
                {
                    if (!string.IsNullOrEmpty(GetContext().Password))
                    {
                        var principals = SELLARIOPrincipal.GetAllPrincipal();
                        SELLARIOPrincipal mpa = principals.Where(item => item.Title == GetContext().Principal).FirstOrDefault();
                        if (mpa != null)
                        {
                            // The principal becomes current before the user is created under its
                            // domain.
                            GlobalSecurityConfiguration.Instance.CurrentMandant = mpa;
                            SELLARIOUser u = SELLARIOUser.CreateItem(mpa.Domain, 
                                                           GetContext().UserName, 
                                                           GetContext().FirstName,
                                                           GetContext().LastName, 
                                                           GetContext().EMail, 
                                                           GetContext().Key,
                                                           false,
                                                           true);
                            // A refused licence key, a key used up or an e-mail in use gives no
                            // user.
                            if (u == null)
                            {
                                MessageBox.Show("This code is invalid. Please contact the distributor of this software or contact support@licence.example.", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                return;
                            }
                            // The password is set in a second call, using the GUID of the user
                            // that creation returned.
                            SELLARIOUser.SetPassword(u.GUID, GetContext().Password);
                            Window w = SeriesHelper.TryFindParent<Window>(this);
                            w.Close();
                            // A successful registration ends the whole application.
                            Application.Current.Shutdown();
                        }
                    }
                }
            }

        }

        private SeriesRegisterContext GetContext()
        {
            return DataContext as SeriesRegisterContext;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A new user registers before anyone is signed in.
            ctx = new SeriesRegisterContext(GlobalSecurityConfiguration.Instance.CurrentMandant == null ? Guid.Empty : GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                                            GlobalSecurityConfiguration.Instance.CurrentUser == null ? Guid.Empty : GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            DataContext = ctx;

        }
        #endregion

    }

    /// <summary>
    /// Holds the form state for registering a principal or a user. Most setters raise a change
    /// notification under the property's name.
    /// </summary>
    public class SeriesRegisterContext :
    SeriesBaseContext
{
    #region private fields
    private MBSv6Application _SelectedApplication;
    private string _Key = string.Empty;
    private string _EMail = string.Empty;
    private string _LicenceFile = string.Empty;
    private string _Principal = string.Empty;
    private string _FirstName = string.Empty;
    private string _LastName = string.Empty;
    private string _UserName = string.Empty;
    private string _Password = string.Empty;

    private ObservableCollection<MBSv6Application> _Applications = new ObservableCollection<MBSv6Application>();

    #endregion

    #region public methods

    public SeriesRegisterContext(Guid principalGUID, Guid userGUID)
        : base(principalGUID, userGUID)
    {
    }

    #endregion

    #region public properties

    public string Key
    {
        get
        {
            return _Key;
        }
        set
        {
            // Key raises no change notification, so a value set from code does not show up in
            // bound controls.
            _Key = value;
        }
    }

    /// <summary>
    /// The new user's e-mail, unique among the users.
    /// </summary>
    public string EMail
    {
        get
        {
            return _EMail;
        }
        set
        {
            _EMail = value;
            this.NotifyPropertyChanged("EMail");
        }
    }

    /// <summary>
    /// Path of the licence file a principal is registered with (SeriesRegisterPrincipal).
    /// </summary>
    public string LicenceFile
    {
        get
        {
            return _LicenceFile;
        }
        set
        {
            _LicenceFile = value;
            this.NotifyPropertyChanged("LicenceFile");
        }
    }

    public string Principal
    {
        get
        {
            return _Principal;
        }
        set
        {
            _Principal = value;
            // Unlike the deployments of the log-on context, applications are loaded synchronously,
            // before the change notification is raised.
            LoadApplications();
            this.NotifyPropertyChanged("Principal");
        }
    }

    public string FirstName
    {
        get
        {
            return _FirstName;
        }
        set
        {
            _FirstName = value;
            this.NotifyPropertyChanged("FirstName");
        }
    }

    public string LastName
    {
        get
        {
            return _LastName;
        }
        set
        {
            _LastName = value;
            this.NotifyPropertyChanged("LastName");
        }
    }

    public string UserName
    {
        get
        {
            return _UserName;
        }
        set
        {
            _UserName = value;
            this.NotifyPropertyChanged("UserName");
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

    public MBSv6Application SelectedApplication
    {
        get
        {
            return _SelectedApplication;
        }
        set
        {
            _SelectedApplication = value;
            this.NotifyPropertyChanged("SelectedApplication");
        }
    }

    public ObservableCollection<MBSv6Application> Applications
    {
        get
        {
            return _Applications;
        }
        set
        {
            _Applications = value;
            this.NotifyPropertyChanged("Applications");
        }
    }

    public void LoadApplications()
    {
        // Goes through the Applications property, so it clears and fills whichever collection is
        // current. The principal is matched by Title with the first match winning, and an empty or
        // unknown name leaves the list empty.
        Applications.Clear();
        if (!string.IsNullOrEmpty(Principal))
        {
            var principals = SELLARIOPrincipal.GetAllPrincipal();
            SELLARIOPrincipal mpa = principals.Where(item => item.Title == Principal).FirstOrDefault();
            if (mpa != null)
            {
                foreach (MBSv6Application item in MBSv6Application.GetAllItems(mpa.GUID))
                {
                    Applications.Add(item);
                }
            }
        }
    }


    #endregion
}

}
