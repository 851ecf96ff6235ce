/*
 * Hosts the management application. At startup it checks the web service, applies the stored
 * server and database settings, and builds the master page or frame with the routing control. It
 * then subscribes to the global menu, dimension, button, related-task and message events, and
 * those events drive everything after that. A menu selection turns the selected form into a
 * generic list, form or page layout, or into an extensibility editor chosen by title; a dimension
 * command builds a search, profile, process, business or other view into the master page. The
 * builders share the current page layout, data template and context fields, and each new page
 * replaces them; contexts that stay subscribed to global events are disposed or reused so the page
 * shown answers its own requests. On exit a firmware version comparison can start an update
 * checker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.BusinessComponents;
using Quarevel.SELLARIO.Series.Content.Components;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.DocumentHub.Components;
using Quarevel.SELLARIO.Series.Equipment;
using Quarevel.SELLARIO.Series.Extensibility.Components;
using Quarevel.SELLARIO.Series.Help;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.Series.MarketplaceComponents;
using Quarevel.SELLARIO.Series.OrganizerComponents;
using Quarevel.SELLARIO.Series.ProcessComponents;
using Quarevel.SELLARIO.Series.Profile;
using Quarevel.SELLARIO.Series.SearchComponents;
using Quarevel.SELLARIO.Series.SecurityServices;
using Quarevel.SELLARIO.v5.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Content.Components;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Globalization.Services;
using Quarevel.SELLARIO.v6.Microsoft.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Workflow.Services;
using Application=Quarevel.SELLARIO.Series.Infrastructure.SeriesApplication;
namespace Series.Management
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application,IMarketplace,
        ISeriesHierarchyApp, ISeriesProcessApp, ISeriesHCMApp, ISeriesSelfServiceApp
    {
        #region private fields

        /// <summary>
        /// Shown first in OnStartup while the configuration loads and the window is built; it is
        /// closed and set to null once startup finishes.
        /// </summary>
        private SeriesWelcomeForm _form = new SeriesWelcomeForm();
        /// <summary>
        /// Master page that holds the current page as Content and side panels as Action. BuildApp
        /// replaces this first instance with a built master page in every mode but Single, and
        /// every builder below writes into it.
        /// </summary>
        private SeriesMasterPageBase _mp = new SeriesMasterPageBase();
        /// <summary>
        /// The page layout built last. Each builder assigns a new one, and the load and template
        /// handlers read this field rather than their sender, so they act on the newest layout.
        /// </summary>
        private SeriesPageLayoutBase _pl = new SeriesPageLayoutBase();
        /// <summary>
        /// Window used only in Single mode, where it hosts the routing control in place of the
        /// master page.
        /// </summary>
        private SeriesBoxFrame _frame = new SeriesBoxFrame();

        /// <summary>
        /// Mandant, user and app configuration keys, copied once in BuildApp and passed to the
        /// contexts the builders create; they are not set if BuildApp returns early.
        /// </summary>
        private Guid _principalGUID;
        private Guid _userGUID;
        private Guid _appConfigGUID;

        /// <summary>
        /// Content context of the current menu-built list, form or page; OnMenuSelected disposes it
        /// before the next menu-built page replaces it.
        /// </summary>
        private MBSv6ContentContext _ctx;

        /// <summary>
        /// Contexts of the dimension pages; each is replaced whenever its page is built and is set
        /// into the master page's frame.
        /// </summary>
        private SeriesProfileContext _ctxProfile;
        private SeriesSearchContext _ctxSearch;
        private SeriesDocumentSearchContext _ctxDoc;
        private SeriesProcessContext _ctxProcess;
        private SeriesBusinessHierarchyContext _ctxHierarchy;
        private SeriesHelpContext _ctxHelp;
        /// <summary>
        /// Item template of the current form or list, parsed from a XAML string.
        /// </summary>
        private DataTemplate _dt;

        /// <summary>
        /// Header commands and header event pairs of the current page; each builder makes a new
        /// list. An event pair maps a button label to the name of the event it raises, and a label
        /// may repeat.
        /// </summary>
        private List<KeyValuePair<string, ICommand>> pl_menu_commands;
        private List<KeyValuePair<string, string>> pl_menu_events;

        /// <summary>
        /// Related forms and parent filters of the current form, loaded with the hierarchical app
        /// configuration keys and passed to the related-list and header builders.
        /// </summary>
        private List<MBSv6Form> _relatedForms;
        private List<MBSv6Form> _relatedParentFilter;

        // The extensibility contexts stay subscribed to the global item events, so one per form
        // title is kept and reused.
        private Dictionary<string, SeriesBaseContext> _ctxExtensibility = new Dictionary<string, SeriesBaseContext>();
        #endregion

        

        /// <summary>
        /// The welcome form is shown before any check. If the web service check fails the
        /// application shuts down and nothing else runs. Otherwise the server settings are loaded
        /// before base.OnStartup and BuildApp, so the static Server and Database values are in
        /// place before any context is created.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {

            _form.Show();

            if (!SeriesOnlineHelper.CheckWebService())
            {
                MessageBox.Show("Web Service is on client not available.");
                Application.Current.Shutdown();
            }
            else
            {
                LoadServerConfiguration();
                base.OnStartup(e);

                // The hosting mode is set before BuildApp, which tests it to take the routing
                // control as the first content.
                SeriesInstance.SE.AppHostingMode = SeriesHostingMode.DB;
                SeriesHelper.GetApplication().ApplicationTitle = "Series 609 Platform Management";

                // Builds the window from the current mandant, user and app configuration. The menu
                // and dimension handlers are added only after this, so none of them runs before
                // _mp and the keys are set.
                BuildApp(e.Args);

                // hook into the eventing pipeline of the current class factory
                SeriesGlobalContext.ME.MenuSelected += new SeriesMenuWorker(OnMenuSelected);
                SeriesGlobalContext.ME.RunDimension += new SeriesDimensionWorker(OnDimensionClicked);
                SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnGlobalButtonClick);
                SeriesGlobalContext.ME.RunRelatedTask += new SeriesTaskWorker(OnRelatedTask);
                SeriesGlobalContext.ME.AppMessage += new SeriesApplicationWorker(OnAppMessage);

                // This check reads SELLARIOContentContext.Server, which LoadServerConfiguration set, so
                // it must run after that call.
                if (!SELLARIOSqlServer.CheckServer2012Version(SELLARIOContentContext.Server))
                {
                    // The version check only warns; startup goes on either way.
                    MessageBox.Show("The current SQL Server Version is not a SQL 2012 Version. "+Environment.NewLine +
                        "The current application will not run correct","Warning", MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                // The welcome form is closed only after the window is up, and the field is cleared
                // so no later code reaches it.
                _form.Close();
                _form = null;

                #region Update Last Login Date
                // Setzen von login dates etc
                try
                {

                    // The executing assembly's version string is sent with the user and mandant
                    // keys as the last login information. Any failure, including a null current
                    // user, is caught and ignored so it does not stop startup.
                    string file = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    SeriesOnlineHelper.WebProxy().SetLastLogInInfo(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, file);

                }
                catch (Exception) { }
                #endregion

            }

        }
        /// <summary>
        /// base.OnExit runs first. Then, if CheckUpdate reports a version difference, the update
        /// checker next to the executable is started. Any exception from the web proxy or from
        /// starting the process is caught, so exit completes.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            try
            {

                if (CheckUpdate())
                {
                    SELLARIOLogging.WriteLog("Checking update was successfull.", "Check Update");

                    // The checker is looked up in the execution folder; if it is missing, a
                    // message box says so and no process starts.
                    string file = SELLARIOFileIO.GetExecutionPath() + "\\Quarevel.SELLARIO.v6.Series.UpdateChecker.exe";
                    if (File.Exists(file))
                        System.Diagnostics.Process.Start(file);
                    else
                        MessageBox.Show("Update Checker not existent.");
                }


            }
            catch (Exception exc)
            {
            }

        }
        #region Dimension and Menu Event Routing

        /// <summary>
        /// The task bar and related lists of the page shown are disposed first, even when the
        /// selection carries no form, because this happens before the form check.
        /// </summary>
        void OnMenuSelected(object sender, SeriesMenuWorkerArgs e)
        {

            TryDisposePreRelatedContext();

            MBSv6Form form = e.DataObject as MBSv6Form;
            // A selection whose data object is not an MBSv6Form is ignored, and the current
            // content context stays alive.
            if (form == null) return;

            // The content context of the form before stays subscribed to the task bar's item
            // requests and, for the same form, would answer them first, so it goes with its page.
            if (_ctx != null) _ctx.Dispose();

            // The extensibility editors of 015 answer to their form titles, not to a form type.
            if (BuildExtensibility(form)) return;

            // The page kind comes from the app host's current form, not from the selected form.
            // Types other than List, Form and Page build nothing.
            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
                switch (MBSv6AppHostServicesInstance.ME.Form.Type)
                {
                    case "List":
                        // e.Command is passed on so that a "Search:" prefix can set the new
                        // context's matchcode.
                        BuildList(form, e.Command);
                        break;
                    case "Form":
                        BuildForm(form, e.Command);
                        break;
                    case "Page":
                        BuildPage(form, e.Command);
                        break;

                }
            }

        }
        /// <summary>
        /// Disposes the task bar of a page layout, and the list containers and task bars of its
        /// related lists. By default it works on the master page's current content. Nothing happens
        /// when that content is not a page layout, and the related part is skipped unless it is a
        /// scroll viewer holding a panel.
        /// </summary>
        void TryDisposePreRelatedContext(SeriesPageLayoutBase pageLayout = null)
        {
            if (pageLayout == null) pageLayout = _mp.Content as SeriesPageLayoutBase;
            if (pageLayout == null) return;

            {
                var taskBar = pageLayout.TaskBar as Quarevel.SELLARIO.Series.Equipment.SeriesTaskBar;
                if (taskBar != null)
                {
                    taskBar.Dispose();
                }
            }

            var scrollViewerHost = pageLayout.Related as SeriesScrollViewer;
            if (scrollViewerHost == null) return;

            var panel = scrollViewerHost.Content as Panel;
            if (panel == null) return;

            foreach (UIElement element in panel.Children)
            {
                // Only children whose type is exactly SeriesExpanderBase are handled; an instance
                // of a subclass fails this test and keeps its list and task bar.
                if (element.GetType() == typeof(SeriesExpanderBase))
                {
                    var expanderBase = element as SeriesExpanderBase;
                    if (expanderBase != null)
                    {
                        var listContainer = expanderBase.Content as SeriesListContainer;
                        if (listContainer != null)
                        {
                            listContainer.Dispose();
                        }
                        
                        var relatedTaskBar = expanderBase.Menu as SeriesRelatedTaskBar;
                        if (relatedTaskBar != null)
                        {
                            relatedTaskBar.Dispose();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A form or list page that leaves the window lets go of its task bar and related lists
        /// also when a dimension page replaces it, which OnMenuSelected does not see; otherwise
        /// its document list answers the New, Delete and Download of the next page's lists first.
        /// </summary>
        void OnFormPageUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesPageLayoutBase pageLayout = sender as SeriesPageLayoutBase;
            // Uses the unloaded layout itself rather than _mp.Content, which by this time may
            // already hold the next page.
            if (pageLayout != null) TryDisposePreRelatedContext(pageLayout);
        }
        /// <summary>
        /// Routes dimension commands by name, and a command already handled is skipped. Favorites,
        /// Trash, SelfService and Support mark the event handled, while the others leave it
        /// unhandled. Each test is a separate if, so a command runs only its own branch.
        /// Marketplace, Organizer and Help are tested only when the command is not Support.
        /// </summary>
        void OnDimensionClicked(object sender, SeriesDimensionWorkerArgs e)
        {
            if (e.Handled) return;

            if (e.Command == "Search")
            {
                if (_mp != null)
                {
                    // Search builds the faceted search only while a master page exists, and unlike
                    // Favorites it does not set Handled.
                    BuildFacettedSearch();
                }
            }
             if (e.Command == "Favorites")
             {
                BuildFavorites();
                 e.Handled = true;
             }
             if (e.Command == "Trash")
             {
                 BuildTrash();
                 e.Handled = true;
             }
            if (e.Command == "SelfService")
            {
                BuildSelfService();
                e.Handled = true;
            }
            if (e.Command == "Profile")
            {
                if (_mp != null)
                {
                    // The overview goes into the content first and the preview into the action
                    // panel after it, so the two are shown side by side.
                    BuildProfileOverview();
                    // The preview, whose Profile button raises "UserProfile", sits beside the overview.
                    _mp.Action = new SeriesProfilePreview();
                }
            }
            if (e.Command == "UserProfile")
            {
                if (_mp != null)
                {
                    BuildUserProfile();
                    
                }
            }
           
            if (e.Command == "HR")
            {
                if (_mp != null)
                {
                    BuildHRSearch();
                }
            }
            if (e.Command == "Options")
            {
                if (_mp != null)
                {
                    // Options shows the shared options control from the equipment instance as
                    // content, leaving the action panel as it is.
                    _mp.Content = SeriesInstanceEquipment.ME.AppOptions;
                }
            }
            if (e.Command == "Business")
            {
                if (_mp != null)
                {
                    BuildHierarchySearch();
                }
            }
            if (e.Command == "Process")
            {
                if (_mp != null)
                {
                    BuildProcessSearch();
                }
            }
            if (e.Command == "ProcessInstance")
            {
                if (_mp != null)
                {
                    BuildProcessInstance();
                }
            }
           
            if (e.Command == "Documents")
            {
                if (_mp != null)
                {
                    SeriesDocumentSearchPreview list = new SeriesDocumentSearchPreview(_principalGUID, _userGUID);

                    // Documents toggles the document preview. If the action panel already holds a
                    // preview, the panel is cleared; if it holds anything else, or nothing, the
                    // new preview is put in.
                    if (_mp.Action != null)
                    {
                        if (_mp.Action.GetType() == typeof(SeriesDocumentSearchPreview))
                        {
                            _mp.Action = null;
                        }
                        else
                        {
                            _mp.Action = list;
                        }
                    }
                    else
                    {
                        _mp.Action = list;
                    }

                }
            }

            if (e.Command == "Support")
            {
                // Support opens the support view in the center and ends routing, so none of the
                // else branch runs.
                SeriesMarketplaceStartSupport ss = new SeriesMarketplaceStartSupport();
                SeriesHelper.SetCenter(ss);
                e.Handled = true;
            }
            else
            {
                if (e.Command == "Marketplace")
                {
                    // The marketplace opens only when the check passes. The online account is
                    // fetched for the current user first, and the search result with an empty
                    // query is shown only when an account came back. Each failure is shown to the
                    // user and logged with its own message.
                    bool show = SeriesOnlineHelper.Check4Marketplace();
                        if (show)
                        {
                            try
                            {
                                SeriesMarketplaceSingle.ME.OnlineAccount = SeriesOnlineHelper.WebProxy().GetOnlineAccount(GlobalSecurityConfiguration.Instance.CurrentUser.GUID);

                                if (SeriesMarketplaceSingle.ME.OnlineAccount != null)
                                {
                                    try
                                    {
                                        SeriesMarketplaceHelper.DisplaySearchResult("");
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show("Global Marketplace is currently not available.");
                                        SELLARIOLogging.WriteError("Error while displaying marketplace search result: " + ex.Message, "Marketplace Search Result");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Online Account is currently not available.");
                                SELLARIOLogging.WriteError("Error while loading online account: " + ex.Message, "Loading online account");
                            }



                        }
                        else
                        {

                        }
                }
                if (e.Command == "Organizer")
                {
                    if (_mp != null)
                    {
                        // The organizer is built from the global mandant and user, not from the
                        // stored keys; _mp only decides whether it runs.
                        SeriesOrganizerHelper.BuildOrganizer(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    }
                }

                if (e.Command == "Help")
                {
                    try
                    {
                        SeriesHelpOverview list = new SeriesHelpOverview();

                        // A new help context is set into the frame before the overview becomes the
                        // content. Any failure is logged and reported in a message box.
                        _ctxHelp = new SeriesHelpContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                        SeriesHelper.SetFrameContext(_ctxHelp, true);
                        SeriesHelper.SetContent(list); 
                    }
                    catch (Exception ex)
                    {

                        SELLARIOLogging.WriteError("Error while starting Help: " + ex.Message, "Dimension Help");
                        MessageBox.Show("Error while starting Help");
                    }
                }
            }
        }

        /// <summary>
        /// Handles the global search, document search and reset-password buttons; this handler
        /// never marks the event handled.
        /// </summary>
        void OnGlobalButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Command == "RunGlobalSearch")
            {
                BuildFacettedSearch();
            }
            if (e.Command == "RunGlobalDocumentSearch")
            {
                BuildDocumentSearch();
            }

            if (e.Command == "DisplayResetPassword")
            {
                SeriesResetPassword sp = new SeriesResetPassword();
                // The reset-password view goes into the action panel and leaves the current page
                // in place.
                _mp.Action = sp;
            }
        }

        /// <summary>
        /// Shows the messages that the parts raise for the user (the marketplace's age check and
        /// credit check, the profile's errors).
        /// </summary>
        void OnAppMessage(object sender, SeriesApplicationWorkerArgs e)
        {
            MessageBox.Show(e.Command);
        }

        /// <summary>
        /// The assign button of a related list's task bar opens the assign view for the list's
        /// form in the center.
        /// </summary>
        void OnRelatedTask(object sender, SeriesTaskWorkerArgs e)
        {
            // Only commands starting with AssignRelated_ are taken. The rest of the command is not
            // read, because the form comes from e.GUID.
            if (e.Handled) return;

            if (e.Command.StartsWith("AssignRelated_"))
            {
                SeriesHelper.SetCenter(new SeriesContentAssignRelatedItem(e.GUID));
                e.Handled = true;
            }
        }

        #region MasterPage apply stuff

        void OnMasterPageApplyTemplated(object sender, LayoutEventArgs e)
        {
        }

        void OnMasterPageLoaded(object sender, RoutedEventArgs e)
        {
           
        }

        #endregion

        #region PageLayout apply stuff

        void OnPageLayoutApplyTemplate(object sender, LayoutEventArgs e)
        {
            // The template is applied before the page layout is loaded, so the custom events of
            // the form's loading run here.
            SeriesLayoutHelper.InitializePageLayoutExtensibleEventsByPageLayoutLoading(_pl);
        }

        /// <summary>
        /// Hooked to Loaded by BuildForm and BuildPage. The extensible controls of the page layout
        /// and the master page are queued at SystemIdle priority, so they run after pending
        /// dispatcher work. The Loaded extensible events run at once, before both.
        /// </summary>
        void OnPageLayoutLoaded(object sender, RoutedEventArgs e)
        {
            DispatcherOperation op1 = Application.Current.MainWindow.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new Action(() => SeriesLayoutHelper.InitializePageLayoutExtensibleControlsByPageLayout(_pl)));
            DispatcherOperation op2 = Application.Current.MainWindow.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new Action(() => SeriesLayoutHelper.InitializeMasterPageExtensibleControlsByPageLayout(_mp)));

            SeriesLayoutHelper.InitializePageLayoutExtensibleEventsByPageLayoutLoaded(_pl);
        }
        #endregion

        #endregion

        #region App Building
        /// <summary>
        /// Builds a generic page layout for a form. Package settings are used only when exactly one
        /// package matches; zero or several matches fall back to the Standard layout and the
        /// ListView list.
        /// </summary>
        private void BuildForm(MBSv6Form form,string cmd)
        {
            // A fresh content context for this page; the previous one was disposed in
            // OnMenuSelected.
            _ctx = new MBSv6ContentContext(_principalGUID, _userGUID);
            // Packages are looked up by mandant, by the hierarchical app configuration keys from
            // BuildApp, and by the app host's current module and form.
            var pakageCollection = MBSv6AppPackage.GetItemByForm(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, _hierarchicalAppConfigGUIDS,
                MBSv6AppHostServicesInstance.ME.Modul.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);

            // Neue Logik mit Package ( falls ex.)
            if (pakageCollection.Count == 1) 
            {
                // get pagelayout type from package
                var package = pakageCollection.FirstOrDefault();
                // With exactly one package, its page layout type is used. LoadCustomPageLayout may
                // then replace the template of this new layout, so it must follow this assignment.
                _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesHelper.GetPageLayoutType(package.PageLayoutValue), _ctx, SeriesPageType.Generic);
                // custom pagelayout von package laden
                LoadCustomPageLayout(package);
            }
            else
            {
                _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, _ctx, SeriesPageType.Generic);
            }

            // Pagelayout event anschließen da apply auch mit neuem Pagelayout ex.
            _pl.Loaded += new RoutedEventHandler(OnPageLayoutLoaded);
            // The handlers are added to the new layout each time one is built. The unload handler
            // releases this page's task bar and related lists when another page takes its place.
            _pl.OnAppliedPageLayoutTemplate += new LayoutEventHandler(OnPageLayoutApplyTemplate);
            _pl.Unloaded += new RoutedEventHandler(OnFormPageUnloaded);


            _pl.Margin = new Thickness(65, 25, 25, 15);
            _pl.Header = MBSv6AppHostServicesInstance.ME.Form.Title;

            pl_menu_commands = new List<KeyValuePair<string, ICommand>>();
            // The parent filters feed the header. The boolean flags switch header parts on and
            // off, and the command list passed in is kept in pl_menu_commands.
            _relatedParentFilter = MBSv6Form.GetAllFilter(form, _hierarchicalAppConfigGUIDS).ToList();
            SeriesLayoutHelper.SeriesBuild_PL_Header(_pl, pl_menu_commands, null,
            _relatedParentFilter, true, true, true, true, true, false);
            MBSv6Column.GetAllItemsByForm(form, _hierarchicalAppConfigGUIDS);
            // template is built dynamically based in columns
            string df = BuildDataTemplate(MBSv6AppHostServicesInstance.ME.GlobalColumnsObjectCollectionByTable);
            if (!string.IsNullOrEmpty(form.DataTemplate))
            {
                _dt = SeriesHelper.GetDataTemplateByString(form.DataTemplate);
            }
            else
            {
                _dt = SeriesHelper.GetDataTemplateByString(MBSv6DynamicContent.GetListTemplate());
            }

            // The list gets the template parsed from the column-built XAML in df.
            _dt = SeriesHelper.GetDataTemplateByString(df);
            // The list type follows the same rule as the layout: the package's type with exactly
            // one package, ListView otherwise. Items and SelectedItem are the context's binding
            // paths.
            if (pakageCollection.Count == 1)
            {
                var package = pakageCollection.FirstOrDefault();

                SeriesLayoutHelper.SeriesBuild_PL_List(_pl, form, SeriesHelper.GetListType(package.ListTypeValue),
                    _dt, "Items", "SelectedItem", false, false);
            }
            else
            {
                SeriesLayoutHelper.SeriesBuild_PL_List(_pl, form, SeriesListType.ListView,
                    _dt, "Items", "SelectedItem", false, false);
            }

            // Edit fields come from the global column collection rather than from a type, so the
            // type argument is null.
            SeriesLayoutHelper.SeriesBuild_PL_Edit(_pl, null, MBSv6AppHostServicesInstance.ME.GlobalColumnsObjectCollectionByTable, false);

             _relatedForms = MBSv6Form.GetAllRelatedForms(form, _hierarchicalAppConfigGUIDS).ToList();
             // The hierarchical keys are passed by ref, so the related builder can change the
             // field for later calls.
             SeriesLayoutHelper.SeriesBuild_PL_Related(_pl, _relatedForms, ref _hierarchicalAppConfigGUIDS, null, true, "Wrapping", "Related", true, true);

           

            // Replace removes every occurrence of the prefix, so the command "Search:abc" gives
            // the matchcode "abc".
            if (cmd.StartsWith("Search:"))
            {
                var matchcode = cmd.Replace("Search:", string.Empty);
                _ctx.Matchcode = matchcode;
            }

            try
            {
                // Setting the content can throw while the layout is attached. The error is shown,
                // and the method still goes on to clear the action panel.
                _mp.Content = _pl;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler beim laden des Page Layout.");
            }

            if (_mp.Action != null)
                _mp.Action = null;
        }
        /// <summary>
        /// Opens the editor of a form titled like a 015 extensibility context: its list and the
        /// type-based edit fields of the matching interface. Other titles return false.
        /// </summary>
        private bool BuildExtensibility(MBSv6Form form)
        {
            // The defaults serve Custom Methods: its edit type, the custom-event list template and
            // the extensible binding paths. The branches below replace them for the other titles.
            SeriesBaseContext ctx = null;
            Type editType = typeof(IMBSExtensibleMethod);
            string listTemplate = SELLARIOExtensibleObject.GetListTemplateCustomEvent();
            string itemsSource = "ExtensibleItems", selectedItem = "SelectedExtensible";

            if (form.Title == "Master Page" || form.Title == "Page Layout")
            {
                // This context detaches itself once another form is active, so it is made anew;
                // the one of the same form before would answer its item requests first.
                if (_ctxExtensibility.TryGetValue(form.Title, out ctx)) ctx.Dispose();
                ctx = new SELLARIOCustomTemplateContext(_principalGUID, _userGUID, form.Title);
                // The new context overwrites the dictionary entry, so the next visit to the same
                // title disposes this one.
                _ctxExtensibility[form.Title] = ctx;
                editType = typeof(ISeriesCustomTemplate);
                listTemplate = SeriesCustomTemplate.GetListTemplate();
                itemsSource = "TemplateItems";
                selectedItem = "SelectedTemplate";
            }
            else if (!_ctxExtensibility.TryGetValue(form.Title ?? string.Empty, out ctx))
            {
                switch (form.Title)
                {
                    case "Custom Controls":
                        ctx = new SELLARIOCustomControlsContext(_principalGUID, _userGUID);
                        break;
                    case "Custom Events":
                        ctx = new SELLARIOCustomEventsContext(_principalGUID, _userGUID);
                        break;
                    case "Custom Methods":
                        ctx = new SELLARIOCustomMethodsContext(_principalGUID, _userGUID);
                        break;
                    case "Custom Apps":
                        ctx = new SELLARIOCustomAppsContext(_principalGUID, _userGUID);
                        break;
                    case "Custom Self Service":
                        ctx = new SELLARIOCustomSelfServiceContext(_principalGUID, _userGUID);
                        break;
                    default:
                        return false;
                }
                // Add runs only for a title that is not cached yet, so it never meets a duplicate
                // key.
                _ctxExtensibility.Add(form.Title, ctx);
            }

            // Custom Controls also needs its own list template; Custom Events and Custom Self
            // Service change only the edit type.
            if (form.Title == "Custom Controls")
            {
                editType = typeof(IMBSExtensibleControl);
                listTemplate = SELLARIOExtensibleObject.GetListTemplateCustomControl();
            }
            if (form.Title == "Custom Events") editType = typeof(IMBSExtensibleEvent);
            if (form.Title == "Custom Self Service") editType = typeof(IMBSExtensibleSelfService);

            // Extensibility editors always use the Standard layout as an Overview page, with edit
            // fields built for editType.
            _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, ctx, SeriesPageType.Overview);
            _pl.Margin = new Thickness(65, 25, 25, 15);
            _pl.Header = form.Title;
            SeriesLayoutHelper.SeriesBuild_PL_Header(_pl, null, null, null, false, true, true, true, false, false);
            SeriesLayoutHelper.SeriesBuild_PL_List(_pl, form, SeriesListType.ListView, SeriesHelper.GetDataTemplateByString(listTemplate), itemsSource, selectedItem, true, false);
            SeriesLayoutHelper.SeriesBuild_PL_Edit(_pl, editType, null, true);

            // The action panel is cleared and the editor shown. Returning true tells
            // OnMenuSelected not to build the form by its type.
            _mp.Action = null;
            _mp.Content = _pl;
            return true;
        }

        /// <summary>
        /// Builds the same generic layout as BuildForm, with package rules, columns, template,
        /// list, edit and related parts. Only the unload handler is attached, so the extensible
        /// load and template events are not hooked for lists.
        /// </summary>
        private void BuildList(MBSv6Form form, string cmd)
        {
            _ctx = new MBSv6ContentContext(_principalGUID, _userGUID);
            var pakageCollection = MBSv6AppPackage.GetItemByForm(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, _hierarchicalAppConfigGUIDS,
                MBSv6AppHostServicesInstance.ME.Modul.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);

            // Neue Logik mit Package ( falls ex.)
            if (pakageCollection.Count == 1)
            {
                // get pagelayout type from package
                var package = pakageCollection.FirstOrDefault();
                _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesHelper.GetPageLayoutType(package.PageLayoutValue), _ctx, SeriesPageType.Generic);
                // custom pagelayout von package laden
                LoadCustomPageLayout(package);
            }
            else
            {
                _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, _ctx, SeriesPageType.Generic);
            }

            _pl.Unloaded += new RoutedEventHandler(OnFormPageUnloaded);
            _pl.Margin = new Thickness(65, 25, 25, 15);
            _pl.Header = MBSv6AppHostServicesInstance.ME.Form.Title;

            pl_menu_commands = new List<KeyValuePair<string, ICommand>>();
            _relatedParentFilter = MBSv6Form.GetAllFilter(form, _hierarchicalAppConfigGUIDS).ToList();
            SeriesLayoutHelper.SeriesBuild_PL_Header(_pl, pl_menu_commands, null,
            _relatedParentFilter, true, true, true, true, true, false);
            MBSv6Column.GetAllItemsByForm(form, _hierarchicalAppConfigGUIDS);
            // template is built dynamically based in columns
            string df = BuildDataTemplate(MBSv6AppHostServicesInstance.ME.GlobalColumnsObjectCollectionByTable);
            if (!string.IsNullOrEmpty(form.DataTemplate))
            {
                _dt = SeriesHelper.GetDataTemplateByString(form.DataTemplate);
            }
            else
            {
                _dt = SeriesHelper.GetDataTemplateByString(MBSv6DynamicContent.GetListTemplate());
            }

            _dt = SeriesHelper.GetDataTemplateByString(df);
            if (pakageCollection.Count == 1)
            {
                var package = pakageCollection.FirstOrDefault();

                SeriesLayoutHelper.SeriesBuild_PL_List(_pl, form, SeriesHelper.GetListType(package.ListTypeValue),
                    _dt, "Items", "SelectedItem", false, false);
            }
            else
            {
                SeriesLayoutHelper.SeriesBuild_PL_List(_pl, form, SeriesListType.ListView,
                    _dt, "Items", "SelectedItem", false, false);
            }

            SeriesLayoutHelper.SeriesBuild_PL_Edit(_pl, null, MBSv6AppHostServicesInstance.ME.GlobalColumnsObjectCollectionByTable, false);

            _relatedForms = MBSv6Form.GetAllRelatedForms(form, _hierarchicalAppConfigGUIDS).ToList();
            SeriesLayoutHelper.SeriesBuild_PL_Related(_pl, _relatedForms, ref _hierarchicalAppConfigGUIDS, null, true, "Wrapping", "Related", true, true);

            // A "Search:" command sets the matchcode of the new context, as in BuildForm.
            if (cmd.StartsWith("Search:"))
            {
                var matchcode = cmd.Replace("Search:", string.Empty);
                _ctx.Matchcode = matchcode;
            }

            try
            {
                _mp.Content = _pl;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler beim laden des Page Layout.");
            }

            if (_mp.Action != null)
                _mp.Action = null;
        }
        /// <summary>
        /// Builds a page without list, edit or related parts. With exactly one package, the layout
        /// type comes from the form's own PageLayoutValue while the custom template still comes
        /// from the package. The load and template handlers are attached, but no unload handler.
        /// </summary>
        private void BuildPage(MBSv6Form form, string cmd)
        {
            _ctx = new MBSv6ContentContext(_principalGUID, _userGUID);
            var pakageCollection = MBSv6AppPackage.GetItemByForm(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, _hierarchicalAppConfigGUIDS,
                MBSv6AppHostServicesInstance.ME.Modul.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);

            // Neue Logik mit Package ( falls ex.)
            if (pakageCollection.Count == 1)
            {
                var package = pakageCollection.FirstOrDefault();
                _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesHelper.GetPageLayoutType(form.PageLayoutValue), _ctx, SeriesPageType.Generic);

                LoadCustomPageLayout(package);
            }
            else
            {
                _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, _ctx, SeriesPageType.Generic);
            }

            // Pagelayout event anschließen da apply auch mit neuem Pagelayout ex.
            _pl.Loaded += new RoutedEventHandler(OnPageLayoutLoaded);
            _pl.OnAppliedPageLayoutTemplate += new LayoutEventHandler(OnPageLayoutApplyTemplate);

            _pl.Margin = new Thickness(65, 25, 25, 15);
            _pl.Header = MBSv6AppHostServicesInstance.ME.Form.Title;

            try
            {
                _mp.Content = _pl;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler beim laden des Page Layout.");
            }

            if (_mp.Action != null)
                _mp.Action = null;

        }

        /// <summary>
        /// Replaces _pl's template with a control template stored for the package's custom page
        /// layout. Every step must succeed: a non-null, non-empty key on the package, a stored
        /// template with non-empty XAML and key, XAML that parses to a ResourceDictionary, and an
        /// entry under that key that is a ControlTemplate. Otherwise _pl keeps its built template,
        /// and load or parse errors are shown in a message box.
        /// </summary>
        private void LoadCustomPageLayout(MBSv6AppPackage package)
        {
            if (package != null)
            {
                if (package.CustomPageLayoutGUID != null && package.CustomPageLayoutGUID != Guid.Empty)
                    try
                    {
                        var customTemplate = SeriesCustomTemplate.GetItem(package.CustomPageLayoutGUID.Value, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
                        if (customTemplate != null)
                        {
                            if (!string.IsNullOrEmpty(customTemplate.Template))
                            {
                                if (!string.IsNullOrEmpty(customTemplate.Key))
                                {
                                    try
                                    {
                                        var key = customTemplate.Key;
                                        // The whole XAML is parsed from one string; its root must
                                        // be a ResourceDictionary, or the cast gives null and
                                        // nothing changes.
                                        var resource = XamlReader.Parse(customTemplate.Template) as ResourceDictionary;
                                        if (resource != null)
                                        {
                                            ControlTemplate template = resource[key] as ControlTemplate;
                                            if (template != null)
                                                _pl.Template = template;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "Fehler beim laden der MasterPage.");
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Fehler beim laden der MasterPage.");
                    }
            }
        }
        /// <summary>
        /// Builds the main window once the mandant, user and app configuration are known. If any of
        /// them is null it returns at once, and no window is shown. The hierarchical app
        /// configuration keys are filled and the binaries are loaded before any builder reads them.
        /// </summary>
        private void BuildApp(string[] args)
        {
            // falls init kein mandant, kein user, noch nichts aus der db gelesen
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null
            || GlobalSecurityConfiguration.Instance.CurrentUser == null
            || MBSv6AppHostServicesInstance.ME.AppConfig == null) return;

            _principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            _userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            _appConfigGUID = MBSv6AppHostServicesInstance.ME.AppConfig.GUID;

            // build polymorph app configs 
            MBSv6AppHostServicesInstance.ME.GetPolymorphyAppConfigs(_appConfigGUID, _principalGUID, ref _hierarchicalAppConfigGUIDS);

            // load binaries
            SELLARIOExtensibleInstance.ME.LoadBinaries(_principalGUID);

            // In DB and File hosting, the routing control becomes the first content of the window.
            if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.DB || SeriesInstance.SE.AppHostingMode == SeriesHostingMode.File)
            {
                ctl = SeriesInstanceEquipment.ME.Routing;
            }

            // Masterpage event anschließen
            _mp.Loaded += new RoutedEventHandler(OnMasterPageLoaded);
            _mp.OnAppliedMasterPageTemplate += new LayoutEventHandler(OnMasterPageApplyTemplated);

            // Secondary and every other mode except Single build the master page with the same
            // visibilities and show it with the routing control. Single shows the routing control
            // in _frame, titled by the app configuration.
            switch (Mode)
            {
                case SeriesApplicationWindowMode.Secondary:

                    // Build MasterPage
                    _mp = SeriesLayoutHelper.SeriesBuildMP(MasterPageType, 
                        Visibility.Visible, Visibility.Visible, Visibility.Visible,
                        Visibility.Visible, Visibility.Visible,Visibility.Collapsed, Visibility.Collapsed);

                    // set standard control based on mode
                    SeriesLayoutHelper.SeriesStandardControl(_mp);

                    _mp.Content = ctl;

                    
                    _mp.Show();
                    break;
                case SeriesApplicationWindowMode.Single:
                    _frame.Content = ctl;
                    _frame.Title = MBSv6AppHostServicesInstance.ME.AppConfig.Title;
                    _frame.Show();
                    break;
                default:

                    // Build MasterPage
                    _mp = SeriesLayoutHelper.SeriesBuildMP(MasterPageType,
                        Visibility.Visible, Visibility.Visible, Visibility.Visible,
                        Visibility.Visible, Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed);

                    // set standard control based on mode
                    SeriesLayoutHelper.SeriesStandardControl(_mp);
                    _mp.Content = ctl;

                    
                    _mp.Show();
                    break;
            }

        }
       
        #endregion
        #region Server Helper
        /// <summary>
        /// load server configuration
        /// </summary>
        private void LoadServerConfiguration()
        {
            // Without a start-up configuration, none of the values below is set.
            SeriesStartUpConfig ssc = SeriesStartUpConfig.Load();
            if (ssc != null)
            {
                try
                {
                    // User name and password are set in separate try blocks, so a failure of one
                    // does not stop the other or the server settings.
                    GlobalSecurityConfiguration.SetUserName(ssc.UserName);
                }
                catch (Exception) { }

                try
                {
                    GlobalSecurityConfiguration.SetPassword(ssc.Password);
                }
                catch (Exception) { }

                // Each data context gets its own server and database from the start-up
                // configuration. These static values must be set before BuildApp creates contexts
                // and before the version check in OnStartup, and the call order in OnStartup
                // ensures this.
                SELLARIOSecurityContext.Server = ssc.SecurityServer;
                SELLARIOSecurityContext.Database = ssc.SecurityDB;

                SELLARIOFarmContext.Server = ssc.FarmServer;
                SELLARIOFarmContext.Database = ssc.FarmDB;

                SELLARIOStorageContext.Server = ssc.StorageServer;
                SELLARIOStorageContext.Database = ssc.StorageDB;

                SELLARIOExtensibleDataContext.Server = ssc.ExtensibleServer;
                SELLARIOExtensibleDataContext.Database = ssc.ExtensibleDB;

                SELLARIOOrganizerContext.Server = ssc.OrganizerServer;
                SELLARIOOrganizerContext.Database = ssc.OrganizerDB;

                SELLARIOSearchContext.Server = ssc.SearchServer;
                SELLARIOSearchContext.Database = ssc.SearchDB;

                SELLARIOContentContext.Server = ssc.ContentServer;
                SELLARIOContentContext.Database = ssc.ContentDB;

                SELLARIOGlobalizationContext.Server = ssc.GlobalizationServer;
                SELLARIOGlobalizationContext.Database = ssc.GlobalizationDB;

                MBSv6BusinessContext.Server = ssc.BusinessServer;
                MBSv6BusinessContext.Database = ssc.BusinessDB;

                // The workflow context and the process context both use the process server and
                // database.
                SELLARIOWorkflowContext.Server = ssc.ProcessServer;
                SELLARIOWorkflowContext.Database = ssc.ProcessDB;

                MBSv6ProcessContext.Server = ssc.ProcessServer;
                MBSv6ProcessContext.Database = ssc.ProcessDB;
            }

        }
        #endregion

        /// <summary>
        /// Builds the XAML of the item template as a string: a bordered grid with the item's Title
        /// in bold, its Description below it, and a wrap panel with one label and value pair for
        /// each column whose IsItemTemplateVisible is set. With no such columns the wrap panel
        /// stays empty. The string is parsed afterwards by SeriesHelper.GetDataTemplateByString.
        /// </summary>
        private string BuildDataTemplate(List<MBSv6Column> columns)
        {
            string result = string.Empty;
            result = @"<DataTemplate >" +
            @"<Border Padding='3'>" +
                @"<Grid>" +
                    @"<Grid.RowDefinitions>" +
                        @"<RowDefinition Height='Auto'/>" +
                        @"<RowDefinition Height='Auto'/>" +
                        @"<RowDefinition Height='Auto'/>" +
                    @"</Grid.RowDefinitions>" +
                    @"<Grid.ColumnDefinitions>" +
                        @"<ColumnDefinition Width='*'/>" +
                    @"</Grid.ColumnDefinitions>" +
                    @"<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                    @"<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis'  />" +
                    @"<WrapPanel Grid.Column='0' Grid.Row='2'>";


            // Columns appear in the order the list holds them; a hidden column adds nothing.
            foreach (var column in columns.Where(item => item.IsItemTemplateVisible))
            {
                result = result + "<Grid Margin='-2,2,2,2'>";
                result = result + "<Grid.ColumnDefinitions>";
                result = result + "<ColumnDefinition Width='*'/>";
                result = result + "<ColumnDefinition Width='*'/>";
                result = result + "</Grid.ColumnDefinitions>";
                // The title is escaped so that characters such as &, < or ' cannot break the XAML
                // attribute; a column titled "A&B" becomes the label "A&amp;B: ".
                result = result + "<TextBlock Grid.Column='0' Grid.Row='0' Text='" + System.Security.SecurityElement.Escape(column.Title) + ": ' FontSize='12' FontWeight='Bold' Margin='5,0,3,0' TextTrimming='CharacterEllipsis' HorizontalAlignment='Left' VerticalAlignment='Center' />";
                // Values bind by column order: a column with ColumnUpdateOrder 3 binds to Prop3 of
                // the item.
                result = result + "<TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding Prop" + column.ColumnUpdateOrder + "}' Margin='3,0,5,0' TextTrimming='CharacterEllipsis' HorizontalAlignment='Left' VerticalAlignment='Center' />";
                result = result + "</Grid>";
                
            }

            result = result + "</WrapPanel>";
            
            result = result +
                    @"</Grid>" +
                @"</Border>" +
            @"</DataTemplate>";

            return result;
        }
        /// <summary>
        /// Returns true when the online firmware version differs from the running assembly's
        /// version. The versions are compared as strings, so any difference in the text counts. A
        /// null result from either lookup leaves that version empty, and when both are empty it
        /// returns false. An exception from either lookup reaches OnExit, which catches it.
        /// </summary>
        private bool CheckUpdate()
        {
            SELLARIOLogging.WriteLog("Check for online firmware update.", "Firmware Update Check");

            string myversion = string.Empty;
            string onlineversion = string.Empty;

            SELLARIOFirmWareUpdate lfw = SELLARIOFirmWareUpdate.GetLastFirmwareUpdate();
            if (lfw != null) myversion = lfw.Version;

            MBSv6OnlineFirmware fu = SeriesOnlineHelper.WebProxy().GetLastFirmwareUpdate();
            if (fu != null) onlineversion = fu.Version;
           
            if (myversion == string.Empty && onlineversion == string.Empty) return false;
            else
            {
                string appversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                if (onlineversion != appversion)
                {
                    SELLARIOLogging.WriteLog("Current Version is not the online Version. Update will start.", "Firmware Update Starts");
                    return true;
                }
                else return false;
            }
        }

        private void GenerateTestData()
        {
        }

        #region Menu Event

        /// <summary>
        /// The base class handles the control first. The control is then disposed if it is a
        /// SeriesControlBase, and a failing Dispose is ignored.
        /// </summary>
        public override void TryDisposeControl(System.Windows.Controls.Control ctl)
        {
            base.TryDisposeControl(ctl);

            try
            {
                SeriesControlBase scb = ctl as SeriesControlBase;
                if (scb != null)
                {
                    scb.Dispose();
                }
            }
            catch (Exception)
            {
                
            }
        }
        #region hcm

        /// <summary>
        /// Builds the business hierarchy edit page: a tree list, edit fields for
        /// IMBSv6BusinessHierarchy, and related Processes and Employees lists.
        /// </summary>
        public void BuildBusiness()
        {
            MBSv6Form current = MBSv6AppHostServicesInstance.ME.Form;

            // The unit chosen on the page shown (the frame's context) stays chosen on this page.
            var frame = _mp.GetFrame();
            // The selected unit is read from the frame's current context before the new context
            // replaces it. If the shown context is of another kind, nothing stays selected.
            SeriesBusinessHierarchyContext shown = frame.GetContext() as SeriesBusinessHierarchyContext;
            MBSv6BusinessHierarchy selected = shown != null ? shown.SelectedBusinessHierarchy : null;

            _ctxHierarchy = new SeriesBusinessHierarchyContext(_principalGUID, _userGUID, _appConfigGUID);
            frame.SetContext(_ctxHierarchy, true);

            _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, _ctxHierarchy, SeriesPageType.Edit);

            // Each pair maps a header button label to the event name it raises.
            pl_menu_events = new List<KeyValuePair<string, string>>();
            pl_menu_events.Clear();
            pl_menu_events.Add(new KeyValuePair<string, string>("new", "NewBusiness"));
            pl_menu_events.Add(new KeyValuePair<string, string>("save", "UpdateBusiness"));
            pl_menu_events.Add(new KeyValuePair<string, string>("delete", "DeleteBusiness"));
            pl_menu_events.Add(new KeyValuePair<string, string>("business image", "UploadBusinessImage"));
            pl_menu_events.Add(new KeyValuePair<string, string>("title image", "UploadTitleImage"));


            SeriesLayoutHelper.SeriesBuild_PL_Header(_pl, null, pl_menu_events, null, false, false, false, false, false, false);

            SeriesListContainer host = SeriesBuilderList.BuildListHost(SeriesListType.HiearchyTreeList,
            "BusinessHierarchyItems", "SelectedBusinessHierarchy", "Business Hierarchy", true, false);

            // The tree shows the hierarchy through its own hierarchical template rather than a
            // column-built one.
            host.ListDataTemplate = MBSv6BusinessHierarchy.GetHierarchicalDataTemplate();

            SeriesLayoutHelper.SeriesBuild_PL_Edit(_pl, typeof(IMBSv6BusinessHierarchy), null, true);

            var relatedLists = new List<MBSv6RelatedList>();
            relatedLists.Add(new MBSv6RelatedList() { Title = "Processes", ItemsSource = "RelatedProcessItems", SelectedItem = "SelectedProcess", ItemType = "process", AddType = null, IsNewVisible = false, IsDeleteVisible = false });
            // Only the Employees list can add and delete, adding through the IMBSv6AddUser type.
            relatedLists.Add(new MBSv6RelatedList() { Title = "Employees", ItemsSource = "RelatedEmployeeItems", SelectedItem = "SelectedEmployee", ItemType = "employee", AddType = typeof(IMBSv6AddUser), IsNewVisible = true, IsDeleteVisible = true });

            SeriesLayoutHelper.SeriesBuild_PL_Business(_pl, host, null,null, null, relatedLists);
            // The selection is set only after the items are loaded, so the loaded tree keeps the
            // earlier choice.
            _ctxHierarchy.LoadBusinessHierarchys();
            _ctxHierarchy.SelectedBusinessHierarchy = selected;

            _mp.Action = null;
            _mp.Content = null;
            _mp.Content = _pl;
        }



        /// <summary>
        /// Shows the business hierarchy search in a bare search page. Without a frame it returns
        /// before anything is shown, by which time _ctxHierarchy and _pl have already been
        /// replaced.
        /// </summary>
        public void BuildHierarchySearch()
        {
            _ctxHierarchy = new SeriesBusinessHierarchyContext(_principalGUID, _userGUID, _appConfigGUID);

            _pl = new SeriesPageLayoutBase();
            _pl.PageType = SeriesPageType.Search;

            var frame = _mp.GetFrame();
            if (frame == null) return;
            frame.SetContext(_ctxHierarchy, true);

            SeriesBusinessHierarchySearch list = new SeriesBusinessHierarchySearch();
            _pl.List = list;
            _mp.Action = null;
            _mp.Content = null;
            _mp.Content = _pl;
        }
        /// <summary>
        /// Makes the given hierarchy the selection of a fresh context and sets it into the frame.
        /// It builds no page, and input of another type does nothing.
        /// </summary>
        public void BuildHierarchyDetail(object hierarchy)
        {
            MBSv6BusinessHierarchy _hiearchy = hierarchy as MBSv6BusinessHierarchy;
            if (_hiearchy != null)
            {
                _ctxHierarchy = new SeriesBusinessHierarchyContext(_principalGUID, _userGUID, _appConfigGUID);
                _ctxHierarchy.SelectedBusinessHierarchy = _hiearchy;

                var frame = _mp.GetFrame();
                if (frame == null) return;
                frame.SetContext(_ctxHierarchy, true);
            }
        }

        #endregion
        #region process

        /// <summary>
        /// Builds the process edit page: a process tree, related Roles and Steps lists, and edit
        /// fields for IMBSv6BusinessProcess. The context is set into the frame before the layout is
        /// built on it.
        /// </summary>
        public void BuildProcess()
        {
            _ctxProcess = new SeriesProcessContext(_principalGUID, _userGUID, _appConfigGUID);
            _mp.GetFrame().SetContext(_ctxProcess, true);

            _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, _ctxProcess, SeriesPageType.Process);

            pl_menu_events = new List<KeyValuePair<string, string>>();
            pl_menu_events.Clear();
            // The events are kept as a list of pairs, so the label "save" appears three times,
            // once each for process, role and step.
            pl_menu_events.Add(new KeyValuePair<string, string>("new", "NewProcess"));
            pl_menu_events.Add(new KeyValuePair<string, string>("save", "UpdateProcess"));
            pl_menu_events.Add(new KeyValuePair<string, string>("delete", "DeleteProcess"));
            pl_menu_events.Add(new KeyValuePair<string, string>("new Role", "NewRole"));
            pl_menu_events.Add(new KeyValuePair<string, string>("save", "SaveRole"));
            pl_menu_events.Add(new KeyValuePair<string, string>("new Step", "NewStep"));
            pl_menu_events.Add(new KeyValuePair<string, string>("save", "SaveStep"));

            SeriesLayoutHelper.SeriesBuild_PL_Header(_pl, null, pl_menu_events, null, false, false, false, false, false, false);

            SeriesListContainer host = SeriesBuilderList.BuildListHost(SeriesListType.HiearchyTreeList,
            "ProcessItems", "SelectedProcess", "Processes", true, false);

            host.ListDataTemplate = MBSv6BusinessProcess.GetHierarchicalDataTemplate();

            var relatedLists = new List<MBSv6RelatedList>();
            relatedLists.Add(new MBSv6RelatedList() { Title = "Roles", ItemsSource = "RoleItems", SelectedItem = "SelectedRole", ItemType = "picture", AddType = null, IsNewVisible = false, IsDeleteVisible = false });
            relatedLists.Add(new MBSv6RelatedList() { Title = "Steps", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "picture", AddType = null, IsNewVisible = false, IsDeleteVisible = false });

            SeriesLayoutHelper.SeriesBuild_PL_Process(_pl, host, null, null, null, relatedLists);


            SeriesLayoutHelper.SeriesBuild_PL_Edit(_pl, typeof(IMBSv6BusinessProcess), null, true);

            _mp.Action = null;
            _mp.Content = null;
            _mp.Content = _pl;
        }


        /// <summary>
        /// Shows the current process instance view through the application's master page and frame.
        /// The keys come from the global configuration rather than the stored fields. With no
        /// master page or frame, nothing happens.
        /// </summary>
        public void BuildProcessInstance()
        {
            SeriesApplication mpApp = SeriesHelper.GetApplication();
            ISeriesMasterPage current = mpApp.GetMasterPage() as ISeriesMasterPage;
            if (current != null)
            {
                ISeriesFrame frame = current.GetFrame();
                if (frame != null)
                {
                    SeriesProcessContext context = new SeriesProcessContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, MBSv6AppHostServicesInstance.ME.AppConfig.GUID);
                    frame.SetContext(context, true);
                    context.BuildCurrentProcessInstanceView();
                }


            }
        }
        /// <summary>
        /// Same steps as BuildHierarchySearch, with a process context and the process search list.
        /// </summary>
        public void BuildProcessSearch()
        {
            _ctxProcess = new SeriesProcessContext(_principalGUID, _userGUID, _appConfigGUID);

            _pl = new SeriesPageLayoutBase();
            _pl.PageType = SeriesPageType.Search;

            var frame = _mp.GetFrame();
            if (frame == null) return;
            frame.SetContext(_ctxProcess, true);

            SeriesBusinessProcessSearch list = new SeriesBusinessProcessSearch();
            _pl.List = list;
            _mp.Action = null;
            _mp.Content = null;
            _mp.Content = _pl;
        }
        /// <summary>
        /// Sets a fresh context that selects the given process into the frame, then calls the
        /// static DisplayProcessOverview to show it; input of another type does nothing.
        /// </summary>
        public void BuildProcessDetail(object process)
        {
            MBSv6BusinessProcess _process = process as MBSv6BusinessProcess;
            if (_process != null)
            {
                _ctxProcess = new SeriesProcessContext(_principalGUID, _userGUID, _appConfigGUID);
                _ctxProcess.SelectedProcess = _process;

                var frame = _mp.GetFrame();
                if (frame == null) return;
                frame.SetContext(_ctxProcess, true);
                SeriesProcessContext.DisplayProcessOverview();
            }
        }

        #endregion
        #region hr

        /// <summary>
        /// Same steps as BuildHierarchySearch, with a profile context and the HR search list.
        /// </summary>
        public void BuildHRSearch()
        {
            _ctxProfile = new SeriesProfileContext(_principalGUID, _userGUID);

            _pl = new SeriesPageLayoutBase();
            _pl.PageType = SeriesPageType.Search;

            var frame = _mp.GetFrame();
            if (frame == null) return;
            frame.SetContext(_ctxProfile, true);

            SeriesHRSearch list = new SeriesHRSearch();
            _pl.List = list;
            _mp.Action = null;
            _mp.Content = null;
            _mp.Content = _pl;
        }
        /// <summary>
        /// Sets a profile context that selects the given user into the frame; it builds no page.
        /// </summary>
        public void BuildHRDetail(object user)
        {
            SELLARIOUser employee = user as SELLARIOUser;
            if (employee != null)
            {
                _ctxProfile = new SeriesProfileContext(_principalGUID, _userGUID);
                _ctxProfile.SelectedUser = employee;

                var frame = _mp.GetFrame();
                if (frame == null) return;
                frame.SetContext(_ctxProfile, true);
            }
        }

        /// <summary>
        /// Builds the profile page of the signed-in user, with header events for saving and for the
        /// image uploads, organizer lists and document lists.
        /// </summary>
        private void BuildUserProfile()
        {
            _ctxProfile = new SeriesProfileContext(_principalGUID, _userGUID);
            _mp.GetFrame().SetContext(_ctxProfile, true);
            // The signed-in user becomes both the selected user and the selected item of the
            // context.
            _ctxProfile.SelectedUser = GlobalSecurityConfiguration.Instance.CurrentUser;
            _ctxProfile.SelectedItem = GlobalSecurityConfiguration.Instance.CurrentUser;
            _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, _ctxProfile, SeriesPageType.UserProfile);
            // Profile

            pl_menu_events = new List<KeyValuePair<string, string>>();
            pl_menu_events.Clear();
            pl_menu_events.Add(new KeyValuePair<string, string>("save", "SaveUserProfile"));
            pl_menu_events.Add(new KeyValuePair<string, string>("upload profile image", "UploadProfileImage"));
            pl_menu_events.Add(new KeyValuePair<string, string>("upload title image", "UploadTitleImage"));
            SeriesLayoutHelper.SeriesBuild_PL_Header(_pl, null, pl_menu_events, null, false, false, false, false, false, false);

            // ---
            var relatedCalendars = new List<MBSv6RelatedList>();
            // All related lists bind to Items and SelectedItem and differ only by ItemType.
            relatedCalendars.Add(new MBSv6RelatedList() { Title = "Calendar", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "appointment", AddType = null });
            relatedCalendars.Add(new MBSv6RelatedList() { Title = "Notes", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "notes", AddType = null });
            relatedCalendars.Add(new MBSv6RelatedList() { Title = "Tasks", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "task", AddType = null });
            relatedCalendars.Add(new MBSv6RelatedList() { Title = "Reminder", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "reminder", AddType = null });
            relatedCalendars.Add(new MBSv6RelatedList() { Title = "Contacts", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "contact", AddType = null });
            relatedCalendars.Add(new MBSv6RelatedList() { Title = "Link", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "link", AddType = null });

            // ---
            var relatedDocuments = new List<MBSv6RelatedList>();
            relatedDocuments.Add(new MBSv6RelatedList() { Title = "Documents", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "document", AddType = null });
            relatedDocuments.Add(new MBSv6RelatedList() { Title = "Pictures", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "picture", AddType = null });
            relatedDocuments.Add(new MBSv6RelatedList() { Title = "Music", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "music", AddType = null });
            relatedDocuments.Add(new MBSv6RelatedList() { Title = "Videos", ItemsSource = "Items", SelectedItem = "SelectedItem", ItemType = "video", AddType = null });

            SeriesProfileInformation information = new SeriesProfileInformation();
            SeriesProfileUserInfo userInfo = new SeriesProfileUserInfo();

            SeriesLayoutHelper.SeriesBuild_PL_UserProfile(_pl, information, userInfo, null, relatedCalendars, relatedDocuments);
            // The unload handler disposes the list containers when another page takes this page's
            // place.
            _pl.Unloaded += new RoutedEventHandler(OnUserProfileUnloaded);

            _mp.Action = null;
            _mp.Content = _pl;

        }
        /// <summary>
        /// The organizer and document lists of the profile page carry their own contexts, which
        /// listen to the related-item events; once the page is replaced their containers dispose
        /// them, so the lists of a later profile page answer their own New and Delete.
        /// </summary>
        void OnUserProfileUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesPageLayoutBase pageLayout = sender as SeriesPageLayoutBase;
            if (pageLayout == null) return;

            // Both list groups are gathered, and either may be null; only expanders that hold a
            // list container are disposed.
            List<MBSv6RelatedList> lists = new List<MBSv6RelatedList>();
            if (pageLayout.Lists != null) lists.AddRange(pageLayout.Lists);
            if (pageLayout.RelatedLists != null) lists.AddRange(pageLayout.RelatedLists);
            foreach (MBSv6RelatedList list in lists)
            {
                SeriesExpanderBase expander = list.List as SeriesExpanderBase;
                if (expander != null && expander.Content is SeriesListContainer)
                {
                    ((SeriesListContainer)expander.Content).Dispose();
                }
            }
        }
        /// <summary>
        /// Shows the signed-in user's overview in a bare search page, and OnDimensionClicked then
        /// puts the profile preview beside it. Without a frame it returns before anything is shown.
        /// </summary>
        private void BuildProfileOverview()
        {
            _ctxProfile = new SeriesProfileContext(_principalGUID, _userGUID);
            _ctxProfile.SelectedUser = GlobalSecurityConfiguration.Instance.CurrentUser;
            _ctxProfile.SelectedItem = GlobalSecurityConfiguration.Instance.CurrentUser;

            _pl = new SeriesPageLayoutBase();
            _pl.PageType = SeriesPageType.Search;

            var frame = _mp.GetFrame();
            if (frame == null) return;
            frame.SetContext(_ctxProfile, true);

            SeriesProfileOverview list = new SeriesProfileOverview();
            _pl.List = list;
            _mp.Action = null;
            _mp.Content = _pl;
        }

        #endregion

        #region marketplace
        public void DisplayGeneralMarketplace()
        {

        }
        public void DisplayMarketplaceStore()
        {

            SeriesMarketplaceHelper.DisplayMarketplaceEntry("MPStore");
        }

        /// <summary>
        /// These entries name the view the marketplace helper shows; the three search methods all
        /// open MPSearchResult.
        /// </summary>
        public void DisplayMarketplace()
        {
            SeriesMarketplaceHelper.DisplayMarketplaceEntry("MPSearchResult");
        }

        public void DisplayMarketplaceSearch()
        {
            SeriesMarketplaceHelper.DisplayMarketplaceEntry("MPSearchResult");
        }

        public void DisplayMarketplaceSearchResult()
        {
            SeriesMarketplaceHelper.DisplayMarketplaceEntry("MPSearchResult");
        }
        #endregion

        #region content

        /// <summary>
        /// Builds the faceted search page with a new search context in the frame; both the Search
        /// dimension and the RunGlobalSearch button use it.
        /// </summary>
        private void BuildFacettedSearch()
        {
            _ctxSearch = new SeriesSearchContext(_principalGUID, _userGUID);
            
            _pl = new SeriesPageLayoutBase();
            _pl.PageType = SeriesPageType.Search;

            var frame = _mp.GetFrame();
            if (frame == null) return;
            frame.SetContext(_ctxSearch, true);

            SeriesFacettedSearch list = new SeriesFacettedSearch();
            _pl.List = list;
            _mp.Action = null;
            _mp.Content = null;
            _mp.Content = _pl;
        }

        /// <summary>
        /// Builds the document search page around a document hub. The header gets empty event and
        /// filter lists and has every flag turned off.
        /// </summary>
        private void BuildDocumentSearch()
        {
            MBSv6Form current = MBSv6AppHostServicesInstance.ME.Form;

            _ctxDoc = new SeriesDocumentSearchContext(_principalGUID, _userGUID);
            _mp.GetFrame().SetContext(_ctxDoc, true);

            _pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, _ctxDoc, SeriesPageType.DocumentSearch);


            pl_menu_events = new List<KeyValuePair<string, string>>();

            List<MBSv6Form> relationParentFilter = new List<MBSv6Form>();
            SeriesLayoutHelper.SeriesBuild_PL_Header(_pl, null, pl_menu_events,
                relationParentFilter, false, false, false, false, false, false);

            SeriesDocHub host = new SeriesDocHub(_principalGUID, _userGUID);
            SeriesLayoutHelper.SeriesBuild_PL_DocSearch(_pl, null, host, null);

            _mp.Action = null;
            _mp.Content = _pl;
        }
        #endregion

        #region 3rd Party

        /// <summary>
        /// Shows the self service host as plain content with a wider right margin than the generic
        /// pages; the frame's context is not changed.
        /// </summary>
        public void BuildSelfService()
        {
            SeriesSelfServiceHost ssh = new SeriesSelfServiceHost();
            ssh.Margin = new Thickness(65, 25, 45, 15);
            _mp.Content = ssh;
        }

        /// <summary>
        /// Trash is shown the same way as self service, without a context change.
        /// </summary>
        private void BuildTrash()
        {
            SeriesTrash trash = new SeriesTrash();
            trash.Margin = new Thickness(65, 25, 45, 15);
            _mp.Content = trash;
        }
        /// <summary>
        /// Favorites shows the launch pad as plain content, without a context change.
        /// </summary>
        private void BuildFavorites()
        {
            SeriesLaunchPad favorites = new SeriesLaunchPad();
            favorites.Margin = new Thickness(65, 25, 45, 15);

            _mp.Content = favorites;
        }


        #endregion
        #endregion
    }
}
