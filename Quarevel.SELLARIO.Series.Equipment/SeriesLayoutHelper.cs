/*
 * Builds the WPF master page and page layouts of the Series pages, and wires registered extensions
 * into them. SeriesStandardControl fills a master page with the shared header, navigation and
 * button set, applies an optional custom template, and then runs the custom-app and
 * extensible-control initializers, which may replace what it set. The SeriesBuild_PL_ methods each
 * fill a fixed set of slots on a SeriesPageLayoutBase. SeriesBuild_PL_Header and
 * SeriesBuild_PL_List branch on its page type and layout type, so those must be set first, as
 * SeriesBuildPL does. Most methods read shared state from GlobalSecurityConfiguration.Instance
 * (current mandant and user), MBSv6AppHostServicesInstance.ME (app configuration and current form)
 * and SeriesInstance.SE (hosting mode, backward navigation). The extensible initializers query
 * SELLARIOJoinExtensible records and, through SELLARIOActivator, either load controls or run
 * methods from the binaries those records hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.AppHostServices;
using Quarevel.SELLARIO.Series.Content.Components;
using Quarevel.SELLARIO.Series.ProcessComponents;
using Quarevel.SELLARIO.Series.DocumentHub.Components;
using Quarevel.SELLARIO.Series.OrganizerComponents;
using Quarevel.SELLARIO.Series.BusinessComponents;
using Quarevel.SELLARIO.Series.Extensibility.Components;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Storage.Services;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// The <c>SeriesLayoutHelper</c> class is a native class.
    /// It provides helper methods to build the layout for Quarevel Series Pages.
    /// </summary>
    public static class SeriesLayoutHelper
    {
        #region Master Page

        /// <summary>
        /// Only copies the arguments into a new master page, and every part defaults to Visible, so
        /// callers pass another Visibility just for the parts to hide. No content is built here:
        /// the header, navigation and buttons come later from SeriesStandardControl, which takes
        /// the returned page as its extension target.
        /// </summary>
        public static SeriesMasterPageBase SeriesBuildMP(SeriesMasterPageType type,
            Visibility Options = Visibility.Visible,
            Visibility Search = Visibility.Visible, Visibility Organizer = Visibility.Visible,
            Visibility Profile = Visibility.Visible, Visibility Business = Visibility.Visible,
            Visibility Process = Visibility.Visible, Visibility Document = Visibility.Visible)
        {
            // The object initializer sets all seven visibilities and the master page type before
            // the page is returned, so the caller never sees a half-configured instance.
            SeriesMasterPageBase item = new SeriesMasterPageBase()
            {
                OptionsVisibility = Options,
                SearchVisibility = Search,
                ProfileVisibility = Profile,
                OrganizerVisibility = Organizer,
                BusinessVisibility = Business,

                ProcessVisibility = Process,
                DocumentVisibility = Document,

                MasterPageType = type
            };

            // A new page is created on every call; nothing is cached or registered here.
            return item;
        }

        /// <summary>
        /// This method sets the default visual controls to the MasterPage.
        /// This are the HeaderControls, BackArrow and the ProfileControl.
        /// The header is taken from <c>SeriesInstanceEquipment</c>, the
        /// MasterPage is of the type <c>SeriesMasterPageBase</c>.
        /// </summary>
        /// <param name="mp">This is the MasterPage of the type <c>SeriesMasterPageBase</c></param>
        public static void SeriesStandardControl(this SeriesMasterPageBase mp)
        {
            // Both guards return before anything is assigned, leaving the page as it was. They are
            // needed because further down the farm-admin check reads CurrentUser.IsFarmAdmin and
            // the custom template lookup dereferences CurrentMandant.GUID.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null) return;
            if (GlobalSecurityConfiguration.Instance.CurrentUser == null) return;

            // Header, navigation, footer and menu are taken from SeriesInstanceEquipment.ME. Any
            // of them can still be replaced by a registered MP_Header, MP_Navigation, MP_Footer or
            // MP_Menu extension, because the extensible initializers run at the end of this
            // method.
            mp.Header = SeriesInstanceEquipment.ME.Header;
            mp.Navigation = SeriesInstanceEquipment.ME.Navigation;
            mp.Footer = SeriesInstanceEquipment.ME.Footer;
            mp.Menu = SeriesInstanceEquipment.ME.Menu;

            var bk = SeriesInstanceEquipment.ME.BackArrow;
            // OnBackwardNavigation ignores its sender and decides where to go from
            // SeriesInstance.SE.BackwardNavigation alone. What the click does therefore depends on
            // the target the last page stored there, not on the arrow itself.
            bk.Click += new RoutedEventHandler(OnBackwardNavigation);
            mp.NavigationPoint = bk;

            // Header Controls
            SeriesDimensionButton op = new SeriesDimensionButton();
            // Header buttons appear in the order they are added: SelfService, Profile, then
            // Marketplace when permitted, then Options and Trash for farm admins, then Support and
            // Help. A user with neither right gets four buttons; a farm admin who also has the
            // marketplace permission gets seven.
            op.SeriesButtonCommand = "SelfService";
            op.Title = "Self Services";
            op.LabelID = "#SelfService";
            mp.HeaderControls.Add(op);

            SeriesDimensionButton pr = new SeriesDimensionButton();
            pr.SeriesButtonCommand = "Profile";
            pr.Title = "Profile";
            pr.LabelID = "#UserProfile";
            mp.HeaderControls.Add(pr);

            // True when at least one direct permission equals BrowseInMarketplace. Duplicate
            // entries of that permission change nothing, and a user whose direct permission list
            // is empty gets false.
            bool isGlobal = (from item in GlobalSecurityConfiguration.Instance.DirectUserPermissions
                    where item.Permission == DirectUserPermission.BrowseInMarketplace
                    select item).FirstOrDefault() != null;

            if (isGlobal)
            {
                // The Marketplace button is inserted between Profile and the admin buttons, so its
                // presence shifts the position of every later header button by one.
                SeriesDimensionButton marketplaceButton = new SeriesDimensionButton();
                marketplaceButton.SeriesButtonCommand = "Marketplace";
                marketplaceButton.Title = "Marketplace";
                marketplaceButton.LabelID = "#SeriesMarketplace";
                mp.HeaderControls.Add(marketplaceButton);
            }

            // Options and Trash are added together and only for farm admins. Unlike the other
            // buttons, Trash has no LabelID; its look comes from SeriesHelper.GetTrashTemplate,
            // with the accent background and a maximum height of 28 units.
            if (GlobalSecurityConfiguration.Instance.CurrentUser.IsFarmAdmin)
            {
                SeriesDimensionButton st = new SeriesDimensionButton();
                st.SeriesButtonCommand = "Options";
                st.Title = "Options";
                st.LabelID = "#SeriesOptions";
                mp.HeaderControls.Add(st);

                SeriesDimensionButton tr = new SeriesDimensionButton();
                tr.SeriesButtonCommand = "Trash";
                tr.Title = ".";
                tr.MaxHeight = 28;
                tr.Background = SeriesColors.GlobalAccent;
                tr.Template = SeriesHelper.GetTrashTemplate();
                mp.HeaderControls.Add(tr);
            }

            // Support and Help are added for every user who passed the guards, so they always
            // close the header row.
            SeriesDimensionButton su = new SeriesDimensionButton();
            su.SeriesButtonCommand = "Support";
            su.Title = "Support";
            su.LabelID = "#SeriesSupportLabel";
            mp.HeaderControls.Add(su);

            SeriesDimensionButton hp = new SeriesDimensionButton();
            hp.SeriesButtonCommand = "Help";
            hp.Title = "?";
            hp.LabelID = "#SeriesHelp";
            mp.HeaderControls.Add(hp);

            // The dimension list receives four 40 by 40 template buttons, each tagged "Dimension",
            // in this order: HR, Process, Business, Documents. Documents alone gets a Title and
            // keeps its default VisualType.
            SeriesTemplateButton re = new SeriesTemplateButton();
            re.SeriesButtonCommand = "HR";
            re.Tag = "Dimension";
            re.Height = 40;
            re.Width = 40;
            re.Margin = new Thickness(5);
            re.VisualType = SeriesFunctionButtonTypes.ClosedClock;
            mp.DimensionList.Add(re);

            SeriesTemplateButton pe = new SeriesTemplateButton();
            pe.SeriesButtonCommand = "Process";
            pe.Tag = "Dimension";
            pe.Height = 40;
            pe.Width = 40;
            pe.Margin = new Thickness(5);
            pe.VisualType = SeriesFunctionButtonTypes.ProcessInstances;
            mp.DimensionList.Add(pe);

            SeriesTemplateButton de = new SeriesTemplateButton();
            de.SeriesButtonCommand = "Business";
            de.Tag = "Dimension";
            de.Height = 40;
            de.Width = 40;
            de.Margin = new Thickness(5);
            de.VisualType = SeriesFunctionButtonTypes.Hierarchy;
            mp.DimensionList.Add(de);

            SeriesTemplateButton dc = new SeriesTemplateButton();
            dc.SeriesButtonCommand = "Documents";
            dc.Title = "Documents";
            dc.Tag = "Dimension";
            dc.Height = 40;
            dc.Width = 40;
            dc.Margin = new Thickness(5);
            mp.DimensionList.Add(dc);

            // Favorites List
            var fav1 = new SeriesTemplateButton();
            // Favorites and Organizer both use the Tasks visual, so in the favorites list they
            // differ only by command. ProcessInstance reuses the ProcessInstances visual of the
            // Process dimension button.
            fav1.SeriesButtonCommand = "Favorites";
            fav1.Tag = "Dimension";
            fav1.Height = 40;
            fav1.Width = 40;
            fav1.Margin = new Thickness(5);
            fav1.VisualType = SeriesFunctionButtonTypes.Tasks;
            mp.FavoritesList.Add(fav1);

            var fav2 = new SeriesTemplateButton();
            fav2.SeriesButtonCommand = "Organizer";
            fav2.Tag = "Dimension";
            fav2.Height = 40;
            fav2.Width = 40;
            fav2.Margin = new Thickness(5);
            fav2.VisualType = SeriesFunctionButtonTypes.Tasks;
            mp.FavoritesList.Add(fav2);

            var fav3 = new SeriesTemplateButton();
            fav3.SeriesButtonCommand = "ProcessInstance";
            fav3.Tag = "Dimension";
            fav3.Height = 40;
            fav3.Width = 40;
            fav3.Margin = new Thickness(5);
            fav3.VisualType = SeriesFunctionButtonTypes.ProcessInstances;
            mp.FavoritesList.Add(fav3);

            // Search Suggestion List
            var ss = new SeriesTemplateButton();
            // The search button is not added to a list. It is stored as the single
            // SearchButtonPlaceHolder, so assigning it again replaces the previous one.
            ss.SeriesButtonCommand = "Search";
            ss.Tag = "Dimension";
            ss.Height = 40;
            ss.Width = 40;
            ss.Margin = new Thickness(5);
            ss.VisualType = SeriesFunctionButtonTypes.Search;
            mp.SearchButtonPlaceHolder = ss;

            // A custom template is applied only when AppConfig exists and CustomMasterPageGUID
            // both has a value and is not Guid.Empty. In every other case the page keeps its
            // default template.
            if (MBSv6AppHostServicesInstance.ME.AppConfig != null)
            {
                if (MBSv6AppHostServicesInstance.ME.AppConfig.CustomMasterPageGUID != null)
                {
                    if (MBSv6AppHostServicesInstance.ME.AppConfig.CustomMasterPageGUID != Guid.Empty)
                    {
                        try
                        {
                            // The template record is looked up per mandant, so the same GUID may
                            // resolve to a different record, or to none, under another mandant. A
                            // null result leaves the template unchanged.
                            var tp = SeriesCustomTemplate.GetItem(MBSv6AppHostServicesInstance.ME.AppConfig.CustomMasterPageGUID.Value,
                                GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

                            if (tp != null)
                            {
                                // Template holds XAML text and Key names an entry inside it. Both
                                // must be non-empty before any parsing is attempted.
                                if (!String.IsNullOrEmpty(tp.Template))
                                {
                                    if (!String.IsNullOrEmpty(tp.Key))
                                    {
                                        try
                                        {
                                            // The XAML root must be a ResourceDictionary; any
                                            // other root becomes null through the as cast and is
                                            // ignored. The entry under Key must be a
                                            // ControlTemplate. A missing key or an entry of
                                            // another type yields null, and the page keeps its
                                            // template.
                                            var ob = XamlReader.Parse(tp.Template) as ResourceDictionary;
                                            if (ob != null)
                                            {
                                                var ctrl = ob[tp.Key] as ControlTemplate;
                                                if (ctrl != null)
                                                {
                                                    mp.Template = ctrl;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Parse and lookup errors are shown in a message box
                                            // and then swallowed, so a broken template does not
                                            // stop the extension initializers below from running.
                                            MessageBox.Show(ex.Message, "Fehler beim laden der MasterPage.");
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // This outer handler catches failures of SeriesCustomTemplate.GetItem;
                            // the inner handler catches XAML problems. Both report with the same
                            // caption.
                            MessageBox.Show(ex.Message, "Fehler beim laden der MasterPage.");
                        }
                    }
                }
            }
            
            // Custom App Extensions
            mp.InitializeMasterPageExtensibleCustomAppByMasterPage();
            // Runs after the custom-app buttons are built and after every standard part above. A
            // registered MP_ control therefore replaces the header, navigation, footer or menu
            // taken from SeriesInstanceEquipment.ME. Exceptions from loading an extension are not
            // caught in this method.
            mp.InitializeMasterPageExtensibleControlsByMasterPage();
        }

        /// <summary>
        /// Back-arrow handler. It looks up the running application and its master page, then
        /// dispatches on SeriesInstance.SE.BackwardNavigation. Unknown or empty values fall to the
        /// default case, which shows SeriesInstanceEquipment.ME.Routing as the page content.
        /// </summary>
        private static void OnBackwardNavigation(object sender, RoutedEventArgs e)
        {
            var ap = SeriesHelper.GetApplication();
            // Without an application or a Series master page the handler returns before the
            // switch, so BackwardNavigation is not cleared either.
            if (ap == null) return;

            var mp = ap.GetMasterPage() as SeriesMasterPageBase;
            if (mp == null) return;

            // The stored target is cleared after navigating unless doreset is turned off. Only a
            // successfully shown marketplace search result keeps the target, so pressing back
            // again from there shows the same search result.
            bool doreset = true;

            switch (SeriesInstance.SE.BackwardNavigation)
            {
                // Administration and BusinessProcessSearchResult show nothing new; they only cause
                // the value to be cleared below.
                case "Administration":
                    break;
                case "MarketplaceSearch":
                    // The marketplace targets act only when the running Application implements
                    // IMarketplace. Otherwise nothing is shown, and because doreset then stays
                    // true even for MarketplaceSearchResult, the target is cleared.
                    var im0 = Application.Current as IMarketplace;
                    if (im0 != null)
                    {
                        im0.DisplayMarketplaceSearch();
                    }
                    break;
                case "MarketplaceSearchResult":
                    var im1 = Application.Current as IMarketplace;
                    if (im1 != null)
                    {
                        im1.DisplayMarketplaceSearchResult(); 
                        doreset = false;
                    }
                    break;
                case "MarketplaceStore":
                    var im2 = Application.Current as IMarketplace;
                    if (im2 != null)
                    {
                        im2.DisplayMarketplaceStore();
                    }
                    break;
                case "Marketplace":
                    var im3 = Application.Current as IMarketplace;
                    if (im3 != null)
                    {
                        im3.DisplayMarketplace();
                    }
                    break;
                case "Content":
                    // Content and the default case do the same thing: they put the routing control
                    // back as the master page content.
                    mp.Content = SeriesInstanceEquipment.ME.Routing;
                    break;
                case "BusinessProcessSearchResult":
                    break;
                case "BusinessProcessOverview":
                    // These cases hand over to static Display calls on the process and hierarchy
                    // contexts and assign nothing to mp here.
                    SeriesProcessContext.DisplayProcessOverview();
                    break;
                case "BusinessHierarchyOverview":
                    SeriesBusinessHierarchyContext.DisplayHierarchyOverview();
                    break;
                case "BusinessProcessEdit":
                    SeriesProcessContext.DisplayProcessEdit();
                    break;
                case "OrganizerOverview":
                    // Reads the GUIDs of both the current mandant and the current user, so both
                    // must be set whenever this target is stored.
                    SeriesOrganizerHelper.BuildOrganizer(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    break;
                default:
                    mp.Content = SeriesInstanceEquipment.ME.Routing;
                    break;
            }

            if (doreset)
            {
                // Resetting to String.Empty sends the next back click to the default case, unless
                // a page stores a new target first.
                SeriesInstance.SE.BackwardNavigation = String.Empty;
            }
        }

        /// <summary>
        /// This method builds all registered Master Page Parts for the user.
        /// The registration of customer functions is be done via Controlware Extensible in the Administration App.
        /// </summary>
        /// <param name="mp"></param>
        public static void InitializeMasterPageExtensibleControlsByMasterPage(this ISeriesMasterPage mp)
        {
            // Unlike the sibling initializers, this method does not check CurrentMandant for
            // null. Callers must make sure it is set; SeriesStandardControl does this through its
            // guard. Without AppConfig nothing is loaded.
            if (MBSv6AppHostServicesInstance.ME.AppConfig == null) return;

            // Controls are fetched per mandant and app configuration, not per form. This is what
            // separates this method from InitializeMasterPageExtensibleControlsByPageLayout, which
            // also needs a current form.
            var exts = SELLARIOJoinExtensible.GetCustomControls(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                MBSv6AppHostServicesInstance.ME.AppConfig.GUID);

            // Each record fills one master page slot. When several records share a type, the last
            // one returned wins, because each assignment replaces the previous control. NULL and
            // unknown types are skipped.
            foreach (var ext in exts)
            {
                switch (ext.ExtensibleControlType)
                {
                    case SeriesExtensibleControl.NULL:
                        break;
                    case SeriesExtensibleControl.MP_Header:
                        // Loads a control from the record's stored binary by namespace and class.
                        // Whatever comes back, null included, is assigned, so the result always
                        // replaces the slot's previous content.
                        var header = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Header = header;
                        break;
                    case SeriesExtensibleControl.MP_Before_Navigation:
                        var bevor = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.BeforeNavigation = bevor;
                        break;
                    case SeriesExtensibleControl.MP_Navigation:
                        var nav = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Navigation = nav;
                        break;
                    case SeriesExtensibleControl.MP_After_Navigation:
                        var after = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.AfterNavigation = after;
                        break;
                    case SeriesExtensibleControl.MP_Before_Menu:
                        var bevormenu = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.BeforeMenu = bevormenu;
                        break;
                    case SeriesExtensibleControl.MP_Menu:
                        var menu = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Menu = menu;
                        break;
                    case SeriesExtensibleControl.MP_After_Menu:
                        var aftermenu = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.AfterMenu = aftermenu;
                        break;
                    case SeriesExtensibleControl.MP_Action:
                        var action = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Action = action;
                        break;
                    case SeriesExtensibleControl.MP_Footer:
                        var footer = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Footer = footer;
                        break;
                    default:
                        break;
                }
            }
        }

        public static void InitializeMasterPageExtensibleCustomAppByMasterPage(this ISeriesMasterPage mp)
        {
            // All three guards return silently and leave CustomAppControls as it was.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null) return;
            if (GlobalSecurityConfiguration.Instance.CurrentUser == null) return;
            if (MBSv6AppHostServicesInstance.ME.AppConfig == null) return;

            // Records come back per mandant and app configuration. Only those whose Type equals
            // "Custom App" exactly, compared case-sensitively, become buttons; all others are
            // ignored.
            var res = SELLARIOJoinExtensible.GetCustomApps(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                MBSv6AppHostServicesInstance.ME.AppConfig.GUID);

            foreach (var item in res)
            {
                if (item.Type == "Custom App")
                {
                    // Each custom app becomes a bordered button: a 5 unit accent line under a bold
                    // SeriesFunctionButton titled from the record. The buttons are added to
                    // CustomAppControls in the order the records are returned.
                    SeriesSelectBorder bo = new SeriesSelectBorder();
                    bo.Margin = new Thickness(5, 5, 5, 1);
                    bo.BorderThickness = new Thickness(0, 0, 0, 5);
                    bo.BorderBrush = SeriesColors.GlobalAccent;

                    SeriesFunctionButton mi = new SeriesFunctionButton();
                    mi.FontWeight = FontWeights.Bold;
                    mi.Padding = new Thickness(5, 3, 5, 3);
                    mi.Title = item.Title;
                    // The registration record travels in Tag; OnCustomAppClick reads it back as
                    // SELLARIOJoinExtensible. Changing what is stored here breaks the click
                    // handler.
                    mi.Tag = item;
                    // The click handler is shared by every custom-app button; it tells them apart
                    // only through the record stored in Tag.
                    mi.Click += new RoutedEventHandler(OnCustomAppClick);
                    bo.Content = mi;
                    mp.CustomAppControls.Add(bo);
                }
            }
        }

        /// <summary>
        /// Runs the method named on the clicked button's registration record. A sender that is not
        /// a SeriesFunctionButton, a Tag that is not a SELLARIOJoinExtensible, or a null Binary all
        /// lead to nothing happening.
        /// </summary>
        private static void OnCustomAppClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var bt = sender as SeriesFunctionButton;
                if (bt != null)
                {
                    var ext = bt.Tag as SELLARIOJoinExtensible;
                    if (ext != null)
                    {
                        if (ext.Binary != null)
                        {
                            // Every exception from loading or running the method is caught by the
                            // empty handler below, so a failing custom app produces no message
                            // from here.
                            SELLARIOActivator.LoadAndRunAssemblyAsMethod(ext.Binary, ext.Namespace, ext.Class, ext.Method);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region PageLayout

        /// <summary>
        /// This methos builds a PageLayout from a PageLayoutType and an optional PageType.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ctx"></param>
        /// <param name="pagetype"></param>
        /// <returns></returns>
        public static SeriesPageLayoutBase SeriesBuildPL(SeriesPageLayoutType type, IContextMinimal ctx, 
            SeriesPageType pagetype = SeriesPageType.ElementaryNoType)
        {
            // A fresh layout is made on every call. Its layout type and page type must be in place
            // before SeriesBuild_PL_Header and SeriesBuild_PL_List run, because both branch on
            // them.
            SeriesPageLayoutBase pl = new SeriesPageLayoutBase();
            // The layout chosen by the caller is kept for every page type; ElementaryNoType is
            // also the page type a new layout already has.
            pl.PageLayoutType = type;
            pl.PageType = pagetype;
            // The context is set last, after the layout and page type, so the initialization sees
            // the type the layout was built with.
            pl.InitializeIContext(ctx);
            // The returned layout has no content yet; the SeriesBuild_PL_ extension methods fill
            // its slots afterwards.
            return pl;
        }

        /// <summary>
        /// This method builds the SeriesTaskBar for the PageLayout Header.
        /// It is public to be able to initialize it in seperate methods.
        /// </summary>
        /// <param name="pl">The PageLayout</param>
        /// <param name="commands">The app commands, A list of created commmands in XAML plus a string way</param>
        /// <param name="events">The app events, A list of created commmands in XAML plus a string way</param>
        /// <param name="IsOptionVisible">The SeriesTaskBar is hiding the Option button</param>
        /// <param name="IsDeleteVisible">The SeriesTaskBar is hiding the Delete function button</param>
        /// <param name="IsUpdateVisible">The SeriesTaskBar is hiding the Update function button</param>
        /// <param name="IsNewVisible">The SeriesTaskBar is hiding the New function button</param>
        /// <param name="IsSearchVisible">The SeriesTaskBar is hiding the Search function button</param>
        public static void SeriesBuild_PL_Header(this SeriesPageLayoutBase pl, List<KeyValuePair<string, ICommand>> commands, List<KeyValuePair<string, string>> events, 
            List<MBSv6Form> ParentFilter, bool IsOptionVisible = true,
            bool IsDeleteVisible = true, bool IsUpdateVisible = true,
            bool IsNewVisible = true, bool IsSearchVisible = true, bool IsIndividualMode = false)
        {
            // IsSearchVisible is not handed to the task bar. It only decides, at the end of this
            // method, whether the local search is attached.
            SeriesTaskBar sl = new SeriesTaskBar();
            sl.IsOptionVisible = IsOptionVisible;
            sl.IsDeleteVisible = IsDeleteVisible;
            sl.IsUpdateVisible = IsUpdateVisible;
            sl.IsNewVisible = IsNewVisible;
            sl.IsIndividualMode = IsIndividualMode;

            // A null commands list does not assign null. If the new task bar already holds a list,
            // that list is emptied; if it holds none, it stays null. Events follow the same rule
            // below.
            if (commands != null)
            {
                sl.CommandItems = commands;
            }
            else
            {
                if (sl.CommandItems != null)
                {
                    sl.CommandItems.Clear();
                }
            }

            if (events != null)
            {
                sl.EventItems = events;
            }
            else
            {
                if (sl.EventItems != null)
                {
                    sl.EventItems.Clear();
                }
            }

            // Only the listed page types receive the task bar. For every other page type the bar
            // is built and then dropped, and pl.TaskBar keeps its earlier value. The Core names
            // are those of the page types the programs pass (see SeriesPageType); the process
            // and profile pages are listed under their own names.
            switch (pl.PageType)
            {
                case SeriesPageType.ElementaryNoType:
                    pl.TaskBar = sl;
                    break;
                case SeriesPageType.Process:
                case SeriesPageType.UserProfile:
                    pl.TaskBar = sl;
                    break;
                case SeriesPageType.CoreInformation:
                    pl.TaskBar = sl;
                    break;
                case SeriesPageType.CoreInformationAction:
                    pl.TaskBar = sl;
                    break;
                case SeriesPageType.CoreDocumentation:
                    pl.TaskBar = sl;
                    break;
                case SeriesPageType.CoreDocumentationAction:
                    pl.TaskBar = sl;
                    break;
                default:
                    break;
            }

            // ParentFilter is emptied on each call, so repeated header builds do not pile up
            // filters. The resulting order is the taxonomy filter first, if added, then one list
            // filter per parent form. For example, QuarevelStandard mode with a current form and
            // two parent forms gives three filters.
            pl.ParentFilter.Clear();

            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
               // The taxonomy filter is added only in QuarevelStandard hosting mode and only when
               // a current form exists.
               if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.QuarevelStandard)
               {
                    var taxonomyFilter = new SeriesTaxonomyFilter(MBSv6AppHostServicesInstance.ME.Form.GUID);
                    pl.ParentFilter.Add(taxonomyFilter);
               }                    
            }

            if (ParentFilter != null)
            {
                foreach (var item in ParentFilter)
                {
                    // Each form contributes its GUID and Title. A null ParentFilter adds nothing,
                    // and duplicate forms produce duplicate filters.
                    var listFilter = new SeriesListFilter(item.GUID, item.Title);
                    pl.ParentFilter.Add(listFilter);
                }
            }

            // With IsSearchVisible false, pl.Search is not touched: a search set earlier on this
            // layout stays, and LocalSearch.DisplaySearch keeps its previous value. Inside the
            // branch the flag is always set to true.
            if (IsSearchVisible)
            {
                SeriesInstanceEquipment.ME.LocalSearch.DisplaySearch = IsSearchVisible;
                pl.Search = SeriesInstanceEquipment.ME.LocalSearch;
            }
        }

        /// <summary>
        /// This method builds the FileList based on the current DataBase Table.
        /// It requires the form of the MBSv6 Services. It is easy to generate via 
        /// <c> GetItemsOfMatchcode</c>, but can also be created manually.
        /// </summary>
        /// <param name="pl">The PageLayout</param>
        /// <param name="form">The MBSv6 Form</param>
        /// <param name="listtype">The ListType</param>
        /// <param name="dt">The DataTemplate, the standard data template is used if it is null</param>
        /// <param name="ItemsSourceBinding">The path to bind the collection by default the and default value is <c>Items</c></param>
        /// <param name="SelectedItemBinding">The selected item and default value is <c>SelectedItem</c></param>
        /// <param name="displayHeader">Display the header or not</param>
        /// <param name="useGroupStyle">Use the group style or not</param>
        public static void SeriesBuild_PL_List(this SeriesPageLayoutBase pl, MBSv6Form form, SeriesListType listtype, DataTemplate dt,
            string ItemsSourceBinding = "Items",
            string SelectedItemBinding = "SelectedItem",
            bool displayHeader = true, bool useGroupStyle = false)
        {
            // A null template is replaced by the standard one. The later dt checks still cover the
            // case where no standard template comes back; then no list is built.
            if (dt == null)
            {
                dt = SeriesHelper.GetStandardDataTemplate();
            }

            // Without a form nothing is built, and pl.List keeps its previous content.
            if (form != null)
            {
                // A ListAction layout always gets a Wrapping list, whatever listtype says; every
                // other layout type uses listtype. For example, ChartWrapping passed for a
                // ListAction layout still yields Wrapping.
                if (pl.PageLayoutType == SeriesPageLayoutType.ListAction)
                {
                    if (dt != null)
                    {
                        pl.List = SeriesBuilderList.BuildListHost(SeriesListType.Wrapping,
                            ItemsSourceBinding, SelectedItemBinding, form, dt, displayHeader, useGroupStyle);
                    }
                }
                else
                {
                    if (dt != null)
                    {
                        // The binding paths default to Items and SelectedItem, so a context used
                        // with the defaults must expose properties of those names.
                        pl.List = SeriesBuilderList.BuildListHost(listtype,
                            ItemsSourceBinding, SelectedItemBinding, form, dt, displayHeader, useGroupStyle);
                    }
                }
            }
        }

        /// <summary>
        /// This method builds the EditForm from a System.Type or from a
        /// MBSv6 list of the type MBSv6Column. As it is a description of a list
        /// it can be easier accessed from any application in MS v6 releases.
        /// </summary>
        /// <param name="pl">The PageLayoutBase</param>
        /// <param name="type">System.Type for development</param>
        /// <param name="columns">MBSv6 for end user</param>
        public static void SeriesBuild_PL_Edit(this SeriesPageLayoutBase pl, Type type, List<MBSv6Column> columns, bool IsManualMode = false)
        {
            // type and columns are handled independently. If both are given, two hosts are built
            // and the columns host wins because it is assigned last. IsManualMode is applied only
            // to the host built from type.
            if (type != null)
            {
                var edit = SeriesBuilderEdit.BuildEditHost(type, "Edit");
                edit.IsManualMode = IsManualMode;
                pl.Edit = edit;
            }

            if (columns != null)
            {
                var edit = SeriesBuilderEdit.BuildEditHost(columns, "Edit");
                // The columns-based editor binds its IsEnabled to the path
                // SelectedItem.ItemCheckStateInvert, so its enabled state follows the selected
                // item. The type-based editor gets no such binding.
                SELLARIOBinding.BindPropertyThis(edit, UIElement.IsEnabledProperty, "SelectedItem.ItemCheckStateInvert");
                pl.Edit = edit;
            }

            // The metadata control is placed after the editor in every hosting mode except
            // LightMode, even when neither type nor columns was given.
            if (SeriesInstance.SE.AppHostingMode != SeriesHostingMode.LightMode)
            {
                var info = new SeriesMetadataControl();
                pl.AfterEdit = info;
            }
        }

        /// <summary>
        /// This method builds the form for the related items.
        /// </summary>
        /// <param name="pl">The PageLayout</param>
        /// <param name="RelatedForms">The Collection of MBSv6Form</param>
        /// <returns></returns>
        public static StackPanel SeriesBuild_PL_Related(this SeriesPageLayoutBase pl, List<MBSv6Form> RelatedForms,
           ref List<Guid> appConfigGUIDS, List<MBSv6RelatedList> RelatedLists, 
            bool DisplayDocuments = true, string ListType = "Wrapping", string Headline = "Related",
            bool IsAssignVisible = false, bool IsRemoveVisible = false)
        {
            // The related area is a vertically scrolling StackPanel. Horizontal scrolling is
            // disabled, so children are laid out within the viewer's width.
            SeriesScrollViewer svr = new SeriesScrollViewer();
            svr.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            svr.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

            StackPanel sp = new StackPanel();
            sp.Margin = new Thickness(5);
            // isExpanded starts false and is set to false again after each use, so every expander
            // built here starts collapsed.
            bool isExpanded = false;

            SeriesHeadline shl = new SeriesHeadline();
            shl.Title = Headline;
            shl.Margin = new Thickness(0, 0, 0, 5);
            // Children follow a fixed order: headline, documents expander, one expander per
            // related form, then one per related list. For example, documents on, two forms and
            // one list give five children.
            sp.Children.Add(shl);

            if (DisplayDocuments)
            {
                // The documents section uses the method-level assign and remove flags and shows
                // the download button. It always uses ChartWrapping with the file list template.
                var taskBar = new SeriesRelatedTaskBar("Documents");
                taskBar.DownloadButtonVisibility = Visibility.Visible;
                taskBar.IsAssignVisible = IsAssignVisible;
                taskBar.IsRemoveVisible = IsRemoveVisible;

                var expander = new SeriesExpanderBase();
                expander.Margin = new Thickness(0, 0, 0, 5);
                expander.Menu = taskBar;
                expander.IsExpanded = isExpanded;
                isExpanded = false;
                expander.Header = "Documents";

                var listContainer = new SeriesListContainer();
                listContainer.IsRelatedList = true;
                listContainer.Title = String.Empty;
                listContainer.ListDataTemplate = SeriesHelper.GetDataTemplateByString(SELLARIOFile.GetListTemplate());
                listContainer.ListType = SeriesListType.ChartWrapping;

                listContainer.ItemsSourceBinding = "DocumentItems";
                listContainer.SelectedItemBinding = "SelectedDocument";
                // The documents list gets its own document context for the current mandant and
                // user, bound through DocumentItems and SelectedDocument, so both mandant and user
                // must be set whenever DisplayDocuments is true.
                listContainer.DataContext = new SELLARIODocumentContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, "Documents", "");
                expander.Content = listContainer;
                sp.Children.Add(expander);
            }

            if (RelatedForms != null)
            {
                foreach (var item in RelatedForms)
                {
                    // Related form expanders hide the download button, share the ExpandGroup
                    // "Automatic Related List" and always use ChartWrapping; the ListType argument
                    // does not apply to them.
                    var taskBar = new SeriesRelatedTaskBar(item);
                    taskBar.DownloadButtonVisibility = Visibility.Collapsed;
                    taskBar.IsAssignVisible = IsAssignVisible;
                    taskBar.IsRemoveVisible = IsRemoveVisible;

                    var expander = new SeriesExpanderBase();
                    expander.Margin = new Thickness(0, 0, 0, 5);
                    expander.Menu = taskBar;
                    expander.ExpandGroup = "Automatic Related List";
                    expander.RunExpandedEvent = true;
                    expander.Action = new Control();
                    expander.IsExpanded = isExpanded;
                    isExpanded = false;
                    expander.Header = item.Title;
                    // appConfigGUIDS is passed by reference to each call, so anything the builder
                    // assigns to it is visible when the next form is built and to the caller after
                    // return.
                    expander.Content = SeriesBuilderList.BuildRelatedListHost(SeriesListType.ChartWrapping, item, 
                        ref appConfigGUIDS);
                    sp.Children.Add(expander);
                }
            }

            if (RelatedLists != null)
            {
                // Diese Daten werden für das Edit als Liste benutzt um über die UnitID dei ItemID zu bestimmen
                // Achtung, diese Liste muss in dev in pl erstellt werden,  sie enthält kein Control 
                // und wird extra abgelegt
                pl.RelatedLists = RelatedLists;

                for (int i = 0; i < RelatedLists.Count; i++)
                {
                    // Each manual list takes its New, Delete, Assign and Remove visibility from
                    // its own record; the method-level IsAssignVisible and IsRemoveVisible are not
                    // used here.
                    var taskBar = new SeriesRelatedTaskBar(RelatedLists[i].ItemType);
                    taskBar.DownloadButtonVisibility = Visibility.Collapsed;

                    taskBar.IsNewVisible = RelatedLists[i].IsNewVisible;
                    taskBar.IsDeleteVisible = RelatedLists[i].IsDeleteVisible;
                    taskBar.IsAssignVisible = RelatedLists[i].IsAssignVisible;
                    taskBar.IsRemoveVisible = RelatedLists[i].IsRemoveVisible;

                    // Only the item type "invoice", matched exactly and case-sensitively, turns
                    // the download button back on.
                    if (RelatedLists[i].ItemType == "invoice")
                    {
                        taskBar.DownloadButtonVisibility = Visibility.Visible;
                    }

                    // The column-order control is added only for a list with ItemsSource
                    // "ColumnItems" and Title "Columns" while the current form's title is "Form".
                    // The form is read only when the first two tests pass, so
                    // MBSv6AppHostServicesInstance.ME.Form must be set whenever such a list is
                    // passed.
                    if (RelatedLists[i].ItemsSource == "ColumnItems" && RelatedLists[i].Title == "Columns"
                        && MBSv6AppHostServicesInstance.ME.Form.Title == "Form")
                    {
                        // column order control / header control spezial
                        var sfd = new SeriesFormOrder();
                        sfd.VerticalAlignment = VerticalAlignment.Center;
                        sfd.Margin = new Thickness(3);
                        // Its Visibility is bound to SelectedItem through NullVisibilityConverter,
                        // so whether it shows follows the current selection.
                        SELLARIOBinding.BindPropertyThis(sfd, UIElement.VisibilityProperty,
                            "SelectedItem", new NullVisibilityConverter());

                        taskBar.ToAddControls.Add(sfd);
                    }

                    var expander = new SeriesExpanderBase();
                    expander.Margin = new Thickness(0, 0, 0, 5);
                    expander.Menu = taskBar;
                    // Manual lists use their own ExpandGroup, "Manual Related List", separate from
                    // the automatic form lists, and start collapsed.
                    expander.ExpandGroup = "Manual Related List";
                    expander.RunExpandedEvent = true;
                    expander.IsExpanded = false;
                    expander.Header = RelatedLists[i].Title;
                    
                    var listContainer = new SeriesListContainer();
                    listContainer.IsRelatedList = true;
                    listContainer.Title = String.Empty;

                    // Without a template on the record, the container keeps its own default
                    // template.
                    if (RelatedLists[i].ListDataTemplate != null)
                    {
                        listContainer.ListDataTemplate = RelatedLists[i].ListDataTemplate;
                    }

                    // Only the exact string "Wrapping" selects Wrapping. Any other value,
                    // including an empty or differently cased one, gives ChartWrapping.
                    switch (ListType)
                    {
                        case "Wrapping":
                            listContainer.ListType = SeriesListType.Wrapping;
                            break;
                        default:
                            listContainer.ListType = SeriesListType.ChartWrapping;
                            break;
                    }

                    // No DataContext is set on these containers, so the ItemsSource and
                    // SelectedItem paths resolve against the context the container inherits from
                    // the layout.
                    listContainer.ItemsSourceBinding = RelatedLists[i].ItemsSource;
                    listContainer.SelectedItemBinding = RelatedLists[i].SelectedItem;
                    expander.Content = listContainer;
                    sp.Children.Add(expander);
                }
            }

            // The returned StackPanel is the one now inside pl.Related, so children the caller
            // adds to it appear in the related area.
            svr.Content = sp;
            pl.Related = svr;
            return sp;
        }

        /// <summary>
        /// This method builds the Userprofile. The context can be templated,
        /// but for a standard profile the IProfile has to be set as the IContext.
        /// </summary>
        /// <param name="pl">The PageLayout</param>
        public static void SeriesBuild_PL_UserProfile(this SeriesPageLayoutBase pl,
            Control info, Control content, Control related, 
            List<MBSv6RelatedList> Lists,
            List<MBSv6RelatedList> RelatedLists)
        {
            // info is assigned even when null, which empties the List slot. content and related
            // replace their slots only when given.
            pl.List = info;

            if (content != null)
            {
                pl.Edit = content;
            }

            if (related != null)
            {
                pl.Related = related;
            }

            var headline = new SeriesHeadline();
            headline.Title = "Files and Documents";
            // A new "Files and Documents" headline is always placed before the related area.
            pl.BeforeRelated = headline;

            if (Lists != null)
            {
                // The expanders built for Lists are not placed into the layout here. Each is
                // stored on its record's List property, and the layout reaches them through
                // pl.Lists.
                pl.Lists = Lists;

                for (int i = 0; i < Lists.Count; i++)
                {
                    var taskBar = new SeriesRelatedTaskBar(Lists[i].Title);
                    taskBar.DownloadButtonVisibility = Visibility.Collapsed;

                    var expander = new SeriesExpanderBase();
                    expander.Menu = taskBar;
                    expander.Margin = new Thickness(0, 0, 0, 5);
                    expander.IsExpanded = false;
                    expander.Header = Lists[i].Title;

                    var listContainer = new SeriesListContainer();
                    listContainer.IsRelatedList = true;
                    listContainer.Title = String.Empty;
                    listContainer.ListType = SeriesListType.Wrapping;
                    listContainer.ItemsSourceBinding = Lists[i].ItemsSource;
                    listContainer.SelectedItemBinding = Lists[i].SelectedItem;

                    // Each container gets its own organizer context for the current mandant and
                    // user, keyed by the record's ItemType and Title.
                    listContainer.DataContext = new SeriesOrganizerContext(
                        GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                        GlobalSecurityConfiguration.Instance.CurrentUser.GUID, Lists[i].ItemType, Lists[i].Title);
                    expander.Content = listContainer;

                    Lists[i].List = expander;
                }
            }

            // Related lists differ from Lists: the expander has a top margin instead of a bottom
            // one, the download button is visible, and the data comes from a document context
            // bound to DocumentItems and SelectedDocument.
            if (RelatedLists != null)
            {
                pl.RelatedLists = RelatedLists;

                for (int i = 0; i < RelatedLists.Count; i++)
                {
                    var taskBar = new SeriesRelatedTaskBar(RelatedLists[i].Title);
                    taskBar.DownloadButtonVisibility = Visibility.Visible;

                    var expander = new SeriesExpanderBase();
                    expander.Menu = taskBar;
                    expander.Margin = new Thickness(0, 5, 0, 0);
                    expander.IsExpanded = false;
                    expander.Header = RelatedLists[i].Title;

                    var listContainer = new SeriesListContainer();
                    listContainer.IsRelatedList = true;
                    listContainer.Title = String.Empty;
                    listContainer.ListType = SeriesListType.Wrapping;
                    // The item type "picture" switches to the picture template; any other type
                    // keeps the container's default.
                    if (RelatedLists[i].ItemType == "picture")
                    {
                        listContainer.ListDataTemplate = SeriesDocHubHelper.GetPictureTemplate();
                    }
                    listContainer.ItemsSourceBinding = "DocumentItems";
                    listContainer.SelectedItemBinding = "SelectedDocument";

                    var ctx = new SELLARIODocumentContext(
                        GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                        GlobalSecurityConfiguration.Instance.CurrentUser.GUID, 
                        RelatedLists[i].Title, RelatedLists[i].ItemType);

                    // Documents are loaded here, while the page is built, once per related list
                    // and for the current user's GUID. Only then is the context set as
                    // DataContext, so the list already has its data when first shown.
                    ctx.LoadDocuments(GlobalSecurityConfiguration.Instance.CurrentUser.GUID);

                    listContainer.DataContext = ctx;

                    expander.Content = listContainer;

                    RelatedLists[i].List = expander;
                }
            }
        }

        /// <summary>
        /// This method builds the Search.
        /// </summary>
        /// <param name="pl"></param>
        /// <param name="input"></param>
        /// <param name="view"></param>
        public static void SeriesBuild_PL_Search(this SeriesPageLayoutBase pl,
            Control input, Control view)
        {
            // Search only fills List and Edit. A null argument leaves that slot unchanged rather
            // than clearing it.
            if (input != null)
            {
                pl.List = input;
            }

            if (view != null)
            {
                pl.Edit = view;
            }
        }

        /// <summary>
        /// This method builds the doc search.
        /// </summary>
        /// <param name="pl"></param>
        /// <param name="input"></param>
        /// <param name="view"></param>
        /// <param name="action"></param>
        public static void SeriesBuild_PL_DocSearch(this SeriesPageLayoutBase pl,
            Control input, Control view, Control action)
        {
            // Works like the search builder but also fills the Action slot; each null argument
            // leaves its slot as it was.
            if (input != null)
            {
                pl.List = input;
            }

            if (view != null)
            {
                pl.Edit = view;
            }

            if (action != null)
            {
                pl.Action = action;
            }
        }

        /// <summary>
        /// This method builds the Business Hierarchy Manager.
        /// </summary>
        /// <param name="pl"></param>
        public static void SeriesBuild_PL_Business(this SeriesPageLayoutBase pl,
            Control list, Control content, Control related, 
            List<MBSv6RelatedList> Lists,
            List<MBSv6RelatedList> RelatedLists)
        {
            // Sets the StructureLogo. list is assigned even when null, while content and related
            // are optional.
            pl.Logo = new StructureLogo();

            pl.List = list;
            if (content != null)
            {
                pl.Edit = content;
            }

            if (related != null)
            {
                pl.Related = related;
            }

            if (Lists != null)
            {
                // Lists are handled as in the profile builder, except that these expanders get no
                // margin.
                pl.Lists = Lists;

                for (int i = 0; i < Lists.Count; i++)
                {
                    var taskBar = new SeriesRelatedTaskBar(Lists[i].Title);
                    taskBar.DownloadButtonVisibility = Visibility.Collapsed;

                    var expander = new SeriesExpanderBase();
                    expander.Menu = taskBar;
                    expander.IsExpanded = false;
                    expander.Header = Lists[i].Title;

                    var listContainer = new SeriesListContainer();
                    listContainer.IsRelatedList = true;
                    listContainer.Title = String.Empty;
                    listContainer.ListType = SeriesListType.Wrapping;
                    listContainer.ItemsSourceBinding = Lists[i].ItemsSource;
                    listContainer.SelectedItemBinding = Lists[i].SelectedItem;

                    listContainer.DataContext = new SeriesOrganizerContext(
                        GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                        GlobalSecurityConfiguration.Instance.CurrentUser.GUID, Lists[i].ItemType, Lists[i].Title);
                    expander.Content = listContainer;

                    Lists[i].List = expander;
                }                
            }

            if (RelatedLists != null)
            {
                // Related lists here get no DataContext. Their task bar takes New and Delete
                // visibility, and the NewType for new items, from the record, while the download
                // button stays hidden.
                pl.RelatedLists = RelatedLists;

                for (int i = 0; i < RelatedLists.Count; i++)
                {
                    var taskBar = new SeriesRelatedTaskBar(RelatedLists[i].Title);
                    taskBar.DownloadButtonVisibility = Visibility.Collapsed;

                    taskBar.IsNewVisible = RelatedLists[i].IsNewVisible;
                    taskBar.IsDeleteVisible = RelatedLists[i].IsDeleteVisible;
                    taskBar.NewType = RelatedLists[i].AddType;

                    var expander = new SeriesExpanderBase();
                    expander.Menu = taskBar;
                    expander.IsExpanded = false;
                    expander.Header = RelatedLists[i].Title;

                    var listContainer = new SeriesListContainer();
                    listContainer.IsRelatedList = true;
                    listContainer.Title = String.Empty;
                    listContainer.ListType = SeriesListType.Wrapping;
                    listContainer.ItemsSourceBinding = RelatedLists[i].ItemsSource;
                    listContainer.SelectedItemBinding = RelatedLists[i].SelectedItem;

                    expander.Content = listContainer;

                    RelatedLists[i].List = expander;
                }
            }
        }

        /// <summary>
        /// This method builds the Process Manager.
        /// </summary>
        /// <param name="pl"></param>
        public static void SeriesBuild_PL_Process(this SeriesPageLayoutBase pl, Control list,
            Control content, Control related, List<MBSv6RelatedList> Lists,
            List<MBSv6RelatedList> RelatedLists)
        {
            // Sets the ProcessLogo and, unlike the business builder, always puts a new
            // SeriesProcessDesigner into the Action slot, replacing any earlier action.
            pl.Logo = new ProcessLogo();

            pl.List = list;
            if (content != null)
            {
                pl.Edit = content;
            }

            if (related != null)
            {
                pl.Related = related;
            }

            pl.Action = new SeriesProcessDesigner();

            if (Lists != null)
            {
                // Lists follow the same pattern as in the business builder: each record gets its
                // own organizer context, and its expander is stored on the record.
                pl.Lists = Lists;

                for (int i = 0; i < Lists.Count; i++)
                {
                    var taskBar = new SeriesRelatedTaskBar(Lists[i].Title);
                    taskBar.DownloadButtonVisibility = Visibility.Collapsed;

                    var expander = new SeriesExpanderBase();
                    expander.Menu = taskBar;
                    expander.IsExpanded = false;
                    expander.Header = Lists[i].Title;

                    var listContainer = new SeriesListContainer();
                    listContainer.IsRelatedList = true;
                    listContainer.Title = String.Empty;
                    listContainer.ListType = SeriesListType.Wrapping;
                    listContainer.ItemsSourceBinding = Lists[i].ItemsSource;
                    listContainer.SelectedItemBinding = Lists[i].SelectedItem;

                    listContainer.DataContext = new SeriesOrganizerContext(
                        GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                        GlobalSecurityConfiguration.Instance.CurrentUser.GUID, Lists[i].ItemType, Lists[i].Title);
                    expander.Content = listContainer;

                    Lists[i].List = expander;
                }
            }

            if (RelatedLists != null)
            {
                pl.RelatedLists = RelatedLists;

                // Related lists become manual edit containers, not list expanders. Only the titles
                // "Roles" and "Steps" are recognised, typed to IMBSv6Role or IMBSv6Step
                // respectively; for any other title the record's List is left as it was.
                for (int i = 0; i < RelatedLists.Count; i++)
                {
                    var editContainer = new SeriesEditContainer();
                    editContainer.IsManualMode = true;
                    editContainer.EditType = "Edit";

                    if (RelatedLists[i].Title == "Roles")
                    {       
                        editContainer.Title = "Roles";
                        editContainer.InterfaceType = typeof(IMBSv6Role);

                        RelatedLists[i].List = editContainer;
                    }

                    if (RelatedLists[i].Title == "Steps")
                    {
                        editContainer.Title = "Steps";
                        editContainer.InterfaceType = typeof(IMBSv6Step);

                        RelatedLists[i].List = editContainer;
                    }
                }
            }
        }

        /// <summary>
        /// This method builds all registered controls for the PageLayout.
        /// These can be registered via Control-ware in the Administration App.
        /// Besides the registered functions from Control-ware additional function can be 
        /// created and registered by code.
        /// </summary>
        /// <param name="pl"></param>
        public static void InitializePageLayoutExtensibleControlsByPageLayout(this ISeriesPageLayout pl)
        {
            // Page layout extensions need a mandant, an app configuration and a current form; if
            // any is missing, the method returns before querying.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null) return;
            if (MBSv6AppHostServicesInstance.ME.AppConfig == null) return;
            if (MBSv6AppHostServicesInstance.ME.Form == null) return;

            // Records are selected by mandant, app configuration and current form with an empty
            // matchcode. The two form-event initializers below run the same query.
            var exts = SELLARIOJoinExtensible.GetItemsByMatchcode(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                "", MBSv6AppHostServicesInstance.ME.AppConfig.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);

            // Each record type fills the matching layout slot. For repeated types the last record
            // returned wins, and NULL or unknown types, master page types included, are skipped.
            foreach (var ext in exts)
            {
                switch (ext.ExtensibleControlType)
                {
                    case SeriesExtensibleControl.NULL:
                        break;
                    case SeriesExtensibleControl.PL_Search:
                        // Exceptions from loading any of these controls are not caught here and
                        // stop the remaining records.
                        var search = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.Search = search;
                        break;
                    case SeriesExtensibleControl.PL_Menu:
                        var menu = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.Menu = menu;
                        break;
                    case SeriesExtensibleControl.PL_TaskBar:
                        var taskbar = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.TaskBar = taskbar;
                        break;
                    case SeriesExtensibleControl.PL_Header:
                        var header = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.Header = header;
                        break;
                    case SeriesExtensibleControl.PL_Footer:
                        var footer = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.Footer = footer;
                        break;
                    case SeriesExtensibleControl.PL_Before_List:
                        var listbevor = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.BeforeList = listbevor;
                        break;
                    case SeriesExtensibleControl.PL_After_List:
                        var listafter = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.AfterList = listafter;
                        break;
                    case SeriesExtensibleControl.PL_List:
                        var list = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.List = list;
                        break;
                    case SeriesExtensibleControl.PL_Before_Edit:
                        var editbevor = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.BeforeEdit = editbevor;
                        break;
                    case SeriesExtensibleControl.PL_After_Edit:
                        var editafter = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.AfterEdit = editafter;
                        break;
                    case SeriesExtensibleControl.PL_Edit:
                        var edit = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.Edit = edit;
                        break;
                    case SeriesExtensibleControl.PL_Before_Related:
                        var relbevor = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.BeforeRelated = relbevor;
                        break;
                    case SeriesExtensibleControl.PL_After_Related:
                        var relafter = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.AfterRelated = relafter;
                        break;
                    case SeriesExtensibleControl.PL_Related:
                        var related = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.Related = related;
                        break;
                    case SeriesExtensibleControl.PL_Before_Action:
                        var betbevor = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.BeforeAction = betbevor;
                        break;
                    case SeriesExtensibleControl.PL_After_Action:
                        var betafter = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.AfterAction = betafter;
                        break;
                    case SeriesExtensibleControl.PL_Action:
                        var action = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        pl.Action = action;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// This method builds all registered controls for the MasterPage.
        /// These can be registered via Control-ware in the Administration App.
        /// Besides the registered functions from Control-ware additional function can be 
        /// created and registered by code.
        /// For the MasterPage this is mostly used for the Header and for the main Menu.
        /// </summary>
        /// <param name="mp"></param>
        public static void InitializeMasterPageExtensibleControlsByPageLayout(this ISeriesMasterPage mp)
        {
            // Uses the same query as the page layout initializer, so these master page parts
            // depend on the current form. The mapping from types to slots matches
            // InitializeMasterPageExtensibleControlsByMasterPage.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null) return;
            if (MBSv6AppHostServicesInstance.ME.AppConfig == null) return;
            if (MBSv6AppHostServicesInstance.ME.Form == null) return;

            var exts = SELLARIOJoinExtensible.GetItemsByMatchcode(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                "", MBSv6AppHostServicesInstance.ME.AppConfig.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);

            foreach (var ext in exts)
            {
                switch (ext.ExtensibleControlType)
                {
                    case SeriesExtensibleControl.NULL:
                        break;
                    case SeriesExtensibleControl.MP_Header:
                        var header = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Header = header;
                        break;
                    case SeriesExtensibleControl.MP_Before_Navigation:
                        var bevor = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.BeforeNavigation = bevor;
                        break;
                    case SeriesExtensibleControl.MP_Navigation:
                        var nav = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Navigation = nav;
                        break;
                    case SeriesExtensibleControl.MP_After_Navigation:
                        var after = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.AfterNavigation = after;
                        break;
                    case SeriesExtensibleControl.MP_Before_Menu:
                        var bevormenu = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.BeforeMenu = bevormenu;
                        break;
                    case SeriesExtensibleControl.MP_Menu:
                        var menu = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Menu = menu;
                        break;
                    case SeriesExtensibleControl.MP_After_Menu:
                        var aftermenu = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.AfterMenu = aftermenu;
                        break;
                    case SeriesExtensibleControl.MP_Action:
                        var action = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Action = action;
                        break;
                    case SeriesExtensibleControl.MP_Footer:
                        var footer = SELLARIOActivator.LoadAndRunAssemblyAsControl(ext.Binary, ext.Namespace, ext.Class);
                        mp.Footer = footer;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region Extensible Events

        /// <summary>
        /// This method builds all registered events when the PageLayout gets loading.
        /// </summary>
        /// <param name="pl">The ISeriesPageLayout</param>
        public static void InitializePageLayoutExtensibleEventsByPageLayoutLoading(
            this ISeriesPageLayout pl)
        {
            // Runs the form-loading events registered for the current form. Loaded events in the
            // same result are skipped here and handled by the loaded initializer.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null) return;
            if (MBSv6AppHostServicesInstance.ME.AppConfig == null) return;
            if (MBSv6AppHostServicesInstance.ME.Form == null) return;

            var exts = SELLARIOJoinExtensible.GetItemsByMatchcode(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                "", MBSv6AppHostServicesInstance.ME.AppConfig.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);

            foreach (var ext in exts)
            {
                // action is declared inside the loop, so it is null whenever the async case checks
                // it, and one new delegate is created per record.
                Action action = null;

                switch (ext.ExtensibleEventType)
                {
                    case SeriesExtensibleFormEvent.NULL:
                        break;
                    case SeriesExtensibleFormEvent.FormLoadingSync:
                        // Sync events run immediately, in record order; one that throws stops the
                        // rest of the loop and propagates to the caller.
                        SELLARIOActivator.LoadAndRunAssemblyAsMethod(ext.Binary, ext.Namespace, ext.Class, ext.Method);
                        break;
                    case SeriesExtensibleFormEvent.FormLoadingAsync:
                        // Async events are queued on the main window's dispatcher at SystemIdle,
                        // so they run after higher-priority work such as layout and input. This
                        // method returns without waiting, and their exceptions surface on the
                        // dispatcher, not here. The main window must exist for this case.
                        var disp = Application.Current.MainWindow.Dispatcher;
                        if (action == null) action = delegate { SELLARIOActivator.LoadAndRunAssemblyAsMethod(ext.Binary, ext.Namespace, ext.Class, ext.Method); };
                        disp.BeginInvoke(DispatcherPriority.SystemIdle, action);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// This method builds all registered events when the PageLayout was loaded.
        /// </summary>
        /// <param name="pl">The ISeriesPageLayout</param>
        public static void InitializePageLayoutExtensibleEventsByPageLayoutLoaded(
            this ISeriesPageLayout pl)
        {
            // Counterpart for the loaded phase. Only FormLoadedSync and FormLoadedAsync records
            // act, with the same split: sync runs at once, async is queued.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null) return;
            if (MBSv6AppHostServicesInstance.ME.AppConfig == null) return;
            if (MBSv6AppHostServicesInstance.ME.Form == null) return;

            var exts = SELLARIOJoinExtensible.GetItemsByMatchcode(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                "", MBSv6AppHostServicesInstance.ME.AppConfig.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);

            foreach (var ext in exts)
            {
                switch (ext.ExtensibleEventType)
                {
                    case SeriesExtensibleFormEvent.NULL:
                        break;
                    case SeriesExtensibleFormEvent.FormLoadedSync:
                        // A sync loaded event runs before any queued async one, since those wait
                        // for SystemIdle.
                        SELLARIOActivator.LoadAndRunAssemblyAsMethod(ext.Binary, ext.Namespace, ext.Class, ext.Method);
                        break;
                    case SeriesExtensibleFormEvent.FormLoadedAsync:
                        // Queued at SystemIdle like the loading async events, so the method runs
                        // after the loaded page is laid out and drawn.
                        Application.Current.MainWindow.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, (Action)delegate { SELLARIOActivator.LoadAndRunAssemblyAsMethod(ext.Binary, ext.Namespace, ext.Class, ext.Method); });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// This method builds all registered events when the MasterPage gets loading.
        /// </summary>
        /// <param name="mp">The PageLayout</param>
        public static void InitializeMasterPageExtensibleEventsByPageLayout(this ISeriesMasterPage mp)
        {
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null) return;
            if (MBSv6AppHostServicesInstance.ME.AppConfig == null) return;
            if (MBSv6AppHostServicesInstance.ME.Form == null) return;
        }
        #endregion
    }
}
