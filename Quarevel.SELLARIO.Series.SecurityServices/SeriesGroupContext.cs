/*
 * Backs the group management page. Load fills the list of all groups and the list of all users;
 * selecting a group refills UserItems by calling SELLARIOUser.GetAllItems with that group's GUID.
 * Assign and remove change membership through static SELLARIOUser and SELLARIOGroup calls, then
 * refill UserItems for the same group. New and delete reload everything through Load. Each
 * operation returns false and does nothing when a selection it needs is null.
 */
using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "Group Management": all groups, the users of the selected one and all
    /// users, from which one is chosen to be assigned to the group.
    /// </summary>
    public class SeriesGroupContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOGroup> _GroupItems = new ObservableCollection<SELLARIOGroup>();
        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();
        private SELLARIOGroup _SelectedGroup;
        private SELLARIOUser _SelectedUser;
        private ObservableCollection<SELLARIOUser> _AllUserItems = new ObservableCollection<SELLARIOUser>();
        private SELLARIOUser _ChosenUser;

        public SeriesGroupContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "Group Management")
        {
            // Field initializers have already run, so the collections that Load fills exist when
            // it is called from here.
            Load();
        }

        public ObservableCollection<SELLARIOGroup> GroupItems
        {
            get { return _GroupItems; }
            set { _GroupItems = value; NotifyPropertyChanged("GroupItems"); }
        }

        public ObservableCollection<SELLARIOUser> UserItems
        {
            get { return _UserItems; }
            set { _UserItems = value; NotifyPropertyChanged("UserItems"); }
        }

        public SELLARIOGroup SelectedGroup
        {
            get { return _SelectedGroup; }
            set
            {
                // The field is set before the user list is refilled, and SelectedItem mirrors it
                // into the base context. With no group selected, null is passed instead of
                // querying.
                _SelectedGroup = value;
                SelectedItem = value;
                Fill(_UserItems, value != null ? SELLARIOUser.GetAllItems(value.GUID) : null);
                NotifyPropertyChanged("SelectedGroup");
            }
        }

        public SELLARIOUser SelectedUser
        {
            get { return _SelectedUser; }
            set { _SelectedUser = value; NotifyPropertyChanged("SelectedUser"); }
        }

        public ObservableCollection<SELLARIOUser> AllUserItems
        {
            get { return _AllUserItems; }
            set { _AllUserItems = value; NotifyPropertyChanged("AllUserItems"); }
        }

        public SELLARIOUser ChosenUser
        {
            get { return _ChosenUser; }
            set { _ChosenUser = value; NotifyPropertyChanged("ChosenUser"); }
        }

        public override void Load()
        {
            base.Load();
            Fill(_GroupItems, SELLARIOGroup.GetAllItems());
            Fill(_AllUserItems, SELLARIOUser.GetAllItems());
            // Going through the setter also resets SelectedItem and the user list, so no group
            // from before the reload stays selected.
            SelectedGroup = null;
        }

        public override bool AssignItem()
        {
            // ChosenUser comes from AllUserItems, so both a group and a chosen user must be set.
            if (_SelectedGroup == null || _ChosenUser == null) return false;
            SELLARIOUser.AssignUser2Group(_ChosenUser.GUID, _SelectedGroup.GUID);
            Fill(_UserItems, SELLARIOUser.GetAllItems(_SelectedGroup.GUID));
            return true;
        }

        public override bool RemoveItem()
        {
            // SelectedUser is picked from UserItems, the selected group's users.
            if (_SelectedGroup == null || _SelectedUser == null) return false;
            SELLARIOGroup.RemoveGroup4User(_SelectedGroup.GUID, _SelectedUser.GUID);
            Fill(_UserItems, SELLARIOUser.GetAllItems(_SelectedGroup.GUID));
            return true;
        }

        protected override bool NewItem()
        {
            SELLARIOGroup item = SELLARIOGroup.CreateItem("New Group", string.Empty);
            Load();
            // This must follow Load, because Load sets the selection back to null.
            SelectedGroup = item;
            return true;
        }

        protected override bool SaveItem()
        {
            // Writes the Title and Description edited through the SelectedGroup bindings.
            if (_SelectedGroup == null) return false;
            SELLARIOGroup.UpdateItem(_SelectedGroup);
            return true;
        }

        protected override bool DeleteItem()
        {
            if (_SelectedGroup == null) return false;
            SELLARIOGroup.DeleteItem(_SelectedGroup.GUID);
            // Reloading removes the deleted group from GroupItems and clears the selection.
            Load();
            return true;
        }
    }
}
