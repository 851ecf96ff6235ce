/*
 * Serves as the view model for a business hierarchy page. It loads organisational units through
 * the static MBSv6BusinessHierarchy, SELLARIOUser and MBSv6BusinessProcess calls into observable
 * collections for binding. It reacts to global button and related-item events either by swapping
 * the master page content or by opening one shared SeriesEditContainer dialog. That dialog's Add
 * command returns to Add_CMD, which reads _AddType to decide between creating a unit and assigning
 * an employee. Setting SelectedBusinessHierarchy is the hub: it reloads employees, processes,
 * children, the parent and the type flags, then shows the overview. RegisterCommands and _AddType
 * must therefore be set before the dialog is shown.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using System.Windows.Controls;
using System.Windows;
using System;
using System.Linq;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Controls.Base;


namespace Quarevel.SELLARIO.Series.BusinessComponents
{
    /// <summary>
    /// Holds a single current unit (SelectedBusinessHierarchy) plus three search columns and
    /// several related lists, all filled in place from repository calls that take
    /// PrincipalGUID.Value as their scope.
    /// </summary>
    public class SeriesBusinessHierarchyContext : SeriesBaseContext
    {
        /// <summary>
        /// Application config key received at construction. It is passed to every
        /// SeriesAddBusinessHierarchyContext and to MBSv6BusinessHierarchy.CreateItem when a new
        /// unit is stored.
        /// </summary>
        private Guid appConfigGUID;
        
        /// <summary>
        /// The base receives the principal and user keys that every later repository call reads
        /// through PrincipalGUID and UserGUID. The parent list is loaded last, so it is already
        /// filled when a later selection looks up its parent by GUID.
        /// </summary>
        public SeriesBusinessHierarchyContext(Guid principalGUID, Guid userGUID, Guid appConfig): base(principalGUID, userGUID)
        {
            // GUID of Application config data
            appConfigGUID = appConfig;

            // subscribe to needed events
            SeriesGlobalContext.ME.TreeViewItemSelected += OnTreeViewItemSelected;
            // The handlers are attached to the global SeriesGlobalContext.ME instance until
            // Dispose detaches them, which the frame does when the next page's context replaces
            // this one.
            SeriesGlobalContext.ME.RunButtonClick      += OnButtonClick;
            SeriesGlobalContext.ME.RelatedItemAdding   += OnRelatedItemAdding;

            // for Matchcode
            PropertyChanged += OnCurrentPropertyChanged;

            // reload Parent Business Hierarchy
            LoadParentBusinessHierarchy();
        }
        private void OnTreeViewItemSelected(object sender, SeriesItemWorkerArgs e)
        {
        }
        /// <summary>
        /// One container instance is reused for both the add-unit and assign-employee dialogs. Its
        /// DataContext is replaced on each open, and Add_CMD casts it back to whichever context
        /// type _AddType points to.
        /// </summary>
        private SeriesEditContainer container = new SeriesEditContainer();
        /// <summary>
        /// An empty string means "add hierarchy"; "AssignEmployee" means "assign employee". Add_CMD
        /// resets it to empty after an assignment, and "NewBusiness" when it opens the unit dialog,
        /// so an unfinished assignment does not take the next unit.
        /// </summary>
        private  string _AddType  = string.Empty;
        /// <summary>
        /// Dispatches on the command string. Each branch is a separate if, but e.Command holds one
        /// value, so at most one branch matches a single event. Most branches set Handled even when
        /// nothing could be shown. Search4Hierarchy and the display helpers leave it false when no
        /// master page (or, for search, no match code) is available.
        /// </summary>
        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            // stop whe already handled
            if (e.Handled) { return; }


            // do we need to add Business Hierarchy?
            if (e.Command == "NewBusiness" )
            {
                // The current selection, if any, is handed to the add context; with nothing
                // selected it gets null.
                Guid? hierarchyGUID = null;
                if (SelectedBusinessHierarchy != null) hierarchyGUID = SelectedBusinessHierarchy.GUID;

                // Binding must exist before the container is shown, or the dialog's Add command
                // would reach no handler. Clearing _AddType makes Add_CMD take the create-unit
                // branch even if an earlier assignment dialog was left open without being
                // confirmed.
                RegisterCommands();
                _AddType = string.Empty;
                container.InterfaceType = typeof(Quarevel.SELLARIO.v6.Business.Services.IMBSv6AddBusinessHierarchy);
                container.EditType = "Add";
                container.DataContext = new SeriesAddBusinessHierarchyContext(PrincipalGUID.Value, UserGUID.Value, hierarchyGUID, appConfigGUID); ;
                container.Title = "Create new Business Hierarchy";
                container.IsManualMode = true;

                // The host depends on the application's master page type. Master, DoubleContent,
                // TripleContent and StandardChart put the dialog on the master page's Action, and
                // every other type puts it on the page layout's Action. This list does not include
                // StandardList, which the employee dialog in OnRelatedItemAdding does count as a
                // master page type.
                SeriesApplication app = SeriesHelper.GetApplication();
                if (app.MasterPageType == SeriesMasterPageType.Master ||
                    app.MasterPageType == SeriesMasterPageType.DoubleContent ||
                    app.MasterPageType == SeriesMasterPageType.TripleContent ||
                    app.MasterPageType == SeriesMasterPageType.StandardChart)
                {
                    ISeriesMasterPage masterPage = app.GetMasterPage() as ISeriesMasterPage;
                    if (masterPage != null)
                    {
                        masterPage.Action = container;
                    }
                }
                else
                {
                    ISeriesPageLayout masterPage = app.GetPageLayout() as ISeriesPageLayout;
                    if (masterPage != null)
                    {
                        masterPage.Action = container;
                    }
                }
                // Marked handled even when neither host was found and no dialog appeared.
                e.Handled = true;
            }

            // do we need to updated Business Hierarchy?
            if (e.Command == "UpdateBusiness" )
            {
                // The edited parent comes from SelectedParentBusinessHierarchy, not from the unit
                // itself. Clearing the parent picker therefore writes a null ParentGUID before
                // UpdateItem stores the unit.
                if (SelectedBusinessHierarchy != null)
                {
                    // Set new Parent
                    if (SelectedParentBusinessHierarchy != null)
                    {
                        SelectedBusinessHierarchy.ParentGUID = SelectedParentBusinessHierarchy.GUID;
                    }
                    else
                    {
                        SelectedBusinessHierarchy.ParentGUID = null;
                    }

                    // now update data in repository
                    MBSv6BusinessHierarchy.UpdateItem(SelectedBusinessHierarchy);
                    // Clearing the selection first means LoadBusinessHierarchys finds nothing to
                    // reselect. The unit is no longer selected after an update, and the null path
                    // of the setter also switches IsLiveModus off.
                    SelectedBusinessHierarchy = null;

                    // Reloading the parent candidates before the main list keeps the parent picker
                    // in step with the stored change.
                    LoadParentBusinessHierarchy();
                    LoadBusinessHierarchys();
                }
                e.Handled = true;
            }

            // do we need to remove Business Hierarchy?
            if (e.Command == "DeleteBusiness" )
            {
                // The selection is not cleared here. LoadBusinessHierarchys then searches the
                // reloaded list for the deleted GUID; FirstOrDefault yields null when it is gone,
                // and that null clears the selection through the setter.
                if (SelectedBusinessHierarchy  != null)
                {
                    MBSv6BusinessHierarchy.DeleteItem(SelectedBusinessHierarchy.GUID, SelectedBusinessHierarchy.MandantGUID);
                    LoadParentBusinessHierarchy();
                    LoadBusinessHierarchys();
                }
                e.Handled = true;
            }

            // do we need to upload Business Image
            if (e.Command == "UploadBusinessImage")
            {
                e.Handled = true;
            }
            // do we need to upload Title Image
            if (e.Command == "UploadTitleImage")
            {
                e.Handled = true;
            }

            // do we need to run search?
            if (e.Command == "Search4Hierarchy")
            {
                // The result lists are filled by SearchHierarchy whenever Matchcode changes; this
                // branch only swaps the master page content to the search result view. With an
                // empty match code, or with no master page, the event stays unhandled.
                if (!String.IsNullOrEmpty(Matchcode))
                {
                    // create pagelayout
                    SeriesApplication app = SeriesHelper.GetApplication();
                    ISeriesMasterPage masterPage = app.GetMasterPage() as ISeriesMasterPage;
                    if (masterPage != null)
                    {
                        SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                        layout.PageType = SeriesPageType.Business;
                        SeriesBusinessHierarchySearchResult search = new SeriesBusinessHierarchySearchResult();
                        layout.List = search;
                        masterPage.Content = layout;

                        e.Handled = true;
                    }
                }
            }

            // do we need to create new Business Hierarchy Item
            if (e.Command == "CreateNewHierarchyItem")
            {
                // get MasterPage
                SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
                if (masterPage != null)
                {
                    // This path builds its own context with no preselected unit and shows it as
                    // SeriesCreateHierarchy. It does not use the shared container or
                    // RegisterCommands, so Add_CMD never sees what this dialog saves.
                    SeriesAddBusinessHierarchyContext context = new SeriesAddBusinessHierarchyContext(PrincipalGUID.Value, UserGUID.Value, null, appConfigGUID);
                    SeriesCreateHierarchy newHierarchy = new SeriesCreateHierarchy(context);
                    masterPage.Action = newHierarchy;
                    e.Handled = true;
                }
            }
            //
            // Hierarchy Pivot
            // 
            //  Hierarchy Overview
            if (e.Command == "seeHierarchyInformation")
            {
                // Each display helper returns false when no SeriesMasterPageBase is present, and
                // that value becomes Handled.
                e.Handled = DisplayHierarchyInformation();
            }
            if (e.Command == "seeHierarchyCanvas")
            {
                e.Handled = DisplayHierarchyCanvas();
            }
            if (e.Command == "seeHierarchyStrategy")
            {
                e.Handled = DisplayHierarchyStrategy();
            }
             //  Hierarchy Relations
            if (e.Command == "seeHierarchyEmployee" || e.Command == "seeHierarchyHierarchy" || e.Command == "seeAssociatedProcess" )
            {
                // All three relation commands open the same relations view.
                e.Handled = DisplayRelatedInformation();
            }

            //
            // Edit Hierarchy Pivot
            //
            //  Hierarchy Overview
            if (e.Command == "editHierarchy")
            {
                e.Handled = DisplayHierarchyEdit();
            }
            if (e.Command == "editCanvas")
            {
                e.Handled = DisplayCanvasEdit();
            }
            if (e.Command == "deleteHierarchy")
            {
                MessageBox.Show("Delete Hierarchy");
                e.Handled = true;
            }
            if (e.Command == "saveHierarchy")
            {
                MessageBox.Show("Save Hierarchy");
                e.Handled = true;
            }

            //
            // Add into Pivot
            //
            if (e.Command == "showHierarchyEmployee")
            {
                // The hierarchy app's business page lists the unit's employees and assigns new ones.
                ISeriesHierarchyApp seriesHierarchyApp = SeriesHelper.GetHierarchyApp();
                if (seriesHierarchyApp != null)
                {
                    // When a hierarchy app is available it builds the page itself, and the
                    // fallback layout below is skipped.
                    seriesHierarchyApp.BuildBusiness();
                    e.Handled = true;
                    return;
                }
                // get MasterPage
                SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
                if (masterPage != null)
                {
                    SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                    // This fallback path builds a list-type layout around a ListView that uses the
                    // standard data template.
                    layout.PageLayoutType = SeriesPageLayoutType.withList;

                    // create list
                    DataTemplate standardTemplate;
                    standardTemplate    = SeriesHelper.GetStandardDataTemplate();

                    // create List
                    SeriesListContainer list = new SeriesListContainer();
                    list.Title = "Employee";
                    list.ListType = SeriesListType.ListView;
                    list.ListDataTemplate = standardTemplate;

                    list.ItemsSourceBinding = "";
                    list.SelectedItemBinding = "";

                    layout.List = list;
                    masterPage.Content = layout;

                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Display Information
        /// </summary>
        /// <returns></returns>
        private static bool DisplayHierarchyInformation()
        {
            // get MasterPage
            SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Business;

                layout.List = new SeriesHierarchyInformation();
                masterPage.Content = layout;
                // DisplayHierarchyOverview, which the selection setter uses, does not set this
                // key; only these detail views do.
                SeriesInstance.SE.BackwardNavigation = "BusinessHierarchyOverview";
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Display BusinessCanvas
        /// </summary>
        /// <returns></returns>
        private static bool DisplayHierarchyCanvas()
        {
            // get MasterPage
            SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Business;

                layout.List = new SeriesHierarchyCanvas();
                masterPage.Content = layout;
                SeriesInstance.SE.BackwardNavigation = "BusinessHierarchyOverview";
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Display Strategy
        /// </summary>
        /// <returns></returns>
        private static bool DisplayHierarchyStrategy()
        {
            // get MasterPage
            SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Business;

                layout.List = new SeriesHierarchyStrategy();
                masterPage.Content = layout;
                SeriesInstance.SE.BackwardNavigation = "BusinessHierarchyOverview";
                return true;
            }
            else return false;
        }


        /// <summary>
        /// Display Edit Hierarchy Information
        /// </summary>
        /// <returns></returns>
        private static bool DisplayHierarchyEdit()
        {
            // get MasterPage
            SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Business;

                layout.List = new SeriesEditBusinessHierarchy();
                masterPage.Content = layout;
                SeriesInstance.SE.BackwardNavigation = "BusinessHierarchyOverview";
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Display Edit Business Canvas
        /// </summary>
        /// <returns></returns>
        private static bool DisplayCanvasEdit()
        {
            // get MasterPage
            SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Business;

                layout.List = new SeriesEditHierarchyBusinessCanvas();
                masterPage.Content = layout;
                SeriesInstance.SE.BackwardNavigation = "BusinessHierarchyOverview";
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Reacts only to "NewRelated_Employees" that carry an interface type. Any other command,
        /// or a null e.Type, leaves the event untouched and unhandled. Unlike the add-unit branch,
        /// the edited interface comes from the event.
        /// </summary>
        private void OnRelatedItemAdding(object sender, SeriesRelatedItemWorkerArgs e)
        {
            // stop if already handled
            if (e.Handled) { return; }

            // add new Employee
            if (e.Command == "NewRelated_Employees")
            {
                if (e.Type != null)
                {
                     // Add_CMD reads this value when the dialog's Add command fires, so it must be
                     // set before the container is shown.
                     _AddType = "AssignEmployee";
                        Guid? hierarchyGUID = null;
                        if (SelectedBusinessHierarchy != null)
                            hierarchyGUID = SelectedBusinessHierarchy.GUID;

                        RegisterCommands();
                        container.InterfaceType = e.Type;
                        container.EditType = "Add";
                        // The assign context receives the selected unit's GUID, or null. Add_CMD
                        // later reads its ChosenUser and attaches that user to whatever unit is
                        // selected at that moment.
                        container.DataContext = new SeriesAssignEmployeeContext(PrincipalGUID.Value, UserGUID.Value, hierarchyGUID);
                        container.Title = "Assign new Employee";
                        container.IsManualMode = true;

                        SeriesApplication app = SeriesHelper.GetApplication();
                        // This host choice matches OnButtonClick, with StandardList added to the
                        // master page types.
                        if (app.MasterPageType == SeriesMasterPageType.Master ||
                            app.MasterPageType == SeriesMasterPageType.DoubleContent ||
                            app.MasterPageType == SeriesMasterPageType.TripleContent ||
                            app.MasterPageType == SeriesMasterPageType.StandardChart ||
                            app.MasterPageType == SeriesMasterPageType.StandardList)
                        {
                            ISeriesMasterPage masterPage = app.GetMasterPage() as ISeriesMasterPage;
                            if (masterPage != null)
                            {
                                masterPage.Action = container;
                            }
                        }
                        else
                        {
                            ISeriesPageLayout masterPage = app.GetPageLayout() as ISeriesPageLayout;
                            if (masterPage != null)
                            {
                                masterPage.Action = container;
                            }
                        }
                        e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs on this object's own PropertyChanged notifications. Only a non-empty Matchcode
        /// starts a search; clearing the match code leaves the previous results in all four lists.
        /// </summary>
        private void OnCurrentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Matchcode")
            {
                if (!String.IsNullOrEmpty(Matchcode))
                {
                    SearchHierarchy();
                }
            }
        }

        #region Hierarchy Items

        /// <summary>
        /// Search for Hierarchy Items
        /// </summary>
        public void SearchHierarchy()
        {
            // All four collections are cleared and refilled in place rather than replaced. Bound
            // views therefore follow the change through collection notifications, and no
            // property-changed event is raised.
            _BusinessHierarchyItems1.Clear();
            _BusinessHierarchyItems2.Clear();
            _BusinessHierarchyItems3.Clear();
            _BusinessHierarchyItems.Clear();

            // The filtered result goes whole into the main list and is also dealt out across three
            // column lists below.
            List<MBSv6BusinessHierarchy> hierarchys = MBSv6BusinessHierarchy.GetAllItems(PrincipalGUID.Value, Matchcode);
            foreach (MBSv6BusinessHierarchy element in hierarchys)
            {
                _BusinessHierarchyItems.Add(element);
            }
            // Item i goes to column (i % 3) + 1. With 7 results, items 0, 3 and 6 go to column 1,
            // items 1 and 4 to column 2, and items 2 and 5 to column 3. The loop also runs once
            // with i equal to count, and the i < count checks make that pass add nothing. No
            // results leave all three columns empty.
            int count = hierarchys.Count;
            for (int i = 0;  i <= count; i++)
            {
                if (i % 3 == 0)
                {
                    if (i < count)
                    {
                        _BusinessHierarchyItems1.Add(hierarchys[i]);
                    }
                }
                if (i % 3 == 1)
                {
                    if (i < count)
                    {
                        _BusinessHierarchyItems2.Add(hierarchys[i]);
                    }
                }
                if (i % 3 == 2)
                {
                    if (i < count)
                    {
                        _BusinessHierarchyItems3.Add(hierarchys[i]);
                    }
                }
            }
        }

        #endregion


        #region BusinessHierarchyItems

        /// <summary>
        /// Backs the main list. SearchHierarchy and LoadBusinessHierarchys fill this field, so a
        /// collection assigned through the setter becomes the one they refill.
        /// </summary>
        private ObservableCollection<MBSv6BusinessHierarchy> _BusinessHierarchyItems = new ObservableCollection<MBSv6BusinessHierarchy>();
        /// <summary>
        /// List of BusinessHierarchy
        /// </summary>
        public ObservableCollection<MBSv6BusinessHierarchy> BusinessHierarchyItems
        {
            get { return _BusinessHierarchyItems; }
            set
            {
                _BusinessHierarchyItems = value;
                NotifyPropertyChanged("BusinessHierarchyItems");
            }
        }


        private MBSv6BusinessHierarchy _SelectedBusinessHierarchy;
        /// <summary>
        /// Selected BusinessHierarchy
        /// </summary>
        public MBSv6BusinessHierarchy SelectedBusinessHierarchy
        {
            get { return _SelectedBusinessHierarchy; }
            set
            {
                // set item
                SelectedItem                = value;
                // The field must be set before the loads, because LoadEmployee, LoadProcess and
                // LoadChildHierarchy read the unit through this property.
                _SelectedBusinessHierarchy  = value;
                if (value != null)
                {
                    LoadEmployee();
                    LoadProcess();
                    LoadChildHierarchy();
                    
                    // parent
                    if (value.ParentGUID != null)
                    {
                        // The parent is matched by GUID in the parent list; the list getter
                        // reloads it first if it is empty. A parent missing from that list gives
                        // null, which leaves the parent picker empty.
                        SelectedParentBusinessHierarchy = ParentBusinessHierarchyItems.Where(item => item.GUID == value.ParentGUID.Value).FirstOrDefault();
                    }
                    else
                    {
                        SelectedParentBusinessHierarchy = null;
                    }

                    // Runs after the lists are loaded. It sets the eight type flags from the
                    // repository and leaves IsLiveModus on, so later checkbox changes are written
                    // straight through.
                    AssociateHierarchyTypeAssociation();
                }
                else
                {
                    IsLiveModus = false;
                }

                if (value != null)
                {
                    // Each non-null selection, including a reselect after reloading, navigates to
                    // the overview page.
                    DisplayHierarchyOverview();
                }
                NotifyPropertyChanged("SelectedBusinessHierarchy");
            }
        }

        /// <summary>
        /// Reloads the main units and restores the selection. The placeholder object fails the type
        /// check below, so no reselect happens when nothing was selected. Matching is by GUID, so
        /// the selection moves to the reloaded entry. If that GUID is missing from the new list,
        /// FirstOrDefault returns null and the selection is cleared. A successful reselect runs the
        /// full setter again, reloading related data and showing the overview.
        /// </summary>
        public void LoadBusinessHierarchys()
        {
            object selectedItem = new object();
            if (SelectedBusinessHierarchy != null)
            {
                selectedItem = SelectedBusinessHierarchy;
            }
            _BusinessHierarchyItems.Clear();
            foreach (MBSv6BusinessHierarchy element in MBSv6BusinessHierarchy.GetAllMainItems(PrincipalGUID.Value, ""))
            {
                _BusinessHierarchyItems.Add(element);
            }
            // Only a previously selected unit reaches this block.
            if (selectedItem as MBSv6BusinessHierarchy != null)
            {
                MBSv6BusinessHierarchy _BusinessHierarchy = (MBSv6BusinessHierarchy)selectedItem;
                SelectedBusinessHierarchy = BusinessHierarchyItems.Where(item => item.GUID == _BusinessHierarchy.GUID).FirstOrDefault();
            }
        }
        #endregion

        #region BusinessHierarchyItems1

        /// <summary>
        /// The three column lists are filled only by SearchHierarchy; LoadBusinessHierarchys leaves
        /// them as they are.
        /// </summary>
        private ObservableCollection<MBSv6BusinessHierarchy> _BusinessHierarchyItems1 = new ObservableCollection<MBSv6BusinessHierarchy>();
        /// <summary>
        /// List of BusinessHierarchy
        /// </summary>
        public ObservableCollection<MBSv6BusinessHierarchy> BusinessHierarchyItems1
        {
            get { return _BusinessHierarchyItems1; }
            set
            {
                _BusinessHierarchyItems1 = value;
                NotifyPropertyChanged("BusinessHierarchyItems1");
            }
        }

        private MBSv6BusinessHierarchy _SelectedBusinessHierarchy1;
        /// <summary>
        /// Selected BusinessHierarchy
        /// </summary>
        public MBSv6BusinessHierarchy SelectedBusinessHierarchy1
        {
            get { return _SelectedBusinessHierarchy1; }
            set
            {
                _SelectedBusinessHierarchy1 = value;
                SelectedBusinessHierarchy = value;
                NotifyPropertyChanged("SelectedBusinessHierarchy1");
            }
        }
        #endregion

        #region BusinessHierarchyItems2

        private ObservableCollection<MBSv6BusinessHierarchy> _BusinessHierarchyItems2 = new ObservableCollection<MBSv6BusinessHierarchy>();
        /// <summary>
        /// List of BusinessHierarchy
        /// </summary>
        public ObservableCollection<MBSv6BusinessHierarchy> BusinessHierarchyItems2
        {
            get { return _BusinessHierarchyItems2; }
            set
            {
                _BusinessHierarchyItems2 = value;
                NotifyPropertyChanged("BusinessHierarchyItems2");
            }
        }

        private MBSv6BusinessHierarchy _SelectedBusinessHierarchy2;
        /// <summary>
        /// Selected BusinessHierarchy
        /// </summary>
        public MBSv6BusinessHierarchy SelectedBusinessHierarchy2
        {
            get { return _SelectedBusinessHierarchy2; }
            set
            {
                _SelectedBusinessHierarchy2 = value;
                SelectedBusinessHierarchy = value;
                NotifyPropertyChanged("SelectedBusinessHierarchy2");
            }
        }
        #endregion

        #region BusinessHierarchyItems3

        private ObservableCollection<MBSv6BusinessHierarchy> _BusinessHierarchyItems3 = new ObservableCollection<MBSv6BusinessHierarchy>();
        /// <summary>
        /// List of BusinessHierarchy
        /// </summary>
        public ObservableCollection<MBSv6BusinessHierarchy> BusinessHierarchyItems3
        {
            get { return _BusinessHierarchyItems3; }
            set
            {
                _BusinessHierarchyItems3 = value;
                NotifyPropertyChanged("BusinessHierarchyItems3");
            }
        }

        private MBSv6BusinessHierarchy _SelectedBusinessHierarchy3;
        /// <summary>
        /// Selected BusinessHierarchy
        /// </summary>
        public MBSv6BusinessHierarchy SelectedBusinessHierarchy3
        {
            get { return _SelectedBusinessHierarchy3; }
            set
            {
                _SelectedBusinessHierarchy3 = value;
                SelectedBusinessHierarchy = value;
                NotifyPropertyChanged("SelectedBusinessHierarchy3");
            }
        }
        #endregion


        #region ParentBusinessHierarchyItems

        /// <summary>
        /// Parent candidates are all units of the principal, from GetAllItems, rather than only the
        /// main ones. The getter reloads whenever the list is empty, so a principal with no units
        /// queries the repository on each read.
        /// </summary>
        private ObservableCollection<MBSv6BusinessHierarchy> _ParentBusinessHierarchyItems = new ObservableCollection<MBSv6BusinessHierarchy>();
        /// <summary>
        /// List of ParentBusinessHierarchy
        /// </summary>
        public ObservableCollection<MBSv6BusinessHierarchy> ParentBusinessHierarchyItems
        {
            get
            {
                if (_ParentBusinessHierarchyItems.Count == 0)
                {
                    LoadParentBusinessHierarchy();
                }
                return _ParentBusinessHierarchyItems;
            }
            set
            {
                _ParentBusinessHierarchyItems = value;
                NotifyPropertyChanged("ParentBusinessHierarchyItems");
            }
        }

        private MBSv6BusinessHierarchy _SelectedParentBusinessHierarchy;
        /// <summary>
        /// Selected ParentBusinessHierarchy
        /// </summary>
        public MBSv6BusinessHierarchy SelectedParentBusinessHierarchy
        {
            get {return _SelectedParentBusinessHierarchy;}
            set
            {
                _SelectedParentBusinessHierarchy = value;
                NotifyPropertyChanged("SelectedParentBusinessHierarchy");
            }
        }

        /// <summary>
        /// Cleared and refilled in place, so existing bindings keep the same collection instance.
        /// </summary>
        public void LoadParentBusinessHierarchy()
        {
            _ParentBusinessHierarchyItems.Clear();
            foreach (MBSv6BusinessHierarchy element in MBSv6BusinessHierarchy.GetAllItems(PrincipalGUID.Value, ""))
            {
                _ParentBusinessHierarchyItems.Add(element);
            }
        }
        #endregion


        #region RelatedProcessItems

        /// <summary>
        /// The getter loads lazily when empty. With no unit selected, each read calls LoadProcess,
        /// which only clears the list.
        /// </summary>
        private ObservableCollection<MBSv6BusinessProcess> _ProcessItems = new ObservableCollection<MBSv6BusinessProcess>();
        /// <summary>
        /// List of Processes of the selected Business Hierarchy
        /// </summary>
        public ObservableCollection<MBSv6BusinessProcess> RelatedProcessItems
        {
            get
            {
                if (_ProcessItems.Count == 0)
                {
                    LoadProcess();
                }
                return _ProcessItems;
            }
            set
            {
                _ProcessItems = value;
                NotifyPropertyChanged("RelatedProcessItems");
            }
        }

        private MBSv6BusinessProcess _SelectedProcess;
        /// <summary>
        /// Selected Process
        /// </summary>
        public MBSv6BusinessProcess SelectedProcess
        {
            get {return _SelectedProcess;}
            set
            {
                _SelectedProcess = value;
                if (value != null)
                {
                    ISeriesProcessApp seriesProcessApp = SeriesHelper.GetSeriesProcessApp();
                    if (seriesProcessApp != null)
                    {
                        seriesProcessApp.BuildProcessDetail(value);
                    }
                }
                NotifyPropertyChanged("SelectedProcess");
            }
        }

        /// <summary>
        /// Lists the processes of the selected unit; with no selection the list ends empty.
        /// </summary>
        public void LoadProcess()
        {
            _ProcessItems.Clear();
            if (SelectedBusinessHierarchy != null)
            {
                foreach (MBSv6BusinessProcess element in MBSv6BusinessProcess.GetAllItemsByBusinessHierarchy(PrincipalGUID.Value, SelectedBusinessHierarchy.GUID, ""))
                {
                    _ProcessItems.Add(element);
                }
            }
        }
        #endregion


        #region RelatedEmployeeItems

        /// <summary>
        /// Lazy loading works as for the process list: an empty list triggers LoadEmployee on each
        /// read.
        /// </summary>
        private ObservableCollection<SELLARIOUser> _EmployeeItems = new ObservableCollection<SELLARIOUser>();
        /// <summary>
        /// List of Employees
        /// </summary>
        public ObservableCollection<SELLARIOUser> RelatedEmployeeItems
        {
            get
            {
                if (_EmployeeItems.Count == 0)
                {
                    LoadEmployee();
                }
                return _EmployeeItems;
            }
            set
            {
                _EmployeeItems = value;
                NotifyPropertyChanged("RelatedEmployeeItems");
            }
        }

        private SELLARIOUser _SelectedEmployee;
        /// <summary>
        /// Selected Employee
        /// </summary>
        public SELLARIOUser SelectedEmployee
        {
            get {return _SelectedEmployee;}
            set
            {
                _SelectedEmployee = value;
                if (value != null)
                {
                    ISeriesHCMApp seriesHCMApp = SeriesHelper.GetSeriesHCMApp();
                    if (seriesHCMApp != null)
                    {
                        seriesHCMApp.BuildHRDetail(value);
                    }
                }
                NotifyPropertyChanged("SelectedEmployee");
            }
        }

        /// <summary>
        /// Lists the users attached to the selected unit; this is the list Add_CMD refreshes after
        /// an assignment.
        /// </summary>
        public void LoadEmployee()
        {
            _EmployeeItems.Clear();
            if (SelectedBusinessHierarchy != null)
            {
                foreach (SELLARIOUser element in SELLARIOUser.GetAllItemsByBusinessHierarchy(PrincipalGUID.Value, SelectedBusinessHierarchy.GUID))
                {
                    _EmployeeItems.Add(element);
                }
            }
        }
        #endregion


        #region ChildHierarchyItems

        /// <summary>
        /// Lazy loading works as for the other related lists.
        /// </summary>
        private ObservableCollection<MBSv6BusinessHierarchy> _ChildHierarchyItems = new ObservableCollection<MBSv6BusinessHierarchy>();
        /// <summary>
        /// List of Child Hierarchys of the selected Business Hierarchy
        /// </summary>
        public ObservableCollection<MBSv6BusinessHierarchy> ChildHierarchyItems
        {
            get
            {
                if (_ChildHierarchyItems.Count == 0)
                {
                    LoadChildHierarchy();
                }
                return _ChildHierarchyItems;
            }
            set
            {
                _ChildHierarchyItems = value;
                NotifyPropertyChanged("ChildHierarchyItems");
            }
        }

        private MBSv6BusinessHierarchy _SelectedChildHierarchy;
        /// <summary>
        /// Selected ChildHierarchy
        /// </summary>
        public MBSv6BusinessHierarchy SelectedChildHierarchy
        {
            get { return _SelectedChildHierarchy; }
            set
            {
                _SelectedChildHierarchy = value;
                if (value != null)
                {
                    ISeriesHierarchyApp seriesHierarchyApp = SeriesHelper.GetHierarchyApp();
                    if (seriesHierarchyApp != null)
                    {
                        seriesHierarchyApp.BuildHierarchyDetail(value);
                    }
                }
                NotifyPropertyChanged("SelectedChildHierarchy");
            }
        }

        /// <summary>
        /// Lists the direct children of the selected unit as returned by GetAllChildItems.
        /// </summary>
        public void LoadChildHierarchy()
        {
            _ChildHierarchyItems.Clear();
            if (SelectedBusinessHierarchy != null)
            {
                foreach (MBSv6BusinessHierarchy element in MBSv6BusinessHierarchy.GetAllChildItems(PrincipalGUID.Value, SelectedBusinessHierarchy.GUID, ""))
                {
                    _ChildHierarchyItems.Add(element);
                }
            }
        }
        #endregion

        /// <summary>
        /// Clearing first keeps Add_CMD bound to the container exactly once, however often a dialog
        /// is opened. Because the binding sits on the container, only an Add command routed through
        /// the container or its content reaches Add_CMD.
        /// </summary>
        private void RegisterCommands()
        {
            // now register POST command
            container.CommandBindings.Clear();
            CommandBinding saveCommand = new CommandBinding(SeriesCommands.Add);
            saveCommand.Executed += new ExecutedRoutedEventHandler(Add_CMD);
            container.CommandBindings.Add(saveCommand);
        }
        /// <summary>
        /// Runs when the dialog confirms and branches on _AddType. Because the empty check comes
        /// first, the assign branch resetting _AddType at its end cannot start the add branch in
        /// the same call. Whatever the branch, both possible hosts have their Action cleared at the
        /// end, which closes the dialog.
        /// </summary>
        private void Add_CMD(object sender, ExecutedRoutedEventArgs e)
        {
            // do we need to add Hierarchy
            if (_AddType == string.Empty)
            {
                // A unit is created only when the context holds an item with a title and a
                // hierarchy type and both principal and user keys are present. If any check fails,
                // nothing is stored, but the context is still disposed, the lists reload and the
                // dialog closes.
                SeriesAddBusinessHierarchyContext context = container.DataContext as SeriesAddBusinessHierarchyContext;
                if (context != null)
                {
                    MBSv6BusinessHierarchy item = context.SelectedItem as MBSv6BusinessHierarchy;
                    if (item != null)
                    {
                        if (!String.IsNullOrEmpty(item.Title))
                        {
                            if (PrincipalGUID.HasValue)
                            {
                                if (UserGUID.HasValue)
                                {
                                    if (!String.IsNullOrEmpty(item.HierarchyType))
                                    {
                                        // The new unit's parent comes from what the user chose in
                                        // the dialog, not from this page's selection; no choice
                                        // creates it with a null parent.
                                        Guid? hierarchyGUID = null;
                                        if (context.ChosenBusinessHierarchy != null)
                                        {
                                            hierarchyGUID = context.ChosenBusinessHierarchy.GUID;
                                        }

                                        MBSv6BusinessHierarchy.CreateItem(item.Title, item.Description, item.HierarchyType, hierarchyGUID, PrincipalGUID.Value, appConfigGUID);
                                    }
                                }
                            }
                        }
                    }
                    // The dialog closes below, so its context lets go of the global events.
                    context.Dispose();
                }
                // The parent list reloads before the main list. The reselect inside
                // LoadBusinessHierarchys then looks up its parent in candidates that already
                // include the new unit.
                LoadParentBusinessHierarchy();
                LoadBusinessHierarchys();
            }
            if (_AddType == "AssignEmployee")
            {
                // A null DataContext match or no chosen user leaves everything unchanged, apart
                // from the reset and close below.
                SeriesAssignEmployeeContext employeeContext = container.DataContext as SeriesAssignEmployeeContext;
                if (employeeContext != null)
                {
                    SELLARIOUser employee = employeeContext.ChosenUser;
                    if (employee != null)
                    {

                        if (SelectedBusinessHierarchy != null)
                        {
                            // Assigning means overwriting the user's unit key with the currently
                            // selected unit. The user is then stored and the employee list is
                            // refreshed. With no unit selected, the user is left unchanged.
                            employee.BusinessHierarchyGUID = SelectedBusinessHierarchy.GUID;
                            SELLARIOUser.UpdateItem(employee);
                            LoadEmployee();
                        }
                    }
                }
                _AddType = string.Empty;
            }


            // reset action
            ISeriesMasterPage masterPage = SeriesHelper.GetApplication().GetMasterPage() as ISeriesMasterPage;
            // Both hosts are cleared because the container may sit on either one, depending on the
            // master page type at the moment it was opened.
            if (masterPage != null)
            {
                masterPage.Action = null;
            }
            ISeriesPageLayout pageLayout = SeriesHelper.GetApplication().GetPageLayout() as ISeriesPageLayout;
            if (pageLayout != null)
            {
                pageLayout.Action = null;
            }
        }


        /// <summary>
        /// Display Overview Information
        /// </summary>
        /// <returns></returns>
        public static bool DisplayRelatedInformation()
        {
            // get MasterPage
            SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Business;

                SeriesHierarchyRelations use1 = new SeriesHierarchyRelations();
                layout.List = use1;
                masterPage.Content = layout;
                SeriesInstance.SE.BackwardNavigation = "BusinessHierarchyOverview";
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Called from the selection setter on each non-null selection. It replaces the master page
        /// content with the overview, sets no backward target and reports nothing when no master
        /// page exists.
        /// </summary>
        public static void DisplayHierarchyOverview()
        {
            SeriesApplication app = SeriesHelper.GetApplication();
            ISeriesMasterPage masterPage = app.GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Business;

                // create list
                SeriesBusinessHierarchyOverview list  = new SeriesBusinessHierarchyOverview();
                layout.List = list;
                masterPage.Content = layout;
            }
        }

        /// <summary>
        /// While true, each flag setter writes the change to the repository.
        /// AssociateHierarchyTypeAssociation turns it off while it resets the flags, and clearing
        /// the selection turns it off until a unit is selected again.
        /// </summary>
        internal bool IsLiveModus = false;
        #region Assignments between hierarchy and hierarchy type
        /// <summary>
        /// Each flag field mirrors whether the selected unit carries the business hierarchy type of
        /// the same title.
        /// </summary>
        private bool _IsBoard = false;
        /// <summary>
        /// Each of the eight flag setters stores the value and notifies first. Only while
        /// IsLiveModus is on does it then assign or remove the type whose title equals the property
        /// name. That title must match the case label in AssociateHierarchyTypeAssociation.
        /// </summary>
        public bool IsBoard
        {
            get { return _IsBoard; }
            set
            { 
                _IsBoard = value;
                NotifyPropertyChanged("IsBoard");
                if (IsLiveModus)
                {
                    if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsBoard");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsBoard");
                    }
                }
            }
        }

        private bool _IsManagement = false;
        /// <summary>
        /// Same pattern for the "IsManagement" type.
        /// </summary>
        public bool IsManagement
        {
            get { return _IsManagement; }
            set
            {
                _IsManagement = value;
                NotifyPropertyChanged("IsManagement");
                if (IsLiveModus)
                {
                    if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsManagement");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsManagement");
                    }
                }
            }
        }

        private bool _IsLead = false;
        /// <summary>
        /// Same pattern for the "IsLead" type.
        /// </summary>
        public bool IsLead
        {
            get { return _IsLead; }
            set
            {
                _IsLead = value;
                NotifyPropertyChanged("IsLead");
                if (IsLiveModus)
                {
                    if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsLead");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsLead");
                    }
                }
            }
        }

        private bool _IsFinance = false;
        /// <summary>
        /// Same pattern for the "IsFinance" type.
        /// </summary>
        public bool IsFinance
        {
            get { return _IsFinance; }
            set
            {
                _IsFinance = value;
                NotifyPropertyChanged("IsFinance");
                if (IsLiveModus)
                {
                    if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsFinance");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsFinance");
                    }
                }
            }
        }

        private bool _IsHCM = false;
        /// <summary>
        /// Same pattern for the "IsHCM" type.
        /// </summary>
        public bool IsHCM
        {
            get { return _IsHCM; }
            set
            {
                _IsHCM = value;
                NotifyPropertyChanged("IsHCM");
                if (IsLiveModus)
                {
                    if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsHCM");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsHCM");
                    }
                }
            }
        }

        private bool _IsSupervisor = false;
        /// <summary>
        /// Same pattern for the "IsSupervisor" type.
        /// </summary>
        public bool IsSupervisor
        {
            get { return _IsSupervisor; }
            set
            {
                _IsSupervisor = value;
                NotifyPropertyChanged("IsSupervisor");
                if (IsLiveModus)
                {
                    if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsSupervisor");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsSupervisor");
                    }
                }
            }
        }

        private bool _IsSpecialist = false;
        /// <summary>
        /// Same pattern for the "IsSpecialist" type.
        /// </summary>
        public bool IsSpecialist
        {
            get { return _IsSpecialist; }
            set
            {
                _IsSpecialist = value;
                NotifyPropertyChanged("IsSpecialist");
                if (IsLiveModus)
                {
                   if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsSpecialist");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsSpecialist");
                    }
                }
            }
        }

        private bool _IsEmployee = false;
        /// <summary>
        /// Same pattern for the "IsEmployee" type.
        /// </summary>
        public bool IsEmployee
        {
            get { return _IsEmployee; }
            set
            {
                _IsEmployee = value;
                NotifyPropertyChanged("IsEmployee");
                if (IsLiveModus)
                {
                    if (value)
                    {
                        MBSv6BusinessHierarchy.AssignBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsEmployee");
                    }
                    else
                    {
                        MBSv6BusinessHierarchy.RemoveBusinessHierarchyType(SelectedBusinessHierarchy.GUID, "IsEmployee");
                    }
                }
            } 
        }

        /// <summary>
        /// Live mode is off during the reset, so clearing the eight flags writes nothing to the
        /// repository. Live mode comes back on before the loop, so each type returned for the unit
        /// goes through its setter with writing enabled and is assigned again. Titles other than
        /// the eight case labels are ignored. For example, a unit with "IsLead" and "IsHCM" ends
        /// with only those two flags true.
        /// </summary>
        public void AssociateHierarchyTypeAssociation()
        {
            IsLiveModus = false;
            IsBoard = false;
            IsManagement = false;
            IsLead = false;
            IsFinance = false;
            IsHCM = false;
            IsSupervisor = false;
            IsSpecialist = false;
            IsEmployee = false;
            IsLiveModus = true;
            if (SelectedBusinessHierarchy != null)
            {
                foreach (SELLARIOBaseObject element in MBSv6BusinessHierarchy.GetRelatedBusinessHierarchyTypes(SelectedBusinessHierarchy.GUID))
                {
                    switch (element.Title)
                    {
                        case "IsBoard":
                            IsBoard = true;
                            break;
                        case "IsManagement":
                            IsManagement = true;
                            break;
                        case "IsLead":
                            IsLead = true;
                            break;
                        case "IsFinance":
                            IsFinance = true;
                            break;
                        case "IsHCM":
                            IsHCM = true;
                            break;
                        case "IsSupervisor":
                            IsSupervisor = true;
                            break;
                        case "IsSpecialist":
                            IsSpecialist = true;
                            break;
                        case "IsEmployee":
                            IsEmployee = true;
                            break;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Detaches the global handlers, so a replaced business page no longer takes the clicks
        /// of the next one.
        /// </summary>
        public override void Dispose()
        {
            // Removes the same three global handlers the constructor added.
            base.Dispose();
            SeriesGlobalContext.ME.TreeViewItemSelected -= OnTreeViewItemSelected;
            SeriesGlobalContext.ME.RunButtonClick      -= OnButtonClick;
            SeriesGlobalContext.ME.RelatedItemAdding   -= OnRelatedItemAdding;
        }
    }
}
