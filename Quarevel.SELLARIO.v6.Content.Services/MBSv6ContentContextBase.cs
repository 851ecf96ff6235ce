/*
 * Holds the shared state of a paged content view: the principal and user GUIDs given at
 * construction, paging figures, a search string, the item list and the selected item. Most
 * property setters announce changes through NotifyPropertyChanged, so anything subscribed to
 * PropertyChanged can refresh. New, Save, Delete, Load and Dispose do nothing here and are
 * virtual, so a derived context overrides them to act on this state.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Contexts;
using System.Security.Principal;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    public abstract class MBSv6ContentContextBase : IContextMinimal
    {
        public MBSv6ContentContextBase(Guid principalGUID, Guid userGUID)
        {
            PrincipalGUID = principalGUID;
            UserGUID = userGUID;
        }

        /// <summary>
        /// The finalizer calls the virtual Dispose, so an override also runs when the object is
        /// collected, even if Dispose was already called explicitly, unless that override
        /// suppresses finalization.
        /// </summary>
        ~MBSv6ContentContextBase()
        {
            Dispose();
        }
        
        private Guid? _PrincipalGUID;

        public Guid? PrincipalGUID
        {
            get { return _PrincipalGUID; }
            set { _PrincipalGUID = value; }
        }

        private Guid? _UserGUID;

        public Guid? UserGUID
        {
            get { return _UserGUID; }
            set { _UserGUID = value; }
        }

        private int _PageSize = 10;

        public int PageSize
        {
            get { return _PageSize; }
            // The old value is kept so that PageSize and CurrentPage raise PropertyChanged only on
            // a real change; for example, setting PageSize to 10 while it is already 10 raises
            // nothing.
            set { int edit = _PageSize; _PageSize = value; if (edit != value) { NotifyPropertyChanged("PageSize"); } }
        }

        private int _CurrentPage = 1;

        public int CurrentPage
        {
            get { return _CurrentPage; }
            set { int edit = _CurrentPage;  _CurrentPage = value; if (edit != value) { NotifyPropertyChanged("CurrentPage"); } }
        }

        private int _PageCount = 1;

        public int PageCount
        {
            get { return _PageCount; }
            // Unlike the two paging setters above, this setter and those below raise
            // PropertyChanged on every assignment, even when the value is unchanged.
            set { _PageCount = value; NotifyPropertyChanged("PageCount"); }
        }

        private int _ItemCount = 1;

        public int ItemCount
        {
            get { return _ItemCount; }
            set { _ItemCount = value; NotifyPropertyChanged("ItemCount"); }
        }

        private string _Matchcode = string.Empty;

        public string Matchcode
        {
            get { return _Matchcode; }
            set { _Matchcode = value; NotifyPropertyChanged("Matchcode"); }
        }

        private ObservableCollection<IMBSBaseObject> _Items = new ObservableCollection<IMBSBaseObject>();

        public ObservableCollection<IMBSBaseObject> Items
        {
            get { return _Items; }
            // Only replacing the whole collection raises Items here; adding or removing entries
            // raises just the collection's own change events.
            set { _Items = value; NotifyPropertyChanged("Items"); }
        }


        private IMBSBaseObject _SelectedItem;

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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Checks for subscribers first, so with none attached nothing happens; the name passed
        /// must match the property name exactly for listeners to react.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        public virtual void Dispose()
        {

        }
    }
}
