/*
 * Backs the level management page: it holds the list of all levels, the permissions of the
 * selected level and the list of all permissions to choose from. Load fills the two full lists and
 * clears the selection. Setting SelectedLevel refills the permission list from the service. The
 * assign, remove, new and delete actions call the service and then refill the affected list. The
 * base class routes the page's New, Save, Delete and assign commands here and turns a true result
 * into a handled worker.
 */
using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "Level Management": all permission levels, the permissions of the
    /// selected one and all permissions, from which one is chosen to be assigned to the level.
    /// </summary>
    public class SeriesLevelContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOLevel> _LevelItems = new ObservableCollection<SELLARIOLevel>();
        private ObservableCollection<SELLARIOPermission> _PermissionItems = new ObservableCollection<SELLARIOPermission>();
        private SELLARIOLevel _SelectedLevel;
        private SELLARIOPermission _SelectedPermission;
        private ObservableCollection<SELLARIOPermission> _AllPermissionItems = new ObservableCollection<SELLARIOPermission>();
        private SELLARIOPermission _ChosenPermission;

        public SeriesLevelContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "Level Management")
        {
            // Load runs here, after the base constructor has subscribed to the command workers, so
            // the page opens with full lists and no level selected.
            Load();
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

        public SELLARIOLevel SelectedLevel
        {
            get { return _SelectedLevel; }
            set
            {
                _SelectedLevel = value;
                SelectedItem = value;
                // The list is refilled in place rather than replaced, so no PermissionItems
                // notification is raised; a null level empties the list.
                Fill(_PermissionItems, value != null ? SELLARIOPermission.GetAllPermissionsByLevel(value) : null);
                NotifyPropertyChanged("SelectedLevel");
            }
        }

        public SELLARIOPermission SelectedPermission
        {
            get { return _SelectedPermission; }
            set { _SelectedPermission = value; NotifyPropertyChanged("SelectedPermission"); }
        }

        public ObservableCollection<SELLARIOPermission> AllPermissionItems
        {
            get { return _AllPermissionItems; }
            set { _AllPermissionItems = value; NotifyPropertyChanged("AllPermissionItems"); }
        }

        public SELLARIOPermission ChosenPermission
        {
            get { return _ChosenPermission; }
            set { _ChosenPermission = value; NotifyPropertyChanged("ChosenPermission"); }
        }

        public override void Load()
        {
            base.Load();
            Fill(_LevelItems, SELLARIOLevel.GetAllItems());
            Fill(_AllPermissionItems, SELLARIOPermission.GetAllItems());
            // Going through the property, not the field, also empties PermissionItems, which would
            // otherwise still show the permissions of a level picked before the reload.
            SelectedLevel = null;
        }

        public override bool AssignItem()
        {
            // Needs the selected level and the permission chosen from AllPermissionItems; the
            // level's permissions are re-read afterwards so the list shows the new assignment.
            if (_SelectedLevel == null || _ChosenPermission == null) return false;
            SELLARIOPermission.AssignPermission2Level(_ChosenPermission.GUID, _SelectedLevel.GUID);
            Fill(_PermissionItems, SELLARIOPermission.GetAllPermissionsByLevel(_SelectedLevel));
            return true;
        }

        public override bool RemoveItem()
        {
            if (_SelectedLevel == null || _SelectedPermission == null) return false;
            SELLARIOLevel.RemoveLevel4Permission(_SelectedLevel.GUID, _SelectedPermission.GUID);
            Fill(_PermissionItems, SELLARIOPermission.GetAllPermissionsByLevel(_SelectedLevel));
            return true;
        }

        protected override bool NewItem()
        {
            SELLARIOLevel item = SELLARIOLevel.CreateItem("New Level", string.Empty);
            // Load clears the selection, so the new level is selected only after it; in the
            // reverse order the new item would be deselected at once.
            Load();
            SelectedLevel = item;
            return true;
        }

        protected override bool SaveItem()
        {
            if (_SelectedLevel == null) return false;
            SELLARIOLevel.UpdateItem(_SelectedLevel);
            return true;
        }

        protected override bool DeleteItem()
        {
            if (_SelectedLevel == null) return false;
            SELLARIOLevel.DeleteItem(_SelectedLevel.GUID);
            Load();
            return true;
        }
    }
}
