/*
 * Shows the links between principals and application configurations, together with the full lists
 * of principals and configurations to pick from. LoadPrincipalAppLogins fills each link row's
 * Title and Description by looking up its principal and configuration. Selecting a row also
 * selects its principal and configuration in the two other lists. On the form titled "LogIn", an
 * add worker opens a shared edit container bound to a fresh context, and its Add command runs
 * OnAdd, which creates a link from that context's chosen principal and configuration; a delete
 * worker removes the selected link. Unlike the predicate context, its handlers neither read nor
 * set Handled, and it does not dispose itself when another form is shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Edit;
using System.Windows;
namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// View model for the screen that links principals to app configurations. Each instance
    /// subscribes to the global item events in its constructor and lets go of them in Dispose.
    /// </summary>
    public class MBSv6PrincipalAppLoginContext:MBSv6ContextBase
    {
        private MBSv6PrincipalAppLogin _SelectedPrincipalAppLogin = null;
        private MBSv6AppConfig _SelectedAppConfig = null;
        private SELLARIOPrincipal _SelectedPrincipal = null;
        /// <summary>
        /// One edit host per context, reused for every add; OnItemAdding sets its EditType,
        /// DataContext and InterfaceType each time before showing it.
        /// </summary>
        private SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6PrincipalAppLogin), "Edit");
        public MBSv6PrincipalAppLoginContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // Links load before the principal and configuration lists; this works only because
            // nothing is selected yet, so the setter's lookups into those lists are not reached.
            LoadPrincipalAppLogins();
            LoadPrincipals();
            LoadAppConfigs();
            // No tree-selection worker is subscribed, so SelectedPrincipalAppLogin changes only
            // through its setter.
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            // Any add worker on this form opens the panel, whatever its Command.
            if (MBSv6AppHostServicesInstance.ME.Form == null || MBSv6AppHostServicesInstance.ME.Form.Title != "LogIn") return;
            // Without the Clear, each add would stack another OnAdd on the shared container, and
            // one Add would create the link several times.
            RegisterCommands();
            MBSv6PrincipalAppLoginContext context = new MBSv6PrincipalAppLoginContext((Guid)this.PrincipalGUID, (Guid)this.UserGUID);
            // The panel's context only holds the new item; left on the workers it would answer
            // them once this page is shown again.
            context.Dispose();
            // The setter runs its lookups with this blank link's GUIDs against the fresh context's
            // lists, which sets that context's principal and configuration pickers.
            context.SelectedPrincipalAppLogin = new MBSv6PrincipalAppLogin();
            container.EditType = "Add";
            container.DataContext = context;
            container.InterfaceType = typeof(IMBSv6PrincipalAppLogin);
            ISeriesMasterPage masterOutlook = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (masterOutlook != null)
            {
                // Handled is not set, so other subscribers still receive the same add worker.
                masterOutlook.Action = container;
            }
        }
        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (MBSv6AppHostServicesInstance.ME.Form == null || MBSv6AppHostServicesInstance.ME.Form.Title != "LogIn") return;
            if (SelectedPrincipalAppLogin != null)
            {
            }
        }
        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            // Any delete worker on this form removes the selected link, whatever its Command.
            if (MBSv6AppHostServicesInstance.ME.Form == null || MBSv6AppHostServicesInstance.ME.Form.Title != "LogIn") return;
            if (SelectedPrincipalAppLogin != null)
            {
                
                // A link is identified by the pair of configuration GUID and principal GUID.
                MBSv6PrincipalAppLogin.DeleteItem(SelectedPrincipalAppLogin.AppConfigGUID,SelectedPrincipalAppLogin.MandantGUID);
                // After the reload the deleted pair no longer matches, so the selection is
                // cleared.
                LoadPrincipalAppLogins();
            }
        }
        private void RegisterCommands()
        {
            container.CommandBindings.Clear();
            CommandBinding singleAdd = new CommandBinding(SeriesCommands.Add);
            singleAdd.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(singleAdd);

        }
        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            // Reads the panel's context, not this one, because the choices were made there.
            MBSv6PrincipalAppLoginContext context = container.DataContext as MBSv6PrincipalAppLoginContext;
            if (context != null)
            {
                // Unless both a principal and a configuration are chosen, nothing is created, but
                // the panel is still closed below.
                if (context.SelectedPrincipal != null)
                {
                    if (context.SelectedAppConfig != null)
                    {
                        // The configuration GUID comes first, then the principal GUID.
                        MBSv6PrincipalAppLogin.CreateItem(context.SelectedAppConfig.GUID, context.SelectedPrincipal.GUID);
                        LoadPrincipalAppLogins();
                    }
                }
            }
            ISeriesMasterPage masterOutlook = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (masterOutlook != null)
            {
                masterOutlook.Action = null;
            }
        }

        private ObservableCollection<MBSv6PrincipalAppLogin> _PrincipalAppLoginItems = new ObservableCollection<MBSv6PrincipalAppLogin>();
        public ObservableCollection<MBSv6PrincipalAppLogin> PrincipalAppLoginItems
        {
            get { return _PrincipalAppLoginItems; }
            set
            {
                _PrincipalAppLoginItems = value;
                NotifyPropertyChanged("PrincipalAppLoginItems");
            }
        }
        public MBSv6PrincipalAppLogin SelectedPrincipalAppLogin
        {
            set
            {
                _SelectedPrincipalAppLogin = value;
                // Setting null clears only the link; the selected principal and configuration stay
                // as they were.
                if (value != null)
                {
                    // Example: a link whose MandantGUID equals principal P's GUID selects P; if no
                    // principal has that GUID, the selection becomes null.
                    SelectedPrincipal = PrincipalItems.Where(item => item.GUID == value.MandantGUID).FirstOrDefault();
                    SelectedAppConfig = AppConfigItems.Where(item => item.GUID == value.AppConfigGUID).FirstOrDefault();
                }
                NotifyPropertyChanged("SelectedPrincipalAppLogin");
            }
            get { return _SelectedPrincipalAppLogin; }
        }
        public void LoadPrincipalAppLogins()
        {
            // A plain object acts as the "nothing selected" marker: the cast below yields null, so
            // no selection is restored.
            object selectedItem = new object();
            if (SelectedPrincipalAppLogin != null)
            {
                selectedItem = SelectedPrincipalAppLogin;
            }
            // Clearing and refilling the same collection raises change events on the instance
            // already bound, rather than replacing it.
            _PrincipalAppLoginItems.Clear();
            foreach (MBSv6PrincipalAppLogin item in MBSv6PrincipalAppLogin.GetAllItems((Guid)this.PrincipalGUID))
            {
                // The row (the standard template: Title, Description) names the principal and the
                // application configuration that the link joins.
                SELLARIOPrincipal principal = SELLARIOPrincipal.GetPrincipal(item.MandantGUID);
                // Each row costs two lookups, so a list of N links makes 2N lookups after the
                // single GetAllItems call.
                MBSv6AppConfig appConfig = MBSv6AppConfig.GetItem(item.AppConfigGUID, (Guid)this.PrincipalGUID);
                // If a lookup returns null, the row shows the GUID text instead of a title.
                item.Title = principal != null ? principal.Title : item.MandantGUID.ToString();
                item.Description = appConfig != null ? appConfig.Title : item.AppConfigGUID.ToString();
                _PrincipalAppLoginItems.Add(item);
            }
            MBSv6PrincipalAppLogin principalAppLogin = selectedItem as MBSv6PrincipalAppLogin;
            if (principalAppLogin != null)
            {
                // Selection is restored by the link's pair of GUIDs (the rows carry no GUID of their
                // own) because the reload creates new instances. If the link is gone, the selection
                // becomes null.
                SelectedPrincipalAppLogin = PrincipalAppLoginItems.Where(item => item.AppConfigGUID == principalAppLogin.AppConfigGUID && item.MandantGUID == principalAppLogin.MandantGUID).FirstOrDefault();
            }
        }


        private ObservableCollection<MBSv6AppConfig> _AppConfigItems = new ObservableCollection<MBSv6AppConfig>();
        public ObservableCollection<MBSv6AppConfig> AppConfigItems
        {
            get { return _AppConfigItems; }
            set
            {
                _AppConfigItems = value;
                NotifyPropertyChanged("AppConfigItems");
            }
        }
        public MBSv6AppConfig SelectedAppConfig
        {
            set
            {
                _SelectedAppConfig = value;
                NotifyPropertyChanged("SelectedAppConfig");
            }
            get { return _SelectedAppConfig; }
        }
        public void LoadAppConfigs()
        {
            // Same pattern as LoadPrincipalAppLogins: the selection is remembered, then matched
            // again by GUID after the reload.
            object selectedItem = new object();
            if (SelectedAppConfig != null)
            {
                selectedItem = SelectedAppConfig;
            }
            _AppConfigItems.Clear();
            foreach (MBSv6AppConfig item in MBSv6AppConfig.GetAllItems((Guid)this.PrincipalGUID))
            {
                _AppConfigItems.Add(item);
            }
            MBSv6AppConfig appConfig = selectedItem as MBSv6AppConfig;
            if (appConfig != null)
            {
                // A configuration no longer returned gives no match, so the selection becomes
                // null.
                SelectedAppConfig = AppConfigItems.Where(item => item.GUID == appConfig.GUID).FirstOrDefault();
            }
        }

        private ObservableCollection<SELLARIOPrincipal> _PrincipalItems = new ObservableCollection<SELLARIOPrincipal>();
        public ObservableCollection<SELLARIOPrincipal> PrincipalItems
        {
            get { return _PrincipalItems; }
            set
            {
                _PrincipalItems = value;
                NotifyPropertyChanged("PrincipalItems");
            }
        }
        public SELLARIOPrincipal SelectedPrincipal
        {
            set
            {
                _SelectedPrincipal = value;
                NotifyPropertyChanged("SelectedPrincipal");
            }
            get { return _SelectedPrincipal; }
        }
        public void LoadPrincipals()
        {
            // Unlike LoadAppConfigs, this does not look up the selected principal again in the
            // reloaded list.
            _PrincipalItems.Clear();
            foreach (SELLARIOPrincipal item in SELLARIOPrincipal.GetAllPrincipal())
            {
                _PrincipalItems.Add(item);
            }
        }

        public override void Dispose()
        {
            // The base is disposed first, then the three handlers from the constructor are
            // removed.
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
    }
}
