/*
 * Abstract base for a data context that a view can bind to: it keeps the principal and user
 * identifiers, paging and search state, a collection of items and the selected item, and raises
 * PropertyChanged when most of these change. Load, Save, New and Delete are empty virtual hooks
 * for derived contexts to fill in, and Dispose is virtual and is also called from the finalizer.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Quarevel.SELLARIO.General.Infrastructure;



namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public abstract class MBSv6ContextBase : IContextMinimal, IContext, INotifyPropertyChanged, IDisposable
    {
        #region "Properties"
        private Guid? _PrincipalGUID = null;
        public Guid? PrincipalGUID
        {
            get { return _PrincipalGUID; }
            set { _PrincipalGUID = value; }
        }

        private Guid? _UserGUID = null;
        public Guid? UserGUID
        {
            get { return _UserGUID; }
            set { _UserGUID = value; }
        }
        #endregion

        // Paging
        private int _PageSize = 5;
        public int PageSize
        {
            get { return _PageSize; }
            // Setting PageSize resets the page to 1 through the field, so only PageSize is
            // announced and listeners see no CurrentPage change.
            set { _PageSize = value; _CurrentPage = 1; Debug.WriteLine("PageSize: " + value); NotifyPropertyChanged("PageSize"); }
        }

        private int _CurrentPage = 1;
        public int CurrentPage
        {
            // No range check is made, and PageCount is not consulted.
            set { _CurrentPage = value; Debug.WriteLine("CurrentPage: " + value); NotifyPropertyChanged("CurrentPage"); }
            get { return _CurrentPage; }
        }

        private int _PageCount = 1;
        public int PageCount
        {
            set { _PageCount = value; Debug.WriteLine("PageCount: " + value); NotifyPropertyChanged("PageCount"); }
            get { return _PageCount; }
        }

        private int _ItemCount = 1;
        public int ItemCount
        {
            get { return _ItemCount; }
            set { _ItemCount = value; Debug.WriteLine("ItemCount: " + value); NotifyPropertyChanged("ItemCount"); }
        }

        // Searching
        private string _Matchcode = String.Empty;
        public string Matchcode
        {
            set { _Matchcode = value; NotifyPropertyChanged("Matchcode"); }
            get { return _Matchcode; }
        }

        /// <summary>
        /// The non-nullable Guids mean both identifiers have values after construction; only the
        /// setters can later clear them to null.
        /// </summary>
        public MBSv6ContextBase(Guid principalGUID, Guid userGUID)
        {
            PrincipalGUID = principalGUID;
            UserGUID = userGUID;
        }
        /// <summary>
        /// Because Dispose is virtual, an override also runs here when the object is collected, on
        /// the finalizer thread.
        /// </summary>
        ~MBSv6ContextBase()
        {
            this.Dispose();
        }

        private ObservableCollection<IMBSBaseObject> _Items = new ObservableCollection<IMBSBaseObject>();
        public ObservableCollection<IMBSBaseObject> Items
        {
            get { return _Items; }
            // Replacing Items raises no PropertyChanged, so bindings keep the old collection;
            // adding to or removing from it notifies through ObservableCollection itself.
            set { _Items = value; }
        }

        private IMBSBaseObject _SelectedItem = null;
        public IMBSBaseObject SelectedItem
        {
            get { return _SelectedItem; }
            set { _SelectedItem = value; NotifyPropertyChanged("SelectedItem"); }
        }


        public virtual void New(Type type)
        {
        }

        public virtual void Save()
        {
        }

        public virtual void Delete()
        {
        }

        public virtual void Load()
        {
        }
        #region INotifyPropertyChanged interface methods
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region IDisposable interface methods
        public virtual void Dispose()
        {
        } 
        #endregion
    }
}
