/*
 * Manages the list of security levels and a paged, filtered group view for them. Create, update
 * and delete go through static SELLARIOLevel methods. Each of these reloads the whole item
 * collection from SELLARIOLevel.GetAllItems and then raises the matching notification with the
 * item's GUID. The group view is cached: it is built on first read, rebuilt when Matchcode
 * changes, and reset to an unfiltered first page by every reload. Related items, documents and
 * comments are not supported, so those methods do nothing.
 */
using System;
using System.ComponentModel;

using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    public class SELLARIOContextLevel : SELLARIOContextBase
    {
        /// <summary>
        /// Null until GroupView is first read; the Matchcode setter and LoadItems replace it.
        /// </summary>
        private ICollectionView _groupView;
        GlobalSecurityConfiguration securityInstance = GlobalSecurityConfiguration.Instance;
        private String _Matchcode = String.Empty;

        public SELLARIOContextLevel(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
        }

        public override String Matchcode
        {
            get { return _Matchcode; }
            set
            {             
                _Matchcode = value;
                // The view is rebuilt for the new filter, keeping the current page, page size and
                // group. This happens before NotifySearchItem runs, so anything reading GroupView
                // during the notification gets the filtered result.
                _groupView = GetGroupView(value, CurrentPage, PageSize, this.Group);
                NotifySearchItem(value, null);
            }
        }
        
        public override ICollectionView GroupView
        {
            get
            {
                if (_groupView == null)
                {
                    // Lazy default: empty filter, page 1, no group.
                    _groupView = GetGroupView(String.Empty, 1, PageSize, String.Empty);
                }
                return _groupView;
            }
            set
            {
                _groupView = value;
            }
        }
        
        public override IMBSBaseObject NewItem(String name, String description)
        {
            SELLARIOLevel item = SELLARIOLevel.CreateItem(name, description);
            if (item != null)
            {
                // The collection is reloaded before the notification, so it already contains the
                // new item when listeners react.
                LoadItems();
                NotifyNewItem("NewItem", item, item.GUID);
                return item;
            }
            else
                throw new Exception("New item creation takes errors");
        }

        public override IMBSBaseObject UpdateItem()
        {
            SELLARIOLevel item = this.SelectedItem as SELLARIOLevel;
            if (item != null)
            {
                SELLARIOLevel updatedItem = SELLARIOLevel.UpdateItem(item);
                LoadItems();
                NotifyUpdateItem("UpdateItem", updatedItem, updatedItem.GUID);
                return updatedItem;
            }
            else
                throw new Exception("Update item takes errors");
        }

        public override bool DeleteItem()
        {
            SELLARIOLevel item = this.SelectedItem as SELLARIOLevel;
            if (item != null)
            {
                // The delete notification carries the result even when deletion fails; no
                // selection, or a selection that is not an SELLARIOLevel, returns false without
                // notifying.
                bool result = SELLARIOLevel.DeleteItem(item.GUID);
                LoadItems();
                NotifyDeleteItem("DeleteItem", result, item.GUID);
                return result;
            }
            return false;        
        }

        public override void LoadItems()
        {
            // The collection is rebuilt from scratch rather than patched, so it always mirrors
            // GetAllItems exactly.
            base.ItemsCollection.Clear();
            foreach (SELLARIOLevel item in SELLARIOLevel.GetAllItems())
            {
                base.ItemsCollection.Add(item);
            }
            // After a reload the view drops any Matchcode filter and group and returns to page 1.
            _groupView = GetGroupView(String.Empty, 1, PageSize, String.Empty);
        }

        #region Items related to this class

        public override IMBSBaseObject NewRelatedItem(String name, Int32 targetComponentID)
        {
            // No target IDs are handled, so every call returns null.
            switch (targetComponentID)
            {
                default:
                    break;
            }
            return null;
        }
        #endregion

        #region Documents & Comments

        public override void LoadDocuments()
        {
            //do nothing our model does not have documents or comments
        }

        public override void LoadComments()
        {
            //do nothing our model does not have documents or comments
        }
        #endregion
    }
}
