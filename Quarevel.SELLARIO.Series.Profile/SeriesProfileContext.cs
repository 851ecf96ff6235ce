/*
 * Holds the view state of the user profile pages and turns profile commands raised through the
 * shared SeriesGlobalContext.ME into page changes and saves. The constructor subscribes to the
 * global item and button events and to its own PropertyChanged, and Dispose detaches the two
 * global handlers, so a context must be disposed once its page is gone. A non-empty Matchcode
 * fills three search columns. Choosing a user in any column, or in SelectedUser, resets the lazily
 * loaded groups, picks the matching business hierarchy and redraws the overview page. Saving
 * copies the chosen hierarchy onto the user, stores it through SELLARIOUser.UpdateItem and shows
 * the overview again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;


namespace Quarevel.SELLARIO.Series.Profile
{
    public class SeriesProfileContext : SeriesBaseContext, IContextMinimal
    {
        #region Construction
        public SeriesProfileContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // The handlers go on the process-wide SeriesGlobalContext.ME, so every live context
            // receives every item update and button click until its Dispose removes them.
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
            // Listening to its own notifications means any PropertyChanged raised for Matchcode
            // starts the search in OnCurrentPropertyChanged.
            this.PropertyChanged += new PropertyChangedEventHandler(OnCurrentPropertyChanged);
        }
        #endregion


        #region Worker

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
        }

        /// <summary>
        /// Dispatches on the e.Command string. A click already marked Handled by another subscriber
        /// is ignored. Every recognised command except a save with no selected user marks the click
        /// handled, so later subscribers skip it.
        /// </summary>
        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled) return;

            // The click is consumed even when Matchcode is empty; in that case the page is left
            // unchanged.
            if (e.Command == "Search4Employee")
            {
                if (!string.IsNullOrEmpty(this.Matchcode))
                {
                    SeriesApplication application = SeriesHelper.GetApplication();
                    ISeriesMasterPage seriesMasterPage = application.GetMasterPage() as ISeriesMasterPage;
                    if (seriesMasterPage != null)
                    {
                        // Only the page is swapped here; UserItems1 to UserItems3 were already
                        // filled when Matchcode changed.
                        SeriesPageLayoutBase list = new SeriesPageLayoutBase { PageType = SeriesPageType.UserProfile };
                        SeriesHRResult searchUnit = new SeriesHRResult();
                        
                        list.List = searchUnit;
                        seriesMasterPage.Content = list;
                    }
                }

                e.Handled = true;
                return;
            }

            // No return follows, so the click also passes the later command checks, none of which
            // can match this same string.
            if (e.Command == "editUserProfile")
            {
                this.DisplayEditUserProfile();
                e.Handled = true;
            }

            if (e.Command == "SaveUserProfile")
            {
                // Without a selected user nothing is saved and the click stays unhandled, yet the
                // method still returns.
                if (this.SelectedUser != null)
                {
                    // A cleared hierarchy selection is written as null, so saving removes the
                    // user's hierarchy link instead of keeping the old one.
                    if (this.SelectedBusinessHierarchy != null)
                    {
                        this.SelectedUser.BusinessHierarchyGUID = this.SelectedBusinessHierarchy.GUID;
                    }
                    else
                    {
                        this.SelectedUser.BusinessHierarchyGUID = null;
                    }
                    
                    // When the saved user is the signed-in one, the stored user returned by
                    // UpdateItem replaces the current user. This happens before the overview is
                    // redisplayed, so the page reads the saved state.
                    var savedUser = SELLARIOUser.UpdateItem(this.SelectedUser);
                    if (GlobalSecurityConfiguration.Instance.CurrentUser != null && GlobalSecurityConfiguration.Instance.CurrentUser.GUID == this.SelectedUser.GUID)
                    {
                        GlobalSecurityConfiguration.Instance.CurrentUser = savedUser;
                    }

                    e.Handled = true;
                    this.DisplayUserProfile();
                }
                return;
            }

            if (e.Command == "#ChangeUserProfilePassword")
            {
                // The page change is left to the global worker; only the worker type and the
                // "DisplayResetPassword" name carry values, and the other arguments are passed
                // empty.
                SeriesGlobalContext.ME.RunWorker(WorkerType.DisplayResetPasswordInMasterPage, this, "DisplayResetPassword", null, Guid.Empty, null, 0, "");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs for every property this context raises. Only a non-empty Matchcode reloads the
        /// three search columns, so clearing Matchcode leaves the previous results in place.
        /// </summary>
        private void OnCurrentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Matchcode")
            {
                if (!string.IsNullOrEmpty(this.Matchcode))
                {
                    this.LoadUsersByMatchcode();
                }
            }
        }

        #endregion

        #region User
        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();
        /// <summary>
        /// The setter swaps the collection instance, while the Load methods clear and refill
        /// whatever instance the field holds at that moment.
        /// </summary>
        public ObservableCollection<SELLARIOUser> UserItems
        {
            get
            {
                return _UserItems;
            }
            set
            {
                _UserItems = value;
                this.NotifyPropertyChanged("UserItems");
            }
        }

        private SELLARIOUser _SelectedUser;
        public SELLARIOUser SelectedUser
        {
            get
            {
                return this._SelectedUser;
            }
            // Order matters. The group list is emptied first, so the GroupItems getter reloads for
            // the new user. The hierarchy is matched before DisplayUserProfile builds the
            // overview, and the notification comes last. A null value only clears the groups and
            // keeps the previous hierarchy selection.
            set
            {
                this._SelectedUser = value;
                this._GroupItems.Clear();

                if (value != null)
                {
                    if (value.BusinessHierarchyGUID.HasValue)
                    {
                        // Reading BusinessHierarchyItems loads the list on first use; a GUID with
                        // no match in it yields null.
                        this.SelectedBusinessHierarchy = this.BusinessHierarchyItems.Where(item => item.GUID == value.BusinessHierarchyGUID.Value).FirstOrDefault();
                    }
                    else
                    {
                        this.SelectedBusinessHierarchy = null;
                    }
                    // Every non-null assignment, including the restore in LoadUsers, replaces the
                    // master page content with a new overview.
                    this.DisplayUserProfile();
                }

                this.NotifyPropertyChanged("SelectedUser");
            }
        }

        /// <summary>
        /// Reloads all users and restores the selection by GUID rather than by reference. The
        /// placeholder object plus the as cast leaves _User null when nothing was selected, so no
        /// selection is made then. A selected user missing from the new list ends up as null.
        /// </summary>
        public void LoadUsers()
        {
            object o = new object();
            if (this.SelectedUser != null)
            {
                o = this.SelectedUser;
            }

            this._UserItems.Clear();
            foreach (SELLARIOUser item in SELLARIOUser.GetAllItems())
            {
                this._UserItems.Add(item);
            }

            SELLARIOUser _User = o as SELLARIOUser;
            if (_User != null)
            {
                // Reassigning goes through the SelectedUser setter, so groups, hierarchy and the
                // overview page are refreshed as well.
                this.SelectedUser = this.UserItems.Where(item => item.GUID == _User.GUID).FirstOrDefault();
            }
        }
        #endregion

        #region User1
        private ObservableCollection<SELLARIOUser> _UserItems1 = new ObservableCollection<SELLARIOUser>();
        public ObservableCollection<SELLARIOUser> UserItems1
        {
            get
            {
                return _UserItems1;
            }
            set
            {
                _UserItems1 = value;
                this.NotifyPropertyChanged("UserItems1");
            }
        }

        private SELLARIOUser _SelectedUser1;
        /// <summary>
        /// Each of the three column selections forwards to SelectedUser, so picking from any column
        /// runs the same refresh and shows that user's overview; the other two column selections
        /// are not cleared.
        /// </summary>
        public SELLARIOUser SelectedUser1
        {
            get
            {
                return this._SelectedUser1;
            }
            set
            {
                this._SelectedUser1 = value;
                this.SelectedUser = value;
                this.NotifyPropertyChanged("SelectedUser1");
            }
        }
        #endregion

        #region User2
        private ObservableCollection<SELLARIOUser> _UserItems2 = new ObservableCollection<SELLARIOUser>();
        public ObservableCollection<SELLARIOUser> UserItems2
        {
            get
            {
                return _UserItems2;
            }
            set
            {
                _UserItems2 = value;
                this.NotifyPropertyChanged("UserItems2");
            }
        }

        private SELLARIOUser _SelectedUser2;
        public SELLARIOUser SelectedUser2
        {
            get
            {
                return this._SelectedUser2;
            }
            set
            {
                this._SelectedUser2 = value;
                this.SelectedUser = value;
                this.NotifyPropertyChanged("SelectedUser2");
            }
        }
        #endregion

        #region User3
        private ObservableCollection<SELLARIOUser> _UserItems3 = new ObservableCollection<SELLARIOUser>();
        public ObservableCollection<SELLARIOUser> UserItems3
        {
            get
            {
                return _UserItems3;
            }
            set
            {
                _UserItems3 = value;
                this.NotifyPropertyChanged("UserItems3");
            }
        }

        private SELLARIOUser _SelectedUser3;
        public SELLARIOUser SelectedUser3
        {
            get
            {
                return this._SelectedUser3;
            }
            set
            {
                this._SelectedUser3 = value;
                this.SelectedUser = value;
                this.NotifyPropertyChanged("SelectedUser3");
            }
        }

        /// <summary>
        /// Deals the matching users round-robin over three columns by index mod 3. For 7 matches,
        /// indexes 0, 3 and 6 go to UserItems1, indexes 1 and 4 go to UserItems2, and indexes 2 and
        /// 5 go to UserItems3. The loop runs up to p equal to the count, and the p &lt; i guards
        /// make that last pass add nothing.
        /// </summary>
        public void LoadUsersByMatchcode()
        {
            // The columns are cleared before the Matchcode check, so a call with an empty
            // Matchcode leaves all three empty.
            this._UserItems1.Clear();
            this._UserItems2.Clear();
            this._UserItems3.Clear();

            if (!string.IsNullOrEmpty(this.Matchcode))
            {
                List<SELLARIOUser> list = SELLARIOUser.GetAllItems(this.Matchcode);
                int p = 0;
                int i = list.Count;

                while (p <= i)
                {
                    if (p % 3 == 0)
                    {
                        if (p < i)
                        {
                            this._UserItems1.Add(list[p]);
                        }

                    }
                    if (p % 3 == 1)
                    {
                        if (p < i)
                        {
                            this._UserItems2.Add(list[p]);
                        }
                    }
                    if (p % 3 == 2)
                    {
                        if (p < i)
                        {
                            this._UserItems3.Add(list[p]);
                        }
                    }

                    p++;
                }
            }
        }

        #endregion

        #region Collegues
        private ObservableCollection<SELLARIOUser> _ColleguesItems = new ObservableCollection<SELLARIOUser>();
        public ObservableCollection<SELLARIOUser> ColleguesItems
        {
            get
            {
                return this._ColleguesItems;
            }
            set
            {
                this._ColleguesItems = value;
                this.NotifyPropertyChanged("ColleguesItems");
            }
        }

        private SELLARIOUser _SelectedCollegues;
        public SELLARIOUser SelectedCollegues
        {
            get
            {
                return this._SelectedCollegues;
            }
            // Unlike SelectedUser, this only syncs the hierarchy selection: it neither clears
            // groups nor redraws the page. The hierarchy is set before the field, so handlers of
            // that notification still see the previous colleague.
            set
            {
                if (value != null && value.BusinessHierarchyGUID.HasValue)
                {
                    this.SelectedBusinessHierarchy = this.BusinessHierarchyItems.Where(item => item.GUID == value.BusinessHierarchyGUID).FirstOrDefault();
                }
                else
                {
                    this.SelectedBusinessHierarchy = null;
                }
                this._SelectedCollegues = value;
                this.NotifyPropertyChanged("SelectedCollegues");
            }
        }

        /// <summary>
        /// Uses the same reload-and-reselect-by-GUID steps as LoadUsers over the same
        /// SELLARIOUser.GetAllItems() source. A colleague missing from the new list becomes null,
        /// which also clears the hierarchy selection.
        /// </summary>
        public void LoadColleguess()
        {
            object o = new object();
            if (this.SelectedCollegues != null)
            {
                o = this.SelectedCollegues;
            }

            this._ColleguesItems.Clear();
            foreach (SELLARIOUser item in SELLARIOUser.GetAllItems())
            {
                this._ColleguesItems.Add(item);
            }

            SELLARIOUser _Collegues = o as SELLARIOUser;
            if (_Collegues != null)
            {
                this.SelectedCollegues = this.ColleguesItems.Where(item => item.GUID == _Collegues.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region Employes

        private ObservableCollection<SELLARIOUser> _SubordinateItems = new ObservableCollection<SELLARIOUser>();
        public ObservableCollection<SELLARIOUser> SubordinateItems
        {
            get
            {
                return _SubordinateItems;
            }
            set
            {
                _SubordinateItems = value;
                this.NotifyPropertyChanged("SubordinateItems");
            }
        }
        #endregion

        #region Group

        private ObservableCollection<SELLARIOGroup> _GroupItems = new ObservableCollection<SELLARIOGroup>();
        public ObservableCollection<SELLARIOGroup> GroupItems
        {
            // Loads lazily, so an empty collection triggers LoadGroups on read; this is why the
            // SelectedUser setter only clears it. With no selected user, or a user without groups,
            // each read queries again and still returns an empty list.
            get
            {
                if (this._GroupItems.Count == 0)
                {
                    this.LoadGroups();
                }

                return _GroupItems;
            }
            set
            {
                _GroupItems = value;
                this.NotifyPropertyChanged("GroupItems");
            }
        }

        private SELLARIOGroup _SelectedGroup;
        public SELLARIOGroup SelectedGroup
        {
            get
            {
                return this._SelectedGroup;
            }
            set
            {
                this._SelectedGroup = value;
                this.NotifyPropertyChanged("SelectedGroup");
            }
        }

        /// <summary>
        /// Refills the existing collection in place, so bound views see the change.
        /// PrincipalGUID.Value throws InvalidOperationException when PrincipalGUID has no value.
        /// </summary>
        public void LoadGroups()
        {
            _GroupItems.Clear();
            if (this.SelectedUser != null)
            {
                foreach (SELLARIOGroup item in SELLARIOGroup.GetAllItems(this.SelectedUser.GUID, this.PrincipalGUID.Value))
                {
                    _GroupItems.Add(item);
                }
            }
        }
        #endregion
        #region BusinessHierarchy

        private ObservableCollection<MBSv6BusinessHierarchy> _BusinessHierarchyItems = new ObservableCollection<MBSv6BusinessHierarchy>();
        public ObservableCollection<MBSv6BusinessHierarchy> BusinessHierarchyItems
        {
            // Lazy like GroupItems, so the first SelectedUser or SelectedCollegues assignment that
            // looks up a hierarchy triggers the load; an empty result is fetched again on each
            // read.
            get
            {
                if (this._BusinessHierarchyItems.Count == 0)
                {
                    this.LoadBusinessHierarchy();
                }

                return _BusinessHierarchyItems;
            }
            set
            {
                _BusinessHierarchyItems = value;
                this.NotifyPropertyChanged("BusinessHierarchyItems");
            }
        }

        private MBSv6BusinessHierarchy _SelectedBusinessHierarchy;
        public MBSv6BusinessHierarchy SelectedBusinessHierarchy
        {
            get
            {
                return this._SelectedBusinessHierarchy;
            }
            set
            {
                this._SelectedBusinessHierarchy = value;
                this.NotifyPropertyChanged("SelectedBusinessHierarchy");
            }
        }

        public void LoadBusinessHierarchy()
        {
            _BusinessHierarchyItems.Clear();
            foreach (MBSv6BusinessHierarchy item in MBSv6BusinessHierarchy.GetAllItems(this.PrincipalGUID.Value, ""))
            {
                _BusinessHierarchyItems.Add(item);
            }
        }
        #endregion

        #region Helper

        /// <summary>
        /// Replaces the master page content with a fresh UserProfile layout holding a new
        /// SeriesProfileOverview. When the master page is not an ISeriesMasterPage, nothing
        /// happens.
        /// </summary>
        private void DisplayUserProfile()
        {
            SeriesApplication application = SeriesHelper.GetApplication();
            ISeriesMasterPage seriesMasterPage = application.GetMasterPage() as ISeriesMasterPage;
            if (seriesMasterPage != null)
            {
                SeriesPageLayoutBase list = new SeriesPageLayoutBase { PageType = SeriesPageType.UserProfile };

                SeriesProfileOverview userProfile = new SeriesProfileOverview();

                list.List = userProfile;
                seriesMasterPage.Content = list;
            }
        }

        /// <summary>
        /// Same steps as DisplayUserProfile, but the layout holds a new SeriesProfileEdit form.
        /// </summary>
        private void DisplayEditUserProfile()
        {
            SeriesApplication application = SeriesHelper.GetApplication();
            ISeriesMasterPage seriesMasterPage = application.GetMasterPage() as ISeriesMasterPage;
            if (seriesMasterPage != null)
            {
                SeriesPageLayoutBase list = new SeriesPageLayoutBase { PageType = SeriesPageType.UserProfile };

                SeriesProfileEdit userProfile = new SeriesProfileEdit();

                list.List = userProfile;
                seriesMasterPage.Content = list;
            }
        }
        #endregion

        /// <summary>
        /// Detaches the global handlers, so a replaced profile page no longer answers the clicks
        /// of the next one.
        /// </summary>
        public override void Dispose()
        {
            // Base cleanup runs first. Removing with newly created delegates works because
            // delegates with the same target and method compare equal.
            base.Dispose();
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
        }

    }
}
