/*
 * Backs the permission management page: the list of all permissions and, for assigning, the list
 * of all levels. Load fills both lists and clears the selection, and new and delete reload them.
 * Assign only records the relation, because the page holds no list of a permission's levels to
 * refresh. Without a RemoveItem override, the base version returns false.
 */
using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "Permission Management": all permissions and all permission levels, from
    /// which one is chosen for the selected permission to be assigned to.
    /// </summary>
    public class SeriesPermissionContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOPermission> _PermissionItems = new ObservableCollection<SELLARIOPermission>();
        private SELLARIOPermission _SelectedPermission;
        private ObservableCollection<SELLARIOLevel> _AllLevelItems = new ObservableCollection<SELLARIOLevel>();
        private SELLARIOLevel _ChosenLevel;

        public SeriesPermissionContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "Permission Management")
        {
            Load();
        }

        public ObservableCollection<SELLARIOPermission> PermissionItems
        {
            get { return _PermissionItems; }
            set { _PermissionItems = value; NotifyPropertyChanged("PermissionItems"); }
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

        public ObservableCollection<SELLARIOLevel> AllLevelItems
        {
            get { return _AllLevelItems; }
            set { _AllLevelItems = value; NotifyPropertyChanged("AllLevelItems"); }
        }

        public SELLARIOLevel ChosenLevel
        {
            get { return _ChosenLevel; }
            set { _ChosenLevel = value; NotifyPropertyChanged("ChosenLevel"); }
        }

        public override void Load()
        {
            base.Load();
            Fill(_PermissionItems, SELLARIOPermission.GetAllItems());
            Fill(_AllLevelItems, SELLARIOLevel.GetAllItems());
            // Resets both the field and the base SelectedItem through the property after the lists
            // are refilled.
            SelectedPermission = null;
        }

        public override bool AssignItem()
        {
            if (_SelectedPermission == null || _ChosenLevel == null) return false;
            // The arguments go permission first and level second, as in the level page's own
            // assign.
            SELLARIOPermission.AssignPermission2Level(_SelectedPermission.GUID, _ChosenLevel.GUID);
            return true;
        }

        /// <summary>
        /// A new permission is ordered after the existing ones.
        /// </summary>
        protected override bool NewItem()
        {
            // The order number is the count from the last Load plus one: with four permissions
            // listed, the new one gets 5.
            SELLARIOPermission item = SELLARIOPermission.CreateItem("New Permission", string.Empty, _PermissionItems.Count + 1);
            // The reload brings in the new permission and clears the selection, so selecting the
            // returned item has to come after it.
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
            // Reloading after the delete drops the removed permission and sets the selection to
            // null.
            Load();
            return true;
        }
    }
}
