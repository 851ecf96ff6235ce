using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Process-wide single instance (ME) holding the modules and forms of an application that
    /// defines its structure in code (manual hosting mode) instead of in the farm database. Any
    /// change of Moduls or Forms raises PropertyChanged with "Moduls" or "Forms", so the
    /// navigation reloads.
    /// </summary>
    public sealed class MBSv6ManualModeCollections : INotifyPropertyChanged
    {
        private MBSv6ManualModeCollections()
        {
            _Moduls.CollectionChanged += new NotifyCollectionChangedEventHandler(OnModulsChanged);
            _Forms.CollectionChanged += new NotifyCollectionChangedEventHandler(OnFormsChanged);
        }
        private static MBSv6ManualModeCollections instance = null;
        private static readonly object padlock = new object();

        public static MBSv6ManualModeCollections ME
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new MBSv6ManualModeCollections();
                    }
                    return instance;
                }
            }
        }

        private readonly ObservableCollection<MBSv6Modul> _Moduls = new ObservableCollection<MBSv6Modul>();
        public ObservableCollection<MBSv6Modul> Moduls
        {
            get { return _Moduls; }
        }

        private readonly ObservableCollection<MBSv6Form> _Forms = new ObservableCollection<MBSv6Form>();
        public ObservableCollection<MBSv6Form> Forms
        {
            get { return _Forms; }
        }

        /// <summary>
        /// The forms of one module, in the order they were added: those whose ParentGUID is the
        /// module's GUID, as MBSv6Form.BuildItem links a form to its module.
        /// </summary>
        public List<MBSv6Form> GetFormsByModul(Guid modulGUID)
        {
            List<MBSv6Form> forms = new List<MBSv6Form>();
            foreach (MBSv6Form form in _Forms)
            {
                if (form.ParentGUID == modulGUID)
                {
                    forms.Add(form);
                }
            }
            return forms;
        }

        private void OnModulsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged("Moduls");
        }

        private void OnFormsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged("Forms");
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
