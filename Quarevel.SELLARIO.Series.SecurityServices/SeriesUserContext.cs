/*
 * Backs the user management page: all users, the groups of the selected user, and all groups to
 * choose from for an assignment. Selecting a user refills its group list and, for a non-null user,
 * runs the ItemSelected worker with the user and its GUID. Assign and remove change a membership
 * and then re-read that list. New users come from the log-on program's registration screen.
 */
using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "User Management": all users, the groups of the selected one and all
    /// groups, from which one is chosen for the user to be assigned to.
    /// </summary>
    public class SeriesUserContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();
        private ObservableCollection<SELLARIOGroup> _GroupItems = new ObservableCollection<SELLARIOGroup>();
        private SELLARIOUser _SelectedUser;
        private SELLARIOGroup _SelectedGroup;
        private ObservableCollection<SELLARIOGroup> _AllGroupItems = new ObservableCollection<SELLARIOGroup>();
        private SELLARIOGroup _ChosenGroup;

        public SeriesUserContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "User Management")
        {
            // Filling at construction starts the page with no user selected, so no ItemSelected
            // worker runs yet.
            Load();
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

        public SELLARIOUser SelectedUser
        {
            get { return _SelectedUser; }
            set
            {
                _SelectedUser = value;
                SelectedItem = value;
                // Groups are read for this user within the context's principal, and a null user
                // empties the list.
                Fill(_GroupItems, value != null ? SELLARIOGroup.GetAllItems(value.GUID, PrincipalGUID.Value) : null);
                NotifyPropertyChanged("SelectedUser");
                // The page's document list (its own context) loads the documents of the user chosen.
                if (value != null)
                {
                    // Raised after the notification and only for a real user, so clearing the
                    // selection in Load sends no worker.
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ItemSelected, this, "ItemSelected", value, value.GUID);
                }
            }
        }

        public SELLARIOGroup SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; NotifyPropertyChanged("SelectedGroup"); }
        }

        public ObservableCollection<SELLARIOGroup> AllGroupItems
        {
            get { return _AllGroupItems; }
            set { _AllGroupItems = value; NotifyPropertyChanged("AllGroupItems"); }
        }

        public SELLARIOGroup ChosenGroup
        {
            get { return _ChosenGroup; }
            set { _ChosenGroup = value; NotifyPropertyChanged("ChosenGroup"); }
        }

        public override void Load()
        {
            base.Load();
            Fill(_UserItems, SELLARIOUser.GetAllItems());
            Fill(_AllGroupItems, SELLARIOGroup.GetAllItems());
            // Set through the property, so the group list is emptied too.
            SelectedUser = null;
        }

        public override bool AssignItem()
        {
            if (_SelectedUser == null || _ChosenGroup == null) return false;
            // Needs a selected user and a group chosen from AllGroupItems; the user's groups are
            // re-read afterwards.
            SELLARIOUser.AssignUser2Group(_SelectedUser.GUID, _ChosenGroup.GUID);
            Fill(_GroupItems, SELLARIOGroup.GetAllItems(_SelectedUser.GUID, PrincipalGUID.Value));
            return true;
        }

        public override bool RemoveItem()
        {
            if (_SelectedUser == null || _SelectedGroup == null) return false;
            // The arguments go group GUID first and user GUID second, the reverse of
            // AssignUser2Group.
            SELLARIOGroup.RemoveGroup4User(_SelectedGroup.GUID, _SelectedUser.GUID);
            Fill(_GroupItems, SELLARIOGroup.GetAllItems(_SelectedUser.GUID, PrincipalGUID.Value));
            return true;
        }

        protected override bool NewItem()
        {
            // Returns false when the log-on program is not found, leaving the New worker
            // unhandled; the user list is not reloaded afterwards.
            return StartRegistration("RegisterUser");
        }

        protected override bool SaveItem()
        {
            if (_SelectedUser == null) return false;
            SELLARIOUser.UpdateItem(_SelectedUser);
            return true;
        }

        protected override bool DeleteItem()
        {
            if (_SelectedUser == null) return false;
            SELLARIOUser.DeleteItem(_SelectedUser.GUID);
            // Reloading removes the deleted user from the list and clears the selection and its
            // groups.
            Load();
            return true;
        }
    }
}
