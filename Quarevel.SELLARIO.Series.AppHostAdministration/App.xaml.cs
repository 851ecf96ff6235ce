using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Quarevel.SELLARIO.Series.AppHostServices;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Equipment;
using Quarevel.SELLARIO.Series.Infrastructure;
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

namespace Quarevel.SELLARIO.Series.AppHostAdministration
{
    /// <summary>
    /// App host administration. The log-on starts it with the login token of the Administration
    /// deployment (welcome screen: register application, create modul, create form, in a master
    /// page whose modules lead to the administration forms) or with AppType=RegisterApp (straight
    /// to the application registration).
    /// </summary>
    public partial class App : SeriesApplication
    {
        private AdminWelcomeForm welcomeForm = null;
        private SeriesBoxFrame frame = new SeriesBoxFrame();
        private SeriesMasterPageBase mp = null;
        private SeriesPageLayoutBase pl = null;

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

            SeriesGlobalContext.ME.AppMessage += new SeriesApplicationWorker(OnAppMessage);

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
            if (Type == "RegisterApp")
            {
                frame.Show(900, 500);
            }
            else
            {
                // As in the security console: the contexts of the forms read the host's app
                // config, and a change of the host's module or form changes the page.
                MBSv6AppHostServicesInstance.ME.AppConfig = GlobalAppConfig;
                MBSv6AppHostServicesInstance.ME.PropertyChanged += new PropertyChangedEventHandler(OnAppHostPropertyChanged);
                DefineAppStructure();
            }

            welcomeForm.Close();
        }

        /// <summary>
        /// Shows the messages that the lists and edit forms raise for the user.
        /// </summary>
        void OnAppMessage(object sender, SeriesApplicationWorkerArgs e)
        {
            MessageBox.Show(e.Command);
        }

