using System;
using System.Collections.ObjectModel;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// The application configurations of a principal for an options panel: the list, the
    /// selected one and Save, which writes the selected configuration back.
    /// </summary>
    public class MBSv6AppConfigContext : MBSv6ContextBase
    {
        /// <summary>
        /// In options mode the list is filled by LoadOptionsConfiguration only; otherwise the
        /// constructor fills it.
        /// </summary>
        public MBSv6AppConfigContext(Guid principalGUID, Guid userGUID, bool optionsMode)
            : base(principalGUID, userGUID)
        {
            if (!optionsMode)
            {
                LoadOptionsConfiguration();
            }
        }

        private ObservableCollection<MBSv6AppConfig> _AppConfigItems = new ObservableCollection<MBSv6AppConfig>();
        public ObservableCollection<MBSv6AppConfig> AppConfigItems
        {
            get { return _AppConfigItems; }
        }

        private MBSv6AppConfig _SelectedAppConfig;
        public MBSv6AppConfig SelectedAppConfig
        {
            get { return _SelectedAppConfig; }
            set
            {
                _SelectedAppConfig = value;
                SelectedItem = value;
                NotifyPropertyChanged("SelectedAppConfig");
            }
        }

        /// <summary>
        /// Refills the list in place with every configuration of the principal.
        /// </summary>
        public void LoadOptionsConfiguration()
        {
            _AppConfigItems.Clear();
            foreach (MBSv6AppConfig item in MBSv6AppConfig.GetAllItems(PrincipalGUID.Value))
            {
                _AppConfigItems.Add(item);
            }
            ItemCount = _AppConfigItems.Count;
        }

        public override void Load()
        {
            LoadOptionsConfiguration();
        }

        /// <summary>
        /// Writes the selected configuration; nothing happens without a selection.
        /// </summary>
        public override void Save()
        {
            if (SelectedAppConfig != null)
            {
                MBSv6AppConfig.UpdateItem(SelectedAppConfig);
            }
        }
    }
}
