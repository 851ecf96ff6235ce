/*
 * Keeps the state that a list screen shares: the loaded items, the selected item, the current
 * page, the page size and the grouping property. Subclasses fill ItemsCollection, carry out the
 * create, update, delete and load operations, and expose Matchcode and GroupView. GetGroupView
 * turns that state into a filtered, paged and optionally grouped view. The Notify helpers raise
 * the item events to whichever handlers are attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Quarevel.SELLARIO.v5.Infrastructure;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Base of the list contexts (groups, levels ...): holds the loaded items, the selection and
    /// the paging, builds the searched and paged view of the items, and reports new, updated,
    /// deleted and searched items through events.
    /// </summary>
    public abstract class SELLARIOContextBase : INotifyPropertyChanged
    {
        private Guid _PrincipalGUID;
        private Guid _UserGUID;
        /// <summary>
        /// The field is private, has no setter and is never reassigned here, so bindings to
        /// ItemsCollection stay valid and subclasses fill it in place.
        /// </summary>
        private ObservableCollection<IMBSBaseObject> _ItemsCollection = new ObservableCollection<IMBSBaseObject>();
        private IMBSBaseObject _SelectedItem;
        /// <summary>
        /// With these defaults the first view shows matching items 1 to 5.
        /// </summary>
        private int _CurrentPage = 1;
        private int _PageSize = 5;
        private string _Group = String.Empty;

        protected SELLARIOContextBase(Guid principalGUID, Guid userGUID)
        {
            _PrincipalGUID = principalGUID;
            _UserGUID = userGUID;
        }

        public Guid PrincipalGUID
        {
            get { return _PrincipalGUID; }
        }

        public Guid UserGUID
        {
            get { return _UserGUID; }
        }

        public ObservableCollection<IMBSBaseObject> ItemsCollection
        {
            get { return _ItemsCollection; }
        }

        public virtual IMBSBaseObject SelectedItem
        {
            get { return _SelectedItem; }
            // Each setter raises PropertyChanged on every assignment, even when the value is
            // unchanged, and none of them rebuilds a view; the listener has to do that.
            set
            {
                _SelectedItem = value;
                NotifyPropertyChanged("SelectedItem");
            }
        }

        public int CurrentPage
        {
            get { return _CurrentPage; }
            set
            {
                _CurrentPage = value;
                NotifyPropertyChanged("CurrentPage");
            }
        }

        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                NotifyPropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// Name of the item property the view groups by; empty means no grouping.
        /// </summary>
        public string Group
        {
            get { return _Group; }
            set
            {
                _Group = value;
                NotifyPropertyChanged("Group");
            }
        }

        public abstract string Matchcode { get; set; }
        public abstract ICollectionView GroupView { get; set; }

        public abstract IMBSBaseObject NewItem(string name, string description);
        public abstract IMBSBaseObject UpdateItem();
        public abstract bool DeleteItem();
        public abstract void LoadItems();
        public abstract IMBSBaseObject NewRelatedItem(string name, int targetComponentID);
        public abstract void LoadDocuments();
        public abstract void LoadComments();

        /// <summary>
        /// View of the page-th page (counted from 1) of the items whose Title or Description
        /// contains the matchcode, ignoring case; an empty matchcode keeps all items.
        /// </summary>
        protected ICollectionView GetGroupView(string matchcode, int page, int pageSize, string group)
        {
            // Filtering runs over the whole collection before paging, so page numbers count only
            // the matching items. ToList takes a snapshot, and later changes to ItemsCollection do
            // not reach a view that has already been returned.
            List<IMBSBaseObject> matches = ItemsCollection
                .Where(item => String.IsNullOrEmpty(matchcode) || ContainsText(item.Title, matchcode) || ContainsText(item.Description, matchcode))
                .ToList();

            // Page 3 with page size 5 skips 10 matches and takes the next 5, which are matches 11
            // to 15. A page of 0 or below is read as page 1, and a page past the end gives an
            // empty view.
            ListCollectionView view = new ListCollectionView(matches.Skip((Math.Max(page, 1) - 1) * pageSize).Take(pageSize).ToList());
            if (!String.IsNullOrEmpty(group))
            {
                // Each item is grouped by the value of the named property, read from the item by
                // reflection.
                view.GroupDescriptions.Add(new PropertyGroupDescription(group));
            }
            return view;
        }

        private static bool ContainsText(string text, string matchcode)
        {
            // A null Title or Description never matches. OrdinalIgnoreCase compares characters
            // without any culture rules.
            return text != null && text.IndexOf(matchcode, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event NewItemEventHandler NewItemEvent;
        public event UpdateItemEventHandler UpdateItemEvent;
        public event DeleteItemEventHandler DeleteItemEvent;
        public event SearchItemEventHandler SearchItemEvent;

        public void NotifyPropertyChanged(string name)
        {
            // A handler is called only when one is attached; with none, the call does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The event arguments carry the command text, the item and its GUID to the handlers of
        /// NewItemEvent.
        /// </summary>
        protected void NotifyNewItem(string command, object item, Guid guid)
        {
            if (NewItemEvent != null)
            {
                NewItemEvent(this, new NewItemEventArgs(command, item, guid));
            }
        }

        protected void NotifyUpdateItem(string command, object item, Guid guid)
        {
            if (UpdateItemEvent != null)
            {
                UpdateItemEvent(this, new UpdateItemEventArgs(command, item, guid));
            }
        }

        /// <summary>
        /// Delete reports a success flag instead of the item.
        /// </summary>
        protected void NotifyDeleteItem(string command, bool success, Guid guid)
        {
            if (DeleteItemEvent != null)
            {
                DeleteItemEvent(this, new DeleteItemEventArgs(command, success, guid));
            }
        }

        protected void NotifySearchItem(string command, object item)
        {
            if (SearchItemEvent != null)
            {
                SearchItemEvent(this, new SearchItemEventArgs(command, item));
            }
        }
    }
}