        /// <summary>
        /// The modules and forms of the administration (Manual hosting mode). The form titles are
        /// the ones the app host contexts compare with the host's form, and DisplayForm uses them.
        /// </summary>
        private void DefineAppStructure()
        {
            // Choosing this module shows the welcome screen again.
            var modul0 = MBSv6Modul.BuildItem("App Host Administration", "", "AHM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
            MBSv6ManualModeCollections.ME.Moduls.Add(modul0);

            var modul1 = MBSv6Modul.BuildItem("Farm and Systems", "", "FSM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
            MBSv6ManualModeCollections.ME.Moduls.Add(modul1);
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Farm", "", modul1.GUID, GlobalAppConfig.MandantGUID));
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("System", "", modul1.GUID, GlobalAppConfig.MandantGUID));
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Version", "", modul1.GUID, GlobalAppConfig.MandantGUID));
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Edition", "", modul1.GUID, GlobalAppConfig.MandantGUID));
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Release", "", modul1.GUID, GlobalAppConfig.MandantGUID));

            var modul2 = MBSv6Modul.BuildItem("Forms", "", "FM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
            MBSv6ManualModeCollections.ME.Moduls.Add(modul2);
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Form", "", modul2.GUID, GlobalAppConfig.MandantGUID));
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Columns", "", modul2.GUID, GlobalAppConfig.MandantGUID));

            var modul3 = MBSv6Modul.BuildItem("Taxonomy", "", "TM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
            MBSv6ManualModeCollections.ME.Moduls.Add(modul3);
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Taxonomy", "", modul3.GUID, GlobalAppConfig.MandantGUID));
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("Predicate", "", modul3.GUID, GlobalAppConfig.MandantGUID));

            var modul4 = MBSv6Modul.BuildItem("Principal Logins", "", "PLM", GlobalAppConfig.ApplicationGUID, GlobalAppConfig.MandantGUID);
            MBSv6ManualModeCollections.ME.Moduls.Add(modul4);
            MBSv6ManualModeCollections.ME.Forms.Add(MBSv6Form.BuildItem("LogIn", "", modul4.GUID, GlobalAppConfig.MandantGUID));

            // The welcome screen stays in its frame, where its buttons find it, as the start
            // content of the master page.
            mp = SeriesLayoutHelper.SeriesBuildMP(MasterPageType, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible, Visibility.Visible, Visibility.Visible);
            SeriesLayoutHelper.SeriesStandardControl(mp);
            mp.Content = frame;
            mp.Show(900, 500);
        }

        void OnAppHostPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A chosen module shows the routing view, which lists the module's forms; choosing
            // one of them sets the host's form. The module of the welcome screen shows it again.
            if (e.PropertyName == "Modul" && MBSv6AppHostServicesInstance.ME.Modul != null)
            {
                if (MBSv6AppHostServicesInstance.ME.Modul.ShortName == "AHM")
                {
                    frame.Content = SeriesAppHostInstance.ME.Welcome;
                    mp.Content = frame;
                }
                else
                {
                    mp.Content = SeriesInstanceEquipment.ME.Routing;
                }
            }

            if (e.PropertyName == "Form")
            {
                DisplayForm();
            }
        }

        /// <summary>
        /// Builds the page of the host's form, chosen by its exact title, with the context that
        /// answers the item events while that title is shown. Other titles leave the window as it
        /// is. The contexts are built for the signed-in mandant and user.
        /// </summary>
        private void DisplayForm()
        {
            MBSv6Form form = MBSv6AppHostServicesInstance.ME.Form;
            if (form == null) return;

            Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;

            switch (form.Title)
            {
                case "Farm":
                    DisplayPage(new MBSv6FarmContext(principalGUID, userGUID), "FarmItems", "SelectedFarm", SeriesListType.ListView,
                        SeriesHelper.GetDataTemplateByString(MBSv6Farm.GetListTemplate()), typeof(IMBSv6Farm),
                        RelatedList("Systems", "SystemItems", "SelectedSystem"));
                    break;
                case "System":
                    DisplayPage(new MBSv6SystemContext(principalGUID, userGUID), "SystemItems", "SelectedSystem", SeriesListType.ListView,
                        SeriesHelper.GetDataTemplateByString(MBSv6System.GetListTemplate()), typeof(IMBSv6System),
                        RelatedList("App Configurations", "AppConfigItems", "SelectedAppConfig"));
                    break;
                case "Version":
                    DisplayPage(new MBSv6VersionContext(principalGUID, userGUID), "VersionItems", "SelectedVersion", SeriesListType.ListView,
                        SeriesHelper.GetDataTemplateByString(MBSv6Version.GetListTemplate()), typeof(IMBSv6Version),
                        RelatedList("App Configurations", "AppConfigItems", "SelectedAppConfig"));
                    break;
                case "Edition":
                    DisplayPage(new MBSv6EditionContext(principalGUID, userGUID), "EditionItems", "SelectedEdition", SeriesListType.ListView,
                        SeriesHelper.GetDataTemplateByString(MBSv6Edition.GetListTemplate()), typeof(IMBSv6Edition),
                        RelatedList("App Configurations", "AppConfigItems", "SelectedAppConfig"));
                    break;
                case "Release":
                    DisplayPage(new MBSv6ReleaseContext(principalGUID, userGUID), "ReleaseItems", "SelectedRelease", SeriesListType.ListView,
                        SeriesHelper.GetDataTemplateByString(MBSv6Release.GetListTemplate()), typeof(IMBSv6Release),
                        RelatedList("App Configurations", "AppConfigItems", "SelectedAppConfig"));
                    break;
                case "Form":
                    // The form configuration context lists the forms of the principal; the one
                    // chosen is edited, its columns (moved by the Up and Down that
                    // SeriesBuild_PL_Related gives the "Columns" list of this page), groups, users
                    // and related forms are listed.
                    DisplayPage(new MBSv6FormConfigContext(principalGUID, userGUID), "FormItems", "SelectedForm", SeriesListType.ListView,
                        null, typeof(IMBSv6Form),
                        RelatedList("Columns", "ColumnItems", "RelatedColumn"), RelatedList("Groups", "GroupItems", ""),
                        RelatedList("Users", "UserItems", ""), RelatedList("Related Forms", "RelatedFormItems", ""));
                    break;
                case "Columns":
                    // The forms that use the chosen column; no selection is bound, as the
                    // context's SelectedForm also replaces the page's SelectedItem (the column).
                    DisplayPage(new MBSv6ColumnContext(principalGUID, userGUID), "ColumnItems", "SelectedColumn", SeriesListType.ListView,
                        null, typeof(IMBSv6Column), RelatedList("Forms", "FormItems", ""));
                    break;
                case "Taxonomy":
                    // The context lists the main taxonomies; the tree shows their children.
                    DisplayPage(new MBSv6TaxonomyContext(principalGUID, userGUID), "TaxonomyItems", "SelectedTaxonomy", SeriesListType.TreeView,
                        MBSv6Taxonomy.GetHierarchicalDataTemplate(), typeof(IMBSv6Taxonomy));
                    break;
                case "Predicate":
                    DisplayPage(new MBSv6PredicateContext(principalGUID, userGUID), "PredicateItems", "SelectedPredicate", SeriesListType.ListView,
                        null, typeof(IMBSv6Predicate));
                    break;
                case "LogIn":
                    DisplayPage(new MBSv6PrincipalAppLoginContext(principalGUID, userGUID), "PrincipalAppLoginItems", "SelectedPrincipalAppLogin", SeriesListType.ListView,
                        null, typeof(IMBSv6PrincipalAppLogin));
                    break;
            }
        }

        /// <summary>
        /// The page of one form: list and edit interface over the given context, the layout taken
        /// from the master page type as in the security console. A null template gives the
        /// standard one. The related lists show what the context loads for the chosen item.
        /// </summary>
        private void DisplayPage(MBSv6ContextBase context, string itemsSourceLink, string selectedItemLink, SeriesListType listType, DataTemplate dt, Type editType, params MBSv6RelatedList[] related)
        {
            SeriesPageLayoutType layout = SeriesPageLayoutType.ZStandard;
            if (MasterPageType == SeriesMasterPageType.TechL5)
            {
                layout = SeriesPageLayoutType.Standard;
            }
            else if (MasterPageType == SeriesMasterPageType.TechL6)
            {
                layout = SeriesPageLayoutType.Derivation;
            }

            // The context of the page replaced stops answering the item workers.
            TryDisposeControl(pl);
            pl = SeriesLayoutHelper.SeriesBuildPL(layout, context, SeriesPageType.Overview);
            SeriesLayoutHelper.SeriesBuild_PL_Header(pl, null, null, null, false, true, true, true, false, false);
            SeriesLayoutHelper.SeriesBuild_PL_List(pl, MBSv6AppHostServicesInstance.ME.Form, listType, dt, itemsSourceLink, selectedItemLink, true, false);
            SeriesLayoutHelper.SeriesBuild_PL_Edit(pl, editType, null, false);
            if (related.Length > 0)
            {
                SeriesLayoutHelper.SeriesBuild_PL_Related(pl, null, ref _hierarchicalAppConfigGUIDS, new List<MBSv6RelatedList>(related), false, "Wrapping", "Related", false, false);
            }
            pl.Title = MBSv6AppHostServicesInstance.ME.Form.Title;
            pl.Margin = new Thickness(30, 20, 30, 20);

            mp.Content = pl;
            SeriesWindowHelper.wd.Content = mp;
        }

        /// <summary>
        /// A related list that only shows, as on the pages of the security console: no context
        /// here answers its New, Delete, Assign or Remove. An empty selectedItem binds no selection.
        /// </summary>
        private static MBSv6RelatedList RelatedList(string title, string itemsSource, string selectedItem)
        {
            var rl = new MBSv6RelatedList();
            rl.Title = title;
            rl.ItemsSource = itemsSource;
            rl.SelectedItem = selectedItem;
            rl.ItemType = title;
            rl.IsNewVisible = false;
            rl.IsDeleteVisible = false;
            rl.IsAssignVisible = false;
            rl.IsRemoveVisible = false;
            return rl;
        }

        /// <summary>
        /// Every database context, as in the log-on program: the master page also reads the
        /// extensible database, and the pages the others.
        /// </summary>
        private void LoadServerConfiguration()
        {
            SeriesStartUpConfig config = SeriesStartUpConfig.Load();

            GlobalSecurityConfiguration.SetUserName(config.UserName);
            GlobalSecurityConfiguration.SetPassword(config.Password);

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

            MBSv6BusinessContext.Server = config.BusinessServer;
            MBSv6BusinessContext.Database = config.BusinessDB;

            // The workflow context takes the Process server and database entries.
            SELLARIOWorkflowContext.Server = config.ProcessServer;
            SELLARIOWorkflowContext.Database = config.ProcessDB;
        }
    }
}
