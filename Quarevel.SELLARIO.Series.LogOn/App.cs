/*
 * Runs the security console's WPF startup. It shows a welcome window, checks the web service,
 * copies server and database names from the start-up configuration into the data contexts, then
 * picks the content by Type and the window by Mode. For the Security type it registers three
 * modules and their five forms in the manual-mode collections and shows a master page. After that,
 * every change of the host's Form property rebuilds the page layout for that form's title, with
 * its own context, related lists and header commands. The fields mp and pl hold the current master
 * page and page layout, shared by startup, DisplayForm, disposal and the related-task handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Equipment;
using Quarevel.SELLARIO.Series.SecurityServices;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Globalization.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Workflow.Services;

namespace Quarevel.SELLARIO.Series.LogOn
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : SeriesApplication, ISeriesAdminApp
    {
        #region Initialization

        /// <summary>
        /// Set in OnStartup and set back to null after a successful Close, so TryCloseWelcomForm
        /// closes it at most once.
        /// </summary>
        SeriesLogOnWindowWelcome welcomeForm = null;
        /// <summary>
        /// Starts as an empty master page. Switch mode and DefineAppStructure replace it with a
        /// built one, and DisplayForm puts each form's layout into whichever instance it holds at
        /// that moment.
        /// </summary>
        SeriesMasterPageBase mp = new SeriesMasterPageBase();
        /// <summary>
        /// Hosts ctl in AdHoc mode, and in the default mode for every Type except Security.
        /// </summary>
        SeriesBoxFrame frame = new SeriesBoxFrame();
        /// <summary>
        /// The page layout shown now. DisplayForm disposes it before building the next one, and
        /// OnRunRelatedTask reads its DataContext to find the context that Assign and Remove act
        /// on.
        /// </summary>
        SeriesPageLayoutBase pl = new SeriesPageLayoutBase();

        /// <summary>
        /// OnStartup event.
        /// </summary>
        /// <param name="e">Event arguments which passed to this event handler.</param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // The welcome window is up before the web service check runs. It is closed on both
            // branches: before the error message on failure, after StartUp on success.
            welcomeForm = new SeriesLogOnWindowWelcome();
            welcomeForm.Show();

            // When the check fails, no configuration is loaded and base.OnStartup is never called;
            // the app shuts down once the user dismisses the message.
            bool flag = SeriesOnlineHelper.CheckWebService();
            if (!flag)
            {
                // Closed before the message box, so the box is the only window left while the app
                // waits to shut down.
                TryCloseWelcomForm();
                MessageBox.Show("Web Service is on logon not available.");

                if (Application.Current != null)
                {
                    Application.Current.Shutdown();
                }
            }
            else
            {
                // Runs before base.OnStartup, so every context already has its server and database
                // names when the base startup and StartUp use them.
                LoadServerConfiguration();

                // Set before base.OnStartup so the base startup sees the application as the
                // security app.
                IsSecurityApp = true;
                base.OnStartup(e);

                // Set after base.OnStartup, so it overrides whatever the base left. The title set
                // here stays for RegisterUser and RegisterPrincipal; StartUp overwrites it for
                // Security and for the log-on default.
                SeriesInstance.SE.AppHostingMode = SeriesHostingMode.Manual;
                SeriesHelper.GetApplication().ApplicationTitle = "Series 609 Platform Security";

                // Subscribed before StartUp, so events from the pages StartUp shows are already
                // caught. The PropertyChanged handler is what rebuilds the page each time the
                // host's Form changes.
                SeriesGlobalContext.ME.RunTask += new SeriesTaskWorker(OnRunTask);
                SeriesGlobalContext.ME.RunRelatedTask += new SeriesTaskWorker(OnRunRelatedTask);
                MBSv6AppHostServicesInstance.ME.PropertyChanged += new PropertyChangedEventHandler(OnAppHostPropertyChanged);

                // StartUp can shut the app down on Access Denied; the welcome window is still
                // closed after it returns.
                StartUp(e.Args);

                TryCloseWelcomForm();
            }
        }

        /// <summary>
        /// Shows the console's messages that the lists and edit forms raise for the user.
        /// </summary>
        void OnAppMessage(object sender, SeriesApplicationWorkerArgs e)
        {
            // The worker's Command string is the message text and is shown unchanged.
            MessageBox.Show(e.Command);
        }

        /// <summary>
        /// Exceptions from Close are swallowed. If Close throws, welcomeForm stays set, so a later
        /// call tries again.
        /// </summary>
        private void TryCloseWelcomForm()
        {
            if (welcomeForm != null)
            {
                try
                {
                    welcomeForm.Close();
                    welcomeForm = null;
                }
                catch { }
            }
        }

        /// <summary>
        /// Type chooses the content and Mode chooses the window. Only Type "Security" builds the
        /// module structure; RegisterUser and RegisterPrincipal show their registration screen; every
        /// other value falls through to the log-on host.
        /// </summary>
        void StartUp(string[] args)
        {
            // Each branch sets GlobalAppConfig.Title before handing the config to the host,
            // because the frame title in the Mode switch reads AppConfig.Title. For example, Type
            // "RegisterUser" gives a frame titled "Register User".
            switch (Type)
            {
                case "Security":
                    // A missing user or a user who is not a farm admin ends the app here. The
                    // return skips the Mode switch, so no window is built.
                    if (GlobalSecurityConfiguration.Instance.CurrentUser == null || !GlobalSecurityConfiguration.Instance.CurrentUser.IsFarmAdmin)
                    {
                        MessageBox.Show("Access Denied.");
                        Application.Current.Shutdown();
                        return;
                    }

                    GlobalAppConfig.Title = "Security";
                    SeriesHelper.GetApplication().ApplicationTitle = "Series 609 Security Services";
                    MBSv6AppHostServicesInstance.ME.AppConfig = GlobalAppConfig;
                    // ctl is the content that the Mode switch below places in the frame or master
                    // page.
                    ctl = SeriesSecurityInstance.ME.Routing;
                    // AppMessage is subscribed in this branch alone, so list and edit-form
                    // messages reach a message box only in the Security console.
                    SeriesGlobalContext.ME.AppMessage += new SeriesApplicationWorker(OnAppMessage);

                    // DefineAppStructure builds and shows its own master page, which is why the
                    // default Mode branch leaves Security out.
                    DefineAppStructure();
                    break;
                case "RegisterUser":
                    GlobalAppConfig.Title = "Register User";
                    MBSv6AppHostServicesInstance.ME.AppConfig = GlobalAppConfig;
                    ctl = new SeriesRegisterUser();
                    break;
                case "RegisterPrincipal":
                    GlobalAppConfig.Title = "Register Principal";
                    MBSv6AppHostServicesInstance.ME.AppConfig = GlobalAppConfig;
                    ctl = new SeriesRegisterPrincipal();
                    break;
                default:
                    GlobalAppConfig.Title = "Log On";
                    SeriesHelper.GetApplication().ApplicationTitle = "Series 609 Security LogOn";
                    MBSv6AppHostServicesInstance.ME.AppConfig = GlobalAppConfig;
                    ctl = SeriesSecurityInstance.ME.LogOnHost;
                    break;
            }


            // Every window is shown at 900 by 500. Switch mode builds a master page with all seven
            // visibility arguments Visible and puts ctl in it.
            switch (Mode)
            {
                case SeriesApplicationWindowMode.Switch:
                    mp = SeriesLayoutHelper.SeriesBuildMP(MasterPageType, Visibility.Visible, Visibility.Visible, Visibility.Visible, Visibility.Visible, Visibility.Visible, Visibility.Visible, Visibility.Visible);
                    SeriesLayoutHelper.SeriesStandardControl(mp);
                    mp.Content = ctl;
                    mp.Show(900, 500);
                    break;
                case SeriesApplicationWindowMode.AdHoc:
                    // AdHoc puts ctl into the shared frame, titled from the config set in the Type
                    // switch.
                    frame.Content = ctl;
                    frame.Title = MBSv6AppHostServicesInstance.ME.AppConfig.Title;
                    frame.Show(900, 500);
                    break;
                default:
                    // For Security, the master page from DefineAppStructure is the window already,
                    // so no frame is shown.
                    if (Type != "Security")
                    {
                        frame.Content = ctl;
                        frame.Title = MBSv6AppHostServicesInstance.ME.AppConfig.Title;
                        frame.Show(900, 500);
                    }
                    break;
            }
        }


        /// <summary>
        /// Registers modules with short names UGM, PLM and PM, and five forms, each tied to its
        /// module by the module's GUID. The form titles must equal the strings DisplayForm and
        /// BuildCommands compare, and the short names must equal those tested in
        /// OnAppHostPropertyChanged, or the pages and menu never appear.
        /// </summary>
        private void DefineAppStructure()
        {
            // StartUp sets this title just before the call, so the guard passes for the Security
            // type alone.
            if (GlobalAppConfig.Title == "Security")
            {
                // Modules carry the application and mandant GUIDs; forms carry their module's GUID
                // and the mandant GUID.
                var modul1 = MBSv6Modul.BuildItem("Users and Groups", "", "UGM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Moduls.Add(modul1);

                var form11 = MBSv6Form.BuildItem("User Management", "", modul1.GUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Forms.Add(form11);

                var form12 = MBSv6Form.BuildItem("Group Management", "", modul1.GUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Forms.Add(form12);


                var modul2 = MBSv6Modul.BuildItem("Permissions and Levels", "", "PLM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Moduls.Add(modul2);

                var form21 = MBSv6Form.BuildItem("Permission Management", "", modul2.GUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Forms.Add(form21);

                var form22 = MBSv6Form.BuildItem("Level Management", "", modul2.GUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Forms.Add(form22);


                var modul3 = MBSv6Modul.BuildItem("Principals", "", "PM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Moduls.Add(modul3);

                var form31 = MBSv6Form.BuildItem("Principal Management", "", modul3.GUID, GlobalAppConfig.MandantGUID);
                MBSv6ManualModeCollections.ME.Forms.Add(form31);

                // Unlike Switch mode, the first four visibility arguments are Collapsed and only
                // the last three Visible. The routing control becomes the first content until a
                // form is chosen.
                mp = SeriesLayoutHelper.SeriesBuildMP(MasterPageType, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible, Visibility.Visible, Visibility.Visible);
                SeriesLayoutHelper.SeriesStandardControl(mp);
                mp.Content = ctl;
                mp.Show(900, 500);
            }
        }

        /// <summary>
        /// When Load returns null, every context keeps its current server and database.
        /// </summary>
        private void LoadServerConfiguration()
        {
            SeriesStartUpConfig config = SeriesStartUpConfig.Load();
            if (config != null)
            {
                // User name and password are each in their own try, so a failing setter neither
                // stops the other nor the server assignments below.
                try
                {
                    GlobalSecurityConfiguration.SetUserName(config.UserName);
                }
                catch { }
                try
                {
                    GlobalSecurityConfiguration.SetPassword(config.Password);
                }
                catch { }

                // Each context takes its server and database from the matching pair in the config.
                SELLARIOSecurityContext.Server = config.SecurityServer;
                SELLARIOSecurityContext.Database = config.SecurityDB;

                SELLARIOFarmContext.Server = config.FarmServer;
                SELLARIOFarmContext.Database = config.FarmDB;

                SELLARIOStorageContext.Server = config.StorageServer;
                SELLARIOStorageContext.Database = config.StorageDB;

                SELLARIOExtensibleDataContext.Server = config.ExtensibleServer;
                SELLARIOExtensibleDataContext.Database = config.ExtensibleDB;

                SELLARIOOrganizerContext.Server = config.OrganizerServer;
                SELLARIOOrganizerContext.Database = config.OrganizerDB;

                SELLARIOSearchContext.Server = config.SearchServer;
                SELLARIOSearchContext.Database = config.SearchDB;

                SELLARIOContentContext.Server = config.ContentServer;
                SELLARIOContentContext.Database = config.ContentDB;

                SELLARIOGlobalizationContext.Server = config.GlobalizationServer;
                SELLARIOGlobalizationContext.Database = config.GlobalizationDB;

                // The business context belongs to a different naming family but is fed the same
                // way from BusinessServer and BusinessDB.
                MBSv6BusinessContext.Server = config.BusinessServer;
                MBSv6BusinessContext.Database = config.BusinessDB;

                // The workflow context is fed from the config's Process pair, not a Workflow pair.
                SELLARIOWorkflowContext.Server = config.ProcessServer;
                SELLARIOWorkflowContext.Database = config.ProcessDB;
            }
        }

        #endregion

        #region ISeriesAdminApp Members

        /// <summary>
        /// Called on each change of the host's Form. Each of the five titles has its own if block,
        /// and an unmatched title changes nothing. Each block builds a context for the current
        /// mandant and user, lists the related lists, disposes the old pl, and builds a new layout.
        /// It then fills the header, list, edit and related areas and puts the layout into mp. For
        /// example, with MasterPageType TechL6, "Group Management" yields a Derivation layout bound
        /// to a SeriesGroupContext.
        /// </summary>
        public void DisplayForm()
        {
            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
                // 30 units left and right, 20 top and bottom, the same for every page.
                var pageMargin = new Thickness(30, 20, 30, 20);

                if (MBSv6AppHostServicesInstance.ME.Form.Title == "Principal Management")
                {
                    // CurrentMandant and CurrentUser are dereferenced without checks. The Security
                    // branch of StartUp has already refused a null CurrentUser.
                    var pc = new SeriesPrincipalContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    // These names go to SeriesBuild_PL_List as strings, in the same way each
                    // related list names its ItemsSource and SelectedItem.
                    string itemsSourceLink = "PrincipalItems";
                    string selectedItemLink = "SelectedPrincipal";

                    var rList = new List<MBSv6RelatedList>();

                    var rl1 = new MBSv6RelatedList();
                    rl1.Title = "User";
                    rl1.ItemsSource = "UserItems";
                    rl1.SelectedItem = "SelectedUser";
                    // ItemType is a lower-case name string, while AddType gives the interface of
                    // the item.
                    rl1.ItemType = "user";
                    rl1.AddType = typeof(IMBSv6User);
                    // The four related lists on this page only show: no New, Delete, Assign or
                    // Remove.
                    rl1.IsNewVisible = false;
                    rl1.IsDeleteVisible = false;
                    rl1.IsAssignVisible = false;
                    rl1.IsRemoveVisible = false;
                    rList.Add(rl1);

                    var rl2 = new MBSv6RelatedList();
                    rl2.Title = "User Groups";
                    rl2.ItemsSource = "GroupItems";
                    rl2.SelectedItem = "SelectedGroup";
                    rl2.ItemType = "group";
                    rl2.AddType = typeof(IMBSv6Group);
                    rl2.IsNewVisible = false;
                    rl2.IsDeleteVisible = false;
                    rl2.IsAssignVisible = false;
                    rl2.IsRemoveVisible = false;
                    rList.Add(rl2);

                    var rl3 = new MBSv6RelatedList();
                    rl3.Title = "Permission Levels";
                    rl3.ItemsSource = "LevelItems";
                    rl3.SelectedItem = "SelectedLevel";
                    rl3.ItemType = "level";
                    rl3.AddType = typeof(IMBSv6Level);
                    rl3.IsNewVisible = false;
                    rl3.IsDeleteVisible = false;
                    rl3.IsAssignVisible = false;
                    rl3.IsRemoveVisible = false;
                    rList.Add(rl3);

                    var rl4 = new MBSv6RelatedList();
                    rl4.Title = "Permissions";
                    rl4.ItemsSource = "PermissionItems";
                    rl4.SelectedItem = "SelectedPermission";
                    rl4.ItemType = "permission";
                    rl4.AddType = typeof(IMBSv6Permission);
                    rl4.IsNewVisible = false;
                    rl4.IsDeleteVisible = false;
                    rl4.IsAssignVisible = false;
                    rl4.IsRemoveVisible = false;
                    rList.Add(rl4);

                    List<KeyValuePair<string, string>> pageList = new List<KeyValuePair<string, string>>();

                    // The context of the page replaced stops answering the workers.
                    TryDisposeControl(pl);
                    // TechL5 gives the Standard layout, TechL6 Derivation, and any other master
                    // page type ZStandard; the new context becomes the layout's context.
                    if (MasterPageType == SeriesMasterPageType.TechL5)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, pc, SeriesPageType.Overview);
                    }
                    else if (MasterPageType == SeriesMasterPageType.TechL6)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Derivation, pc, SeriesPageType.Overview);
                    }
                    else
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.ZStandard, pc, SeriesPageType.Overview);
                    }

                    // The principal page passes null for the header's commands, so it gets no
                    // Assign button and BuildCommands is not called.
                    SeriesLayoutHelper.SeriesBuild_PL_Header(pl, null, null, null, false, true, true, true, false, false);
                    // The list template comes as a string from SELLARIOPrincipal and is turned
                    // into a DataTemplate here.
                    DataTemplate dt = SeriesHelper.GetDataTemplateByString(SELLARIOPrincipal.GetListTemplate());
                    SeriesLayoutHelper.SeriesBuild_PL_List(pl, MBSv6AppHostServicesInstance.ME.Form, SeriesListType.ListView, dt, itemsSourceLink, selectedItemLink, true, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Edit(pl, typeof(IMBSv6Principal), null, false);
                    // _hierarchicalAppConfigGUIDS is passed by ref, so the builder can replace the
                    // field itself.
                    SeriesLayoutHelper.SeriesBuild_PL_Related(pl, null, ref _hierarchicalAppConfigGUIDS, rList, false, "Wrapping", "Related", false, false);
                    pl.Title = MBSv6AppHostServicesInstance.ME.Form.Title;
                    pl.Margin = pageMargin;

                    // The layout goes into mp first, and mp then becomes the content of the
                    // window.
                    mp.Content = pl;
                    SeriesWindowHelper.wd.Content = mp;
                }

                if (MBSv6AppHostServicesInstance.ME.Form.Title == "Group Management")
                {
                    // Two related lists: the group's users, and all users as the source for
                    // Assign.
                    var gc = new SeriesGroupContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    string itemsSourceLink = "GroupItems";
                    string selectedItemLink = "SelectedGroup";

                    var rList = new List<MBSv6RelatedList>();

                    var rl1 = new MBSv6RelatedList();
                    rl1.Title = "User";
                    rl1.ItemsSource = "UserItems";
                    rl1.SelectedItem = "SelectedUser";
                    rl1.ItemType = "user";
                    rl1.AddType = typeof(IMBSv6User);
                    rl1.IsNewVisible = false;
                    // The group's users are removed with Remove, not deleted.
                    rl1.IsDeleteVisible = false;
                    rList.Add(rl1);

                    // Assign (or the header's Assign User) adds the user chosen here to the group.
                    var rl2 = new MBSv6RelatedList();
                    // No AddType is set, and New, Delete and Remove are hidden, which leaves
                    // Assign as this list's action.
                    rl2.Title = "All Users";
                    rl2.ItemsSource = "AllUserItems";
                    rl2.SelectedItem = "ChosenUser";
                    rl2.ItemType = "user";
                    rl2.IsNewVisible = false;
                    rl2.IsDeleteVisible = false;
                    rl2.IsRemoveVisible = false;
                    rList.Add(rl2);

                    List<KeyValuePair<string, string>> pageList = new List<KeyValuePair<string, string>>();
                    List<KeyValuePair<string, ICommand>> commands = new List<KeyValuePair<string, ICommand>>();

                    // Clears the main window's command bindings and adds Assign User with its
                    // binding for this title.
                    BuildCommands(commands);

                    // The context of the page replaced stops answering the workers.
                    TryDisposeControl(pl);
                    if (MasterPageType == SeriesMasterPageType.TechL5)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, gc, SeriesPageType.Overview);
                    }
                    else if (MasterPageType == SeriesMasterPageType.TechL6)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Derivation, gc, SeriesPageType.Overview);
                    }
                    else
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.ZStandard, gc, SeriesPageType.Overview);
                    }

                    SeriesLayoutHelper.SeriesBuild_PL_Header(pl, commands, null, null, false, true, true, true, false, false);
                    DataTemplate dt = SeriesHelper.GetDataTemplateByString(SELLARIOGroup.GetListTemplate());
                    SeriesLayoutHelper.SeriesBuild_PL_List(pl, MBSv6AppHostServicesInstance.ME.Form, SeriesListType.ListView, dt, itemsSourceLink, selectedItemLink, true, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Edit(pl, typeof(IMBSv6Group), null, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Related(pl, null, ref _hierarchicalAppConfigGUIDS, rList, false, "Wrapping", "Related", false, false);
                    pl.Title = MBSv6AppHostServicesInstance.ME.Form.Title;
                    pl.Margin = pageMargin;

                    mp.Content = pl;
                    SeriesWindowHelper.wd.Content = mp;
                }

                // The user page has the groups the user is in and all groups as the Assign source.
                if (MBSv6AppHostServicesInstance.ME.Form.Title == "User Management")
                {
                    var uc = new SeriesUserContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    string itemsSourceLink = "UserItems";
                    string selectedItemLink = "SelectedUser";

                    List<KeyValuePair<string, string>> pageList = new List<KeyValuePair<string, string>>();
                    var rList = new List<MBSv6RelatedList>();


                    var rl1 = new MBSv6RelatedList();
                    rl1.Title = "Groups";
                    rl1.ItemsSource = "GroupItems";
                    rl1.SelectedItem = "SelectedGroup";
                    rl1.ItemType = "group";
                    rl1.AddType = typeof(IMBSv6Group);
                    // The user's groups are removed with Remove; groups are created on their own
                    // page.
                    rl1.IsNewVisible = false;
                    rl1.IsDeleteVisible = false;
                    rList.Add(rl1);

                    // Assign (or the header's Assign User) adds the user to the group chosen here.
                    var rl2 = new MBSv6RelatedList();
                    rl2.Title = "All Groups";
                    rl2.ItemsSource = "AllGroupItems";
                    rl2.SelectedItem = "ChosenGroup";
                    rl2.ItemType = "group";
                    rl2.IsNewVisible = false;
                    rl2.IsDeleteVisible = false;
                    rl2.IsRemoveVisible = false;
                    rList.Add(rl2);

                    List<KeyValuePair<string, ICommand>> commands = new List<KeyValuePair<string, ICommand>>();
                    BuildCommands(commands);

                    TryDisposeControl(pl);
                    // This page ignores MasterPageType and uses the Standard layout for every
                    // master page type.
                    pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, uc, SeriesPageType.Overview);

                    SeriesLayoutHelper.SeriesBuild_PL_Header(pl, commands, null, null, false, true, true, true, false, false);
                    DataTemplate dt = SeriesHelper.GetDataTemplateByString(SELLARIOUser.GetListTemplate());
                    // The last list argument is true here and false on the other four pages; the
                    // related area's fifth argument differs the same way.
                    SeriesLayoutHelper.SeriesBuild_PL_List(pl, MBSv6AppHostServicesInstance.ME.Form, SeriesListType.ListView, dt, itemsSourceLink, selectedItemLink, true, true);
                    SeriesLayoutHelper.SeriesBuild_PL_Edit(pl, typeof(IMBSv6User), null, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Related(pl, null, ref _hierarchicalAppConfigGUIDS, rList, true, "Wrapping", "Related", false, false);

                    // The user page is the single page given an Action.
                    pl.Action = new SeriesSecurityDirectPermission();

                    pl.Title = MBSv6AppHostServicesInstance.ME.Form.Title;
                    pl.Margin = pageMargin;

                    mp.Content = pl;
                    SeriesWindowHelper.wd.Content = mp;
                }

                // The permission page has a single related list, all levels, which serves as the
                // Assign source.
                if (MBSv6AppHostServicesInstance.ME.Form.Title == "Permission Management")
                {
                    var pc = new SeriesPermissionContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    string itemsSourceLink = "PermissionItems";
                    string selectedItemLink = "SelectedPermission";

                    List<KeyValuePair<string, string>> pageList = new List<KeyValuePair<string, string>>();
                    var rList = new List<MBSv6RelatedList>();

                    // Assign (or the header's Assign Permission) adds the permission to the level
                    // chosen here.
                    var rl1 = new MBSv6RelatedList();
                    rl1.Title = "All Levels";
                    rl1.ItemsSource = "AllLevelItems";
                    rl1.SelectedItem = "ChosenLevel";
                    rl1.ItemType = "level";
                    rl1.IsNewVisible = false;
                    rl1.IsDeleteVisible = false;
                    rl1.IsRemoveVisible = false;
                    rList.Add(rl1);

                    List<KeyValuePair<string, ICommand>> commands = new List<KeyValuePair<string, ICommand>>();
                    BuildCommands(commands);

                    // The context of the page replaced stops answering the workers.
                    TryDisposeControl(pl);
                    if (MasterPageType == SeriesMasterPageType.TechL5)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, pc, SeriesPageType.Overview);
                    }
                    else if (MasterPageType == SeriesMasterPageType.TechL6)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Derivation, pc, SeriesPageType.Overview);
                    }
                    else
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.ZStandard, pc, SeriesPageType.Overview);
                    }

                    SeriesLayoutHelper.SeriesBuild_PL_Header(pl, commands, null, null, false, true, true, true, false, false);
                    DataTemplate dt = SeriesHelper.GetDataTemplateByString(SELLARIOPermission.GetListTemplate());
                    SeriesLayoutHelper.SeriesBuild_PL_List(pl, MBSv6AppHostServicesInstance.ME.Form, SeriesListType.ListView, dt, itemsSourceLink, selectedItemLink, true, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Edit(pl, typeof(IMBSv6Permission), null, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Related(pl, null, ref _hierarchicalAppConfigGUIDS, rList, false, "Wrapping", "Related", false, false);
                    pl.Title = MBSv6AppHostServicesInstance.ME.Form.Title;
                    pl.Margin = pageMargin;

                    mp.Content = pl;
                    SeriesWindowHelper.wd.Content = mp;
                }

                // The level page shows the level's permissions and all permissions as the Assign
                // source.
                if (MBSv6AppHostServicesInstance.ME.Form.Title == "Level Management")
                {
                    var lc = new SeriesLevelContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    string itemsSourceLink = "LevelItems";
                    string selectedItemLink = "SelectedLevel";

                    List<KeyValuePair<string, string>> pageList = new List<KeyValuePair<string, string>>();
                    var rList = new List<MBSv6RelatedList>();

                    var rl2 = new MBSv6RelatedList();
                    rl2.Title = "Permissions";
                    rl2.ItemsSource = "PermissionItems";
                    rl2.SelectedItem = "SelectedPermission";
                    rl2.ItemType = "permission";
                    rl2.AddType = typeof(IMBSv6Permission);
                    rl2.IsNewVisible = false;
                    // The level's permissions are removed with Remove, not deleted.
                    rl2.IsDeleteVisible = false;
                    rList.Add(rl2);

                    // Assign (or the header's Assign Permission) adds the permission chosen here
                    // to the level.
                    var rl3 = new MBSv6RelatedList();
                    rl3.Title = "All Permissions";
                    rl3.ItemsSource = "AllPermissionItems";
                    rl3.SelectedItem = "ChosenPermission";
                    rl3.ItemType = "permission";
                    rl3.IsNewVisible = false;
                    rl3.IsDeleteVisible = false;
                    rl3.IsRemoveVisible = false;
                    rList.Add(rl3);

                    List<KeyValuePair<string, ICommand>> commands = new List<KeyValuePair<string, ICommand>>();
                    BuildCommands(commands);

                    // The context of the page replaced stops answering the workers.
                    TryDisposeControl(pl);
                    if (MasterPageType == SeriesMasterPageType.TechL5)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Standard, lc, SeriesPageType.Overview);
                    }
                    else if (MasterPageType == SeriesMasterPageType.TechL6)
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.Derivation, lc, SeriesPageType.Overview);
                    }
                    else
                    {
                        pl = SeriesLayoutHelper.SeriesBuildPL(SeriesPageLayoutType.ZStandard, lc, SeriesPageType.Overview);
                    }

                    SeriesLayoutHelper.SeriesBuild_PL_Header(pl, commands, null, null, false, true, true, true, false, false);
                    DataTemplate dt = SeriesHelper.GetDataTemplateByString(SELLARIOLevel.GetListTemplate());
                    SeriesLayoutHelper.SeriesBuild_PL_List(pl, MBSv6AppHostServicesInstance.ME.Form, SeriesListType.ListView, dt, itemsSourceLink, selectedItemLink, true, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Edit(pl, typeof(IMBSv6Level), null, false);
                    SeriesLayoutHelper.SeriesBuild_PL_Related(pl, null, ref _hierarchicalAppConfigGUIDS, rList, false, "Wrapping", "Related", false, false);
                    pl.Title = MBSv6AppHostServicesInstance.ME.Form.Title;
                    pl.Margin = pageMargin;

                    mp.Content = pl;
                    SeriesWindowHelper.wd.Content = mp;
                }
            }
        }

        /// <summary>
        /// The user page's document list has its own context, which answers Download by its
        /// title; it goes with the page replaced, so a later user page's list answers alone.
        /// </summary>
        public override void TryDisposeControl(Control ctl)
        {
            // The base disposal runs first. The walk stops early when ctl is no page layout, its
            // Related area is no SeriesScrollViewer, or that viewer holds no Panel.
            base.TryDisposeControl(ctl);
            SeriesPageLayoutBase page = ctl as SeriesPageLayoutBase;
            SeriesScrollViewer related = page != null ? page.Related as SeriesScrollViewer : null;
            Panel panel = related != null ? related.Content as Panel : null;
            if (panel == null) return;
            foreach (UIElement element in panel.Children)
            {
                SeriesExpanderBase expander = element as SeriesExpanderBase;
                // Only expanders that hold a SeriesListContainer are disposed; any other child of
                // the panel is left as it is.
                if (expander != null && expander.Content is Quarevel.SELLARIO.Series.Controls.List.SeriesListContainer)
                {
                    ((Quarevel.SELLARIO.Series.Controls.List.SeriesListContainer)expander.Content).Dispose();
                }
            }
        }

        public void DisplayModul()
        {
        }

        void OnAppHostPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A Modul change and a Form change are checked independently. For the three short
            // names registered in DefineAppStructure the master page gets the shared menu; for
            // other modules mp.Menu is left as it is.
            if (e.PropertyName == "Modul")
            {
                if (MBSv6AppHostServicesInstance.ME.Modul != null)
                {
                    if (MBSv6AppHostServicesInstance.ME.Modul.ShortName == "UGM" || MBSv6AppHostServicesInstance.ME.Modul.ShortName == "PLM" || MBSv6AppHostServicesInstance.ME.Modul.ShortName == "PM")
                    {
                        mp.Menu = SeriesInstanceEquipment.ME.Menu;
                    }
                }
            }

            // Every Form change rebuilds the page, even when the title matches no page.
            if (e.PropertyName == "Form")
            {
                DisplayForm();
            }
        }

        /// <summary>
        /// The two title pairs do not overlap, so at most one block runs. For "Principal
        /// Management", or any other title, neither block runs and the existing bindings stay.
        /// </summary>
        void BuildCommands(List<KeyValuePair<string, ICommand>> commands)
        {
            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
                if (MBSv6AppHostServicesInstance.ME.Form.Title == "User Management" || MBSv6AppHostServicesInstance.ME.Form.Title == "Group Management")
                {
                    // Clear removes every binding on the main window, not just earlier Assign
                    // bindings. Moving from a user page to a level page therefore leaves only
                    // AssignPermission bound.
                    Application.Current.MainWindow.CommandBindings.Clear();
                    commands.Add(new KeyValuePair<string, ICommand>("Assign User", SeriesCommands.AssignUser));
                    CommandBinding cb1 = new CommandBinding(SeriesCommands.AssignUser);
                    cb1.Executed += new ExecutedRoutedEventHandler(OnAssignUser);
                    Application.Current.MainWindow.CommandBindings.Add(cb1);
                }

                if (MBSv6AppHostServicesInstance.ME.Form.Title == "Level Management" || MBSv6AppHostServicesInstance.ME.Form.Title == "Permission Management")
                {
                    Application.Current.MainWindow.CommandBindings.Clear();
                    commands.Add(new KeyValuePair<string, ICommand>("Assign Permission", SeriesCommands.AssignPermission));
                    CommandBinding cb1 = new CommandBinding(SeriesCommands.AssignPermission);
                    cb1.Executed += new ExecutedRoutedEventHandler(OnAssignPermission);
                    Application.Current.MainWindow.CommandBindings.Add(cb1);
                }


            }
        }

        void OnAssignUser(object sender, ExecutedRoutedEventArgs e)
        {
            // Raises a property-change notice named "Assign User" on SeriesInstance.SE; the
            // listener for that name does the actual assignment.
            SeriesInstance.SE.NotifyPropertyChanged("Assign User");
        }

        void OnAssignPermission(object sender, ExecutedRoutedEventArgs e)
        {
            // Same pattern as OnAssignUser, with the name "Assign Permission".
            SeriesInstance.SE.NotifyPropertyChanged("Assign Permission");
        }

        void OnRunTask(object sender, SeriesTaskWorkerArgs e)
        {
        }

        /// <summary>
        /// Assign and Remove of a related list's task bar act on the context of the page shown.
        /// </summary>
        void OnRunRelatedTask(object sender, SeriesTaskWorkerArgs e)
        {
            // Returns when another handler already took the task, or when the shown page's context
            // is no SeriesSecurityBaseContext. An example is the empty layout pl holds before any
            // form is chosen.
            SeriesSecurityBaseContext ctx = pl.DataContext as SeriesSecurityBaseContext;
            if (e.Handled || ctx == null) return;

            // Commands match by prefix, so "AssignRelated_" followed by any suffix goes to
            // AssignItem. Handled takes the method's result, and a false result leaves the task
            // open for other handlers. Commands with other prefixes are not touched.
            if (e.Command.StartsWith("AssignRelated_"))
            {
                e.Handled = ctx.AssignItem();
            }
            else if (e.Command.StartsWith("RemoveRelated_"))
            {
                e.Handled = ctx.RemoveItem();
            }
        }

        #endregion
    }
}
