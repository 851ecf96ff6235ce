/*
 * Two view-model contexts that load lists for data-bound views and raise change notifications when
 * their properties are set. The business hierarchy context loads the top-level entries, preselects
 * an optional parent by GUID and subscribes to the global button-click and tree-selection events
 * of SeriesGlobalContext.ME. Tree selection sets the parent, and a button command creates the new
 * entry with that parent. One command then resets the form for another entry; the other
 * unsubscribes the handlers and passes null to SeriesHelper.SetAction and SeriesHelper.SetCenter.
 * The employee context fills a user list once at construction.
 */
using System;
using System.Linq;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Business.Services;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.BusinessComponents
{
    /// <summary>
    /// Holds the form state for adding one or more business hierarchy entries under the entry in
    /// ChosenBusinessHierarchy, or at the top level when that is null.
    /// </summary>
    public class SeriesAddBusinessHierarchyContext : SeriesBaseContext
    {
        #region Members

        /// <summary>
        /// Kept from the constructor and passed unchanged as the last argument of every CreateItem
        /// call.
        /// </summary>
        private Guid appConfigGUID;
        private MBSv6BusinessHierarchy _NewBusinessHierarchy;
        private MBSv6BusinessHierarchy _ChosenBusinessHierarchy;
        /// <summary>
        /// Initialized here so LoadBusinessHierarchys can clear and refill it during the
        /// constructor.
        /// </summary>
        private ObservableCollection < MBSv6BusinessHierarchy > _BusinessHierarchyItems = new ObservableCollection < MBSv6BusinessHierarchy >();

        #endregion

        #region Constructor

        public
        SeriesAddBusinessHierarchyContext(
                                            Guid principalGUID,
                                            Guid userGUID,
                                            Guid ? parentGUID,
                                            Guid appConfig
                                         )
            : base(
                    principalGUID,
                    userGUID
                  )
        {
            appConfigGUID = appConfig;
            SelectedItem = new MBSv6BusinessHierarchy();
            NewBusinessHierarchy = new MBSv6BusinessHierarchy();
            // Loading must come before the parent lookup, because the lookup searches only the
            // loaded list. A parent GUID that is not among the top-level items gives a null
            // ChosenBusinessHierarchy.
            LoadBusinessHierarchys();
            if (parentGUID.HasValue == true)
                ChosenBusinessHierarchy = BusinessHierarchyItems.Where((item) => item.GUID == parentGUID.Value).FirstOrDefault();
            // Both handlers are attached to the shared global context, so the events reach every
            // live instance that is still subscribed.
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.TreeViewItemSelected += new SeriesItemWorker(OnTreeViewItemSelected);
        }

        ~SeriesAddBusinessHierarchyContext()
        {
            // A newly built delegate removes the earlier subscription because delegates compare
            // equal by target and method.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.TreeViewItemSelected -= new SeriesItemWorker(OnTreeViewItemSelected);
        }
        #endregion

        #region Events

        /// <summary>
        /// Both commands ignore the click when the new title is null or empty, and e.Handled then
        /// keeps its prior value. Any other command falls through untouched.
        /// </summary>
        private void
        OnClick(
                object sender,
                SeriesButtonWorkerArgs e
               )
        {
            Guid ? parentGUID;

            if (e.Command == "CreateHierarchyAndNewHierarchy")
            {
                if (string.IsNullOrEmpty(NewBusinessHierarchy.Title) == false)
                {
                    // Null means the entry is created at the top level. Otherwise it goes under
                    // the chosen entry.
                    parentGUID = null;
                    if (ChosenBusinessHierarchy != null)
                    {
                        parentGUID = ChosenBusinessHierarchy.GUID;
                    }
                    MBSv6BusinessHierarchy.CreateItem(
                                                       NewBusinessHierarchy.Title,
                                                       NewBusinessHierarchy.Description,
                                                       "",
                                                       parentGUID,
                                                       this.PrincipalGUID.Value,
                                                       appConfigGUID
                                                     );
                    // A fresh object clears the bound input fields. ChosenBusinessHierarchy is
                    // kept, so further entries go under the same parent.
                    NewBusinessHierarchy = new MBSv6BusinessHierarchy();
                    e.Handled = true;
                }
            }
            if (e.Command == "CreateHierarchyAndClose")
            {
                if (string.IsNullOrEmpty(NewBusinessHierarchy.Title) == false)
                {
                    parentGUID = null;
                    if (ChosenBusinessHierarchy != null)
                    {
                        parentGUID = ChosenBusinessHierarchy.GUID;
                    }
                    MBSv6BusinessHierarchy.CreateItem(
                                                       NewBusinessHierarchy.Title,
                                                       NewBusinessHierarchy.Description,
                                                       "",
                                                       parentGUID,
                                                       this.PrincipalGUID.Value,
                                                       appConfigGUID
                                                     );
                    NewBusinessHierarchy = new MBSv6BusinessHierarchy();                    
                    // Detaching here stops later clicks and selections from reaching this context
                    // after it has been closed.
                    SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
                    SeriesGlobalContext.ME.TreeViewItemSelected -= new SeriesItemWorker(OnTreeViewItemSelected);
                    SeriesHelper.SetAction(null);
                    SeriesHelper.SetCenter(null);
                    e.Handled = true;
                }
            }
        }

        private void
        OnTreeViewItemSelected(
                                object sender,
                                SeriesItemWorkerArgs e
                               )
        {
            // Only this command changes the parent. A null object or one of another type leaves
            // the current choice in place.
            if (e.Command == "ChosenBusinessHierarchy")
            {
                if (e.DataObject != null)
                {
                    if (e.DataObject is MBSv6BusinessHierarchy)
                    {
                        this.ChosenBusinessHierarchy = (MBSv6BusinessHierarchy)e.DataObject;
                    }
                }                
            }
        }

        #endregion

        #region Properties and Indexer

        public MBSv6BusinessHierarchy
        NewBusinessHierarchy
        {
            get
            {
                return _NewBusinessHierarchy;
            }
            set
            {
                _NewBusinessHierarchy = value;
                NotifyPropertyChanged("NewBusinessHierarchy");
            }
        }

        /// <summary>
        /// Holds the parent for new entries. The constructor preselects it, tree selection replaces
        /// it and every reload re-resolves it.
        /// </summary>
        public MBSv6BusinessHierarchy
        ChosenBusinessHierarchy
        {
            get
            {
                return _ChosenBusinessHierarchy;
            }
            set
            {
                _ChosenBusinessHierarchy = value;
                NotifyPropertyChanged("ChosenBusinessHierarchy");
            }
        }

        public ObservableCollection < MBSv6BusinessHierarchy > 
        BusinessHierarchyItems
        {
            get
            {
                return _BusinessHierarchyItems;
            }
            set
            {
                _BusinessHierarchyItems = value;
                NotifyPropertyChanged("BusinessHierarchyItems");
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Remembers the current choice, refills the list from GetAllMainItems and then re-selects
        /// by GUID. The new choice is therefore the instance now in the list. For example, if the
        /// chosen entry's GUID is missing after the reload, FirstOrDefault returns null and the
        /// choice is cleared.
        /// </summary>
        public void
        LoadBusinessHierarchys()
        {
            // A plain object rather than null. When nothing was chosen, the later "as" cast yields
            // null and the re-selection step is skipped.
            object SelectedBHItem = new object();
            if (ChosenBusinessHierarchy != null)
                SelectedBHItem = ChosenBusinessHierarchy;
            // Clearing and refilling keeps the same collection instance, so the collection's own
            // change notifications update any view already bound to it.
            _BusinessHierarchyItems.Clear();
            foreach (MBSv6BusinessHierarchy item1 in MBSv6BusinessHierarchy.GetAllMainItems(this.PrincipalGUID.Value, ""))
            {
                _BusinessHierarchyItems.Add(item1);
            }
            MBSv6BusinessHierarchy _BusinessHierarchy = SelectedBHItem as MBSv6BusinessHierarchy;
            if (_BusinessHierarchy != null)
                ChosenBusinessHierarchy = BusinessHierarchyItems.Where((item) => item.GUID == _BusinessHierarchy.GUID).FirstOrDefault();
        }

        /// <summary>
        /// Lets go of the global events when the panel or dialog that shows this context closes.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.TreeViewItemSelected -= new SeriesItemWorker(OnTreeViewItemSelected);
        }
        #endregion
    }

    /// <summary>
    /// Lists the users for picking an employee. The list is filled once during construction, and
    /// ChosenUser stays null until a value is set.
    /// </summary>
    public class SeriesAssignEmployeeContext : SeriesBaseContext
    {
        private SELLARIOUser _ChosenUser;
        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();

        public SeriesAssignEmployeeContext(
                                            Guid principalGUID,
                                            Guid userGUID,
                                            Guid? parentGUID
                                          )
            : base(
                    principalGUID,
                    userGUID
                  )
        {
            LoadUser();
        }

        public ObservableCollection<SELLARIOUser>
        UserItems
        {
            get
            {
                return _UserItems;
            }
            set
            {
                _UserItems = value;
                NotifyPropertyChanged("UserItems");
            }
        }     

        public SELLARIOUser
        ChosenUser
        {
            get
            {
                return _ChosenUser;
            }
            set
            {
                _ChosenUser = value;
                NotifyPropertyChanged("ChosenUser");
            }
        }

        /// <summary>
        /// Clears the list and refills the same instance with every user from
        /// SELLARIOUser.GetAllItems. Repeated calls therefore do not create duplicates.
        /// </summary>
        public void LoadUser()
        {
            _UserItems.Clear();
            foreach (SELLARIOUser item1 in SELLARIOUser.GetAllItems())
            {
                _UserItems.Add(item1);
            }            
        }

    }
}
