using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Context of the page "Level Management": all permission levels and the permissions of the
    /// selected one.
    /// </summary>
    public class SeriesLevelContext : SeriesSecurityBaseContext
    {
        private ObservableCollection<SELLARIOLevel> _LevelItems = new ObservableCollection<SELLARIOLevel>();
        private ObservableCollection<SELLARIOPermission> _PermissionItems = new ObservableCollection<SELLARIOPermission>();
        private SELLARIOLevel _SelectedLevel;
        private SELLARIOPermission _SelectedPermission;

        public SeriesLevelContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID, "Level Management")
        {
            Load();
        }

        public ObservableCollection<SELLARIOLevel> LevelItems
        {
            get { return _LevelItems; }
        }

        public ObservableCollection<SELLARIOPermission> PermissionItems
        {
            get { return _PermissionItems; }
        }

        public SELLARIOLevel SelectedLevel
        {
            get { return _SelectedLevel; }
            set
            {
                _SelectedLevel = value;
                SelectedItem = value;
                Fill(_PermissionItems, value != null ? SELLARIOPermission.GetAllPermissionsByLevel(value) : null);
                NotifyPropertyChanged("SelectedLevel");
            }
        }

        public SELLARIOPermission SelectedPermission
        {
            get { return _SelectedPermission; }
            set { _SelectedPermission = value; NotifyPropertyChanged("SelectedPermission"); }
        }

        public override void Load()
        {
            base.Load();
            Fill(_LevelItems, SELLARIOLevel.GetAllItems());
            SelectedLevel = null;
        }

        protected override bool NewItem()
        {
            SELLARIOLevel item = SELLARIOLevel.CreateItem("New Level", string.Empty);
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
