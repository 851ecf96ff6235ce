using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Process-wide single instance (ME) holding what the app host currently shows: the
    /// application configuration, the selected module and form, and the columns of that form.
    /// Setting AppConfig, Modul or Form raises PropertyChanged with the property's name.
    /// </summary>
    public sealed class MBSv6AppHostServicesInstance : INotifyPropertyChanged
    {
        private MBSv6AppHostServicesInstance()
        {
        }
        private static MBSv6AppHostServicesInstance instance = null;
        private static readonly object padlock = new object();

        public static MBSv6AppHostServicesInstance ME
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new MBSv6AppHostServicesInstance();
                    }
                    return instance;
                }
            }
        }

        private MBSv6AppConfig _AppConfig;
        public MBSv6AppConfig AppConfig
        {
            get { return _AppConfig; }
            set { _AppConfig = value; NotifyPropertyChanged("AppConfig"); }
        }

        private MBSv6Modul _Modul;
        public MBSv6Modul Modul
        {
            get { return _Modul; }
            set { _Modul = value; NotifyPropertyChanged("Modul"); }
        }

        private MBSv6Form _Form;
        public MBSv6Form Form
        {
            get { return _Form; }
            set { _Form = value; NotifyPropertyChanged("Form"); }
        }

        /// <summary>
        /// The columns of the current form, set by MBSv6Column.GetAllItemsByForm.
        /// </summary>
        private List<MBSv6Column> _GlobalColumnsObjectCollectionByTable = new List<MBSv6Column>();
        public List<MBSv6Column> GlobalColumnsObjectCollectionByTable
        {
            get { return _GlobalColumnsObjectCollectionByTable; }
            set { _GlobalColumnsObjectCollectionByTable = value; NotifyPropertyChanged("GlobalColumnsObjectCollectionByTable"); }
        }

        /// <summary>
        /// Fills guids with the configuration and, in order, every configuration it is based on
        /// (BasedOnGUID), so modules, forms and columns of a base configuration are found for the
        /// derived one. The chain stops at a missing configuration or at one already listed.
        /// </summary>
        public void GetPolymorphyAppConfigs(Guid appConfigGUID, Guid principalGUID, ref List<Guid> guids)
        {
            if (guids == null)
            {
                guids = new List<Guid>();
            }
            guids.Clear();

            Guid? current = appConfigGUID;
            while (current.HasValue && !guids.Contains(current.Value))
            {
                MBSv6AppConfig config = MBSv6AppConfig.GetItem(current.Value, principalGUID);
                if (config == null)
                {
                    break;
                }
                guids.Add(config.GUID);
                current = config.BasedOnGUID;
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
