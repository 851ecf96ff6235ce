/*
 * Holds the bindable state that list views share: owner IDs, paging numbers, a search `Matchcode`,
 * the loaded items and the current selection. `New`, `Save`, `Delete` and `Load` are empty virtual
 * hooks for derived contexts to fill. The `PageSize`, `CurrentPage`, `PageCount`, `ItemCount`,
 * `Matchcode`, `Items` and `SelectedItem` setters raise `PropertyChanged`, so bound WPF views
 * refresh. The ID setters do not.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    [Serializable]
    public class SeriesBaseContext : IContextMinimal, IContext, INotifyPropertyChanged, IDisposable
    {
        #region Intern
        Guid? _PrincipalGUID;
        Guid? _UserGUID;
        /// <summary>
        /// These defaults make a fresh context report page 1 of 1 with one item and five rows per
        /// page before anything is loaded.
        /// </summary>
        int _PageSize = 5;
        int _CurrentPage = 1;
        int _PageCount = 1;
        int _ItemCount = 1;
        string _Matchcode = string.Empty;
        /// <summary>
        /// `Items` starts as an empty collection, so bindings see no items rather than null until a
        /// caller assigns something else.
        /// </summary>
        ObservableCollection<IMBSBaseObject> _Items = new ObservableCollection<IMBSBaseObject>();
        IMBSBaseObject _SelectedItem;
        #endregion

        /// <summary>
        /// The properties are nullable, but this constructor always fills both IDs; only later
        /// assignments can clear them.
        /// </summary>
        public SeriesBaseContext(Guid principalGUID, Guid userGUID)
        {
            PrincipalGUID = principalGUID;
            UserGUID = userGUID;
        }

        #region IContextMinimal Members

        public Guid? PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            // No notification is raised here, so bound views do not see later changes to either
            // ID.
            set
            {
                _PrincipalGUID = value;
            }
        }
        public Guid? UserGUID
        {
            get
            {
                return _UserGUID;
            }
            set
            {
                _UserGUID = value;
            }
        }

        public int PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                // The page is reset through the field, bypassing the `CurrentPage` setter. Only
                // "PageSize" is announced, so listeners that need the new page must read
                // `CurrentPage` themselves.
                _PageSize = value;
                _CurrentPage = 1;
                Debug.WriteLine("PageSize: " + value);
                NotifyPropertyChanged("PageSize");
            }
        }
        public int CurrentPage
        {
            get
            {
                return _CurrentPage;
            }
            set
            {
                // No range check is made; 0, negative values or values beyond `PageCount` are
                // stored as given.
                _CurrentPage = value;
                Debug.WriteLine("CurrentPage: " + value);
                NotifyPropertyChanged("CurrentPage");
            }
        }
        public int PageCount
        {
            get
            {
                return _PageCount;
            }
            set
            {
                // `PageCount` and `ItemCount` are stored as given and never derived from each
                // other. For 12 items at a page size of 5, the caller must set 3 pages itself.
                _PageCount = value;
                Debug.WriteLine("PageCount: " + value);
                NotifyPropertyChanged("PageCount");
            }
        }
        public int ItemCount
        {
            get
            {
                return _ItemCount;
            }
            set
            {
                _ItemCount = value;
                Debug.WriteLine("ItemCount: " + value);
                NotifyPropertyChanged("ItemCount");
            }
        }
        public string Matchcode
        {
            get
            {
                return _Matchcode;
            }
            set
            {
                _Matchcode = value;
                NotifyPropertyChanged("Matchcode");
            }
        }
        /// <summary>
        /// Replacing the collection raises a change notification, so bound views show the new
        /// instance.
        /// </summary>
        public ObservableCollection<IMBSBaseObject> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                // Adding to or removing from the collection notifies through
                // `ObservableCollection`'s own events; only replacing it raises "Items".
                _Items = value;
                NotifyPropertyChanged("Items");
            }
        }

        public IMBSBaseObject SelectedItem 
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                _SelectedItem = value;
                NotifyPropertyChanged("SelectedItem");
            }
        }

        #endregion

        #region IContext Members

        /// <summary>
        /// The base implementations do nothing, so calling these on a plain `SeriesBaseContext` has
        /// no effect.
        /// </summary>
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
        
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// This is public, so derived classes and outside callers can announce any property name.
        /// Nothing happens when there are no subscribers.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Only requests a full garbage collection and swallows any exception. It clears no fields
        /// and detaches no `PropertyChanged` subscribers.
        /// </summary>
        public virtual void Dispose()
        {           
            try
            {                
                GC.Collect();
            }
            catch (Exception)
            {
                
            }
        }
    }
}
