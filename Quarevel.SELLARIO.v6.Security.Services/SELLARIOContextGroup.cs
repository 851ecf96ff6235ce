using System;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// This SELLARIOContextGroup instanziates a new Group Manager that can be used at all context based areas
    /// in SELLARIO based applications. The Group Manager should be bounded to datagrids that shows Group-data.
    /// 
    /// This class ist part of SELLARIO.SecurityServices.DLL
    /// </summary>
    public class SELLARIOContextGroup : SELLARIOContextBase
    {
        #region Private Properties

        // to sore the Matchcode property
        private string _Matchcode = String.Empty;

        // to store the HasLinkedItem status
        private bool _HasLinkedItem = false;

        // to store the SelectedItem
        private IMBSBaseObject selectedItem;

        // store linked Item
        private IMBSBaseObject _linkedItem = null;

        // to store the group view
        private ICollectionView _groupView;

        //GlobalSecurityConfiguration instance
        private GlobalSecurityConfiguration securityInstance = GlobalSecurityConfiguration.Instance;

        /// <summary>
        /// LoadAssignments clears and refills this instance in place, so views bound to it see the
        /// change. After the setter replaces it, only the new instance is filled.
        /// </summary>
        private ObservableCollection<IMBSBaseObject> _LinkedItemsCollection = new ObservableCollection<IMBSBaseObject>();

        #endregion
        
        #region Public Properties


        // Constructor
        public SELLARIOContextGroup(Guid principalGUID, Guid userGUID) : base(principalGUID, userGUID)
        {}


        /// <summary>
        /// Gets whether a linked item is set
        /// </summary>
        public bool HasLinkedItem
        {
            // The result depends only on LinkedItem and is true exactly when a linked item is set.
            get 
            {

                if (LinkedItem == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
                
            }
            set { _HasLinkedItem = value; }
        }

        /// <summary>
        /// Gets or sets the Matchcode Property: 
        /// a matchcode takes any string to convert it to sqlstatement "like" to get result-
        /// rows.
        /// </summary>
        public override string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                _Matchcode = value;

                // The view is rebuilt before the search notification, so listeners already see the
                // filtered view. It keeps the current page, page size and group.
                _groupView = base.GetGroupView(value, base.CurrentPage, base.PageSize, base.Group);

                base.NotifySearchItem(value, null);

            }
        }

        /// <summary>
        /// Gets or stores the selected group
        /// </summary>
        public override IMBSBaseObject SelectedItem
        {

            get { return this.selectedItem; }
            set
            {
                this.selectedItem = value;

                // Assignments are reloaded before the change notification, so SelectedItem
                // handlers already find the group's users. A null selection leaves the collection
                // empty.
                LoadAssignments();

                base.NotifyPropertyChanged("SelectedItem");


            }
        }

        /// <summary>
        /// Gets or stores the linked item
        /// </summary>
        public IMBSBaseObject LinkedItem
        {

            get { return this._linkedItem; }
            set
            {
                this._linkedItem = value;

                base.NotifyPropertyChanged("LinkedItem");


            }
        }

        /// <summary>
        /// Gets or sets the linked Items Collection.
        /// </summary>
        public ObservableCollection<IMBSBaseObject> LinkedItemsCollection
        {
            get { return _LinkedItemsCollection; }
            set { _LinkedItemsCollection = value; }
        }

        

        public override ICollectionView GroupView
        {
            get
            {
                // The first read builds an unfiltered view of page 1 with no group.
                if (_groupView == null)
                {
                    _groupView = base.GetGroupView(String.Empty, 1, base.PageSize, String.Empty);
                }

                return _groupView;
            }
            set { _groupView = value; }
        }


        #endregion

        #region Public Functions


        /// <summary>
        /// This function creates a new group and reloads the items.
        /// </summary>
        /// <returns></returns>
        public override IMBSBaseObject NewItem(string name, string description)
        {
            SELLARIOGroup user = SELLARIOGroup.CreateItem(name, description);

            // A null result from CreateItem becomes an exception. On success the items are
            // reloaded before NotifyNewItem, so listeners find the new group in ItemsCollection.
            if (user != null)
            {
                //
                // Reloading groups inside the context item collection
                //
                LoadItems();


                NotifyNewItem("NewItem", user, user.GUID);

                return user;

            }
            else
            {
                throw new System.Exception("New item creation takes errors");
            }
        }

        /// <summary>
        /// This function updates the selected group with database
        /// </summary>
        /// <returns></returns>
        public override IMBSBaseObject UpdateItem()
        {
            SELLARIOGroup user = SelectedItem as SELLARIOGroup;

            // This throws when nothing is selected or the selection is not an SELLARIOGroup. When it
            // is, the list is reloaded whatever UpdateItem returns.
            if (user != null)
            {
                SELLARIOGroup returnUser = SELLARIOGroup.UpdateItem(user);

                LoadItems();

                

                return returnUser;
            }
            else
            {
                throw new System.Exception("Update item takes errors");
            }
        }




        /// <summary>
        /// Delete the selected group and reload the item list.
        /// </summary>
        public override bool DeleteItem()
        {
            SELLARIOGroup user = SelectedItem as SELLARIOGroup;

            if (user != null)
            {
                // The list is reloaded and the notification is sent even when the delete fails.
                // With no group selected, false is returned and nothing is notified.
                bool success = SELLARIOGroup.DeleteItem(user.GUID);

                LoadItems();

               
                NotifyDeleteItem("DeleteItem", success, user.GUID);

                return success;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This function loads all items from database
        /// </summary>
        public override void LoadItems()
        {

            ItemsCollection.Clear();

            foreach (SELLARIOGroup item in SELLARIOGroup.GetAllItems())
            {
                ItemsCollection.Add(item);
            }

            // The view is reset to page 1 with an empty matchcode and group, which drops any
            // search filter that was set.
            _groupView = base.GetGroupView(String.Empty, 1, base.PageSize, String.Empty);
        }



        /// <summary>
        /// Related items are not created for groups; always returns null.
        /// </summary>
        public override IMBSBaseObject NewRelatedItem(string name, int targetComponentID)
        {
            return null;

        }

        /// <summary>
        /// Groups have no documents to load.
        /// </summary>
        public override void LoadDocuments()
        {
                
        }


        /// <summary>
        /// Groups have no comments to load.
        /// </summary>
        public override void LoadComments()
        {

        }
        #endregion

        #region Linked Items



        /// <summary>
        /// Load assigments inside linked Item Collection
        /// </summary>
        public void LoadAssignments()
        {
            LinkedItemsCollection.Clear();

            if (SelectedItem != null)
            {
                // loading all users assigned to the selected group
                foreach (SELLARIOUser item in SELLARIOUser.GetAllItems(SelectedItem.GUID))
                {
                    LinkedItemsCollection.Add(item);
                }
            }
            
        }

        /// <summary>
        /// This returns false without touching the database unless both a group and a linked item
        /// are selected. Afterwards the assignment list is reloaded, but LinkedItem itself is not
        /// cleared.
        /// </summary>
        public bool RemoveGroup4User()
        {
            if (SelectedItem == null)
            {
                return false;
            }
            else
            {
                if (LinkedItem == null)
                {
                    return false;
                }
                else
                {
                    bool success = SELLARIOGroup.RemoveGroup4User(SelectedItem.GUID, LinkedItem.GUID);

                    LoadAssignments();

                    return success;
                }
            }
        }


        #endregion
    }
}
