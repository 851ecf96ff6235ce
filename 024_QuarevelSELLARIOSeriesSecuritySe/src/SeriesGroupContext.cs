using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "Group Management": all groups and the users of the selected one.
    /// </summary>
    public class SeriesGroupContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOGroup> _GroupItems = new ObservableCollection<SELLARIOGroup>();
        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();
        private SELLARIOGroup _SelectedGroup;
        private SELLARIOUser _SelectedUser;

        public SeriesGroupContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "Group Management")
        {
            Load();
        }

        public ObservableCollection<SELLARIOGroup> GroupItems
        {
            get { return _GroupItems; }
        }

        public ObservableCollection<SELLARIOUser> UserItems
        {
            get { return _UserItems; }
        }

        public SELLARIOGroup SelectedGroup
        {
            get { return _SelectedGroup; }
            set
            {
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

        public override void Load()
        {
            base.Load();
            Fill(_GroupItems, SELLARIOGroup.GetAllItems());
            SelectedGroup = null;
        }

        protected override bool NewItem()
        {
            SELLARIOGroup item = SELLARIOGroup.CreateItem("New Group", string.Empty);
            Load();
            SelectedGroup = item;
            return true;
        }

        protected override bool SaveItem()
        {
            if (_SelectedGroup == null) return false;
            SELLARIOGroup.UpdateItem(_SelectedGroup);
            return true;
        }

        protected override bool DeleteItem()
        {
            if (_SelectedGroup == null) return false;
            SELLARIOGroup.DeleteItem(_SelectedGroup.GUID);
            Load();
            return true;
        }
    }
}
