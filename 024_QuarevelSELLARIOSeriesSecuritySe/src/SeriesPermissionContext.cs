using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "Permission Management": all permissions.
    /// </summary>
    public class SeriesPermissionContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOPermission> _PermissionItems = new ObservableCollection<SELLARIOPermission>();
        private SELLARIOPermission _SelectedPermission;

        public SeriesPermissionContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "Permission Management")
        {
            Load();
        }

        public ObservableCollection<SELLARIOPermission> PermissionItems
        {
            get { return _PermissionItems; }
        }

        public SELLARIOPermission SelectedPermission
        {
            get { return _SelectedPermission; }
            set
            {
                _SelectedPermission = value;
                SelectedItem = value;
                NotifyPropertyChanged("SelectedPermission");
            }
        }

        public override void Load()
        {
            base.Load();
            Fill(_PermissionItems, SELLARIOPermission.GetAllItems());
            SelectedPermission = null;
        }

        /// <summary>
        /// A new permission is ordered after the existing ones.
        /// </summary>
        protected override bool NewItem()
        {
            SELLARIOPermission item = SELLARIOPermission.CreateItem("New Permission", string.Empty, _PermissionItems.Count + 1);
            Load();
            SelectedPermission = item;
            return true;
        }

        protected override bool SaveItem()
        {
            if (_SelectedPermission == null) return false;
            SELLARIOPermission.UpdateItem(_SelectedPermission);
            return true;
        }

        protected override bool DeleteItem()
        {
            if (_SelectedPermission == null) return false;
            SELLARIOPermission.DeleteItem(_SelectedPermission.GUID);
            Load();
            return true;
        }
    }
}
