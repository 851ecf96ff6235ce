using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "User Management": all users and the groups of the selected one.
    /// </summary>
    public class SeriesUserContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();
        private ObservableCollection<SELLARIOGroup> _GroupItems = new ObservableCollection<SELLARIOGroup>();
        private SELLARIOUser _SelectedUser;
        private SELLARIOGroup _SelectedGroup;

        public SeriesUserContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "User Management")
        {
            Load();
        }

        public ObservableCollection<SELLARIOUser> UserItems
        {
            get { return _UserItems; }
        }

        public ObservableCollection<SELLARIOGroup> GroupItems
        {
            get { return _GroupItems; }
        }

        public SELLARIOUser SelectedUser
        {
            get { return _SelectedUser; }
            set
            {
                _SelectedUser = value;
                SelectedItem = value;
                Fill(_GroupItems, value != null ? SELLARIOGroup.GetAllItems(value.GUID, PrincipalGUID.Value) : null);
                NotifyPropertyChanged("SelectedUser");
            }
        }

        public SELLARIOGroup SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; NotifyPropertyChanged("SelectedGroup"); }
        }

        public override void Load()
        {
            base.Load();
            Fill(_UserItems, SELLARIOUser.GetAllItems());
            SelectedUser = null;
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
            Load();
            return true;
        }
    }
}
