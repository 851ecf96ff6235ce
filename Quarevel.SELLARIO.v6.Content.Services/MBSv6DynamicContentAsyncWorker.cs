using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    /// <summary>
    /// Loads content items (MBSv6DynamicContent.GetAllItems) on a worker thread. OnCompleted is
    /// raised on the thread that called GetItemsAsync (through its synchronization context), with
    /// Items holding the result, or empty and the error set when the load failed.
    /// </summary>
    public class MBSv6DynamicContentAsyncWorker
    {
        public event AsyncCompletedEventHandler OnCompleted;

        private List<MBSv6DynamicContent> _Items = new List<MBSv6DynamicContent>();
        public List<MBSv6DynamicContent> Items
        {
            get { return _Items; }
        }

        public void GetItemsAsync(Guid userGUID, int permission, string matchcode, Guid principalGUID, Guid contentTypeGUID, Guid relatedItemGUID, List<Guid> appConfigGUIDs, List<KeyValuePair<int, string>> sortItems, List<KeyValuePair<Guid, Guid>> fixedColumns, int pageSize, int currentPage, bool withSecurity)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                Exception error = null;
                try
                {
                    _Items = MBSv6DynamicContent.GetAllItems(userGUID, permission, matchcode, principalGUID, contentTypeGUID, relatedItemGUID, appConfigGUIDs, sortItems, fixedColumns, pageSize, currentPage, withSecurity);
                }
                catch (Exception ex)
                {
                    _Items = new List<MBSv6DynamicContent>();
                    error = ex;
                }
                operation.PostOperationCompleted(delegate(object args)
                {
                    if (OnCompleted != null)
                    {
                        OnCompleted(this, (AsyncCompletedEventArgs)args);
                    }
                }, new AsyncCompletedEventArgs(error, false, null));
            });
        }
    }
}
