/*
 * Backs the principal management page: the list of all principals and four lists for the selected
 * one, namely its users, groups, levels and permissions. Choosing a principal through
 * SelectedPrincipal calls LoadRelated, which refills all four lists in place. The four matching
 * Selected properties only store what the page picks and drive no query. New principals are not
 * created here but through the log-on program's registration screen, and save and delete go
 * straight to the principal service.
 */
using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "Principal Management": all principals and, for the selected one, its
    /// users, groups, permission levels and permissions.
    /// </summary>
    public class SeriesPrincipalContext : SeriesSecurityBaseContext
    {
        /// <summary>
        /// The collections are created once and then only refilled, so bindings made at load keep
        /// working; the setters below replace them and raise a notification.
        /// </summary>
        private ObservableCollection<SELLARIOPrincipal> _PrincipalItems = new ObservableCollection<SELLARIOPrincipal>();
        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();
        private ObservableCollection<SELLARIOGroup> _GroupItems = new ObservableCollection<SELLARIOGroup>();
        private ObservableCollection<SELLARIOLevel> _LevelItems = new ObservableCollection<SELLARIOLevel>();
        private ObservableCollection<SELLARIOPermission> _PermissionItems = new ObservableCollection<SELLARIOPermission>();
        private SELLARIOPrincipal _SelectedPrincipal;
        private SELLARIOUser _SelectedUser;
        private SELLARIOGroup _SelectedGroup;
        private SELLARIOLevel _SelectedLevel;
        private SELLARIOPermission _SelectedPermission;

        public SeriesPrincipalContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "Principal Management")
        {
            // The lists are filled at construction, so the page binds to data that is already
            // loaded.
            Load();
        }

        public ObservableCollection<SELLARIOPrincipal> PrincipalItems
        {
            get { return _PrincipalItems; }
            set { _PrincipalItems = value; NotifyPropertyChanged("PrincipalItems"); }
        }

        public ObservableCollection<SELLARIOUser> UserItems
        {
            get { return _UserItems; }
            set { _UserItems = value; NotifyPropertyChanged("UserItems"); }
        }

        public ObservableCollection<SELLARIOGroup> GroupItems
        {
            get { return _GroupItems; }
            set { _GroupItems = value; NotifyPropertyChanged("GroupItems"); }
        }

        public ObservableCollection<SELLARIOLevel> LevelItems
        {
            get { return _LevelItems; }
            set { _LevelItems = value; NotifyPropertyChanged("LevelItems"); }
        }

        public ObservableCollection<SELLARIOPermission> PermissionItems
        {
            get { return _PermissionItems; }
            set { _PermissionItems = value; NotifyPropertyChanged("PermissionItems"); }
        }

        public SELLARIOPrincipal SelectedPrincipal
        {
            get { return _SelectedPrincipal; }
            set
            {
                _SelectedPrincipal = value;
                SelectedItem = value;
                // The related lists are refilled before SelectedPrincipal is announced, so a
                // handler of that notification sees the lists of the new principal.
                LoadRelated();
                NotifyPropertyChanged("SelectedPrincipal");
            }
        }

        public SELLARIOUser SelectedUser
        {
            get { return _SelectedUser; }
            set { _SelectedUser = value; NotifyPropertyChanged("SelectedUser"); }
        }

        public SELLARIOGroup SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; NotifyPropertyChanged("SelectedGroup"); }
        }

        public SELLARIOLevel SelectedLevel
        {
            get { return _SelectedLevel; }
            set { _SelectedLevel = value; NotifyPropertyChanged("SelectedLevel"); }
        }

        public SELLARIOPermission SelectedPermission
        {
            get { return _SelectedPermission; }
            set { _SelectedPermission = value; NotifyPropertyChanged("SelectedPermission"); }
        }

        public override void Load()
        {
            base.Load();
            Fill(_PrincipalItems, SELLARIOPrincipal.GetAllPrincipal());
            // Clearing the selection through the property also runs LoadRelated, which empties the
            // four related lists.
            SelectedPrincipal = null;
        }

        /// <summary>
        /// Without a selected principal the four related lists are empty.
        /// </summary>
        private void LoadRelated()
        {
            SELLARIOPrincipal p = _SelectedPrincipal;
            // Each list is queried separately; levels are fetched by the principal's GUID, the
            // other three by the principal object.
            Fill(_UserItems, p != null ? SELLARIOUser.GetAllUsersByPrincipal(p) : null);
            Fill(_GroupItems, p != null ? SELLARIOGroup.GetAllGroupsByPrincipal(p) : null);
            Fill(_LevelItems, p != null ? SELLARIOLevel.GetAllLevelsByPrincipal(p.GUID) : null);
            Fill(_PermissionItems, p != null ? SELLARIOPermission.GetAllPermissionsByPrincipal(p) : null);
        }

        protected override bool NewItem()
        {
            // Returns false when the log-on program is missing from the working folder, which
            // leaves the New worker unhandled; otherwise the registration runs as a separate
            // process and the list here is not reloaded.
            return StartRegistration("RegisterPrincipal");
        }

        protected override bool SaveItem()
        {
            if (_SelectedPrincipal == null) return false;
            // Writes the selected principal object back to the service; the lists are left as they
            // are.
            SELLARIOPrincipal.UpdatePrincipal(_SelectedPrincipal);
            return true;
        }

        protected override bool DeleteItem()
        {
            if (_SelectedPrincipal == null) return false;
            // Load afterwards removes the principal from the list and, through the null selection,
            // empties the related lists.
            SELLARIOPrincipal.DeletePrincipal(_SelectedPrincipal.GUID);
            Load();
            return true;
        }
    }
}
