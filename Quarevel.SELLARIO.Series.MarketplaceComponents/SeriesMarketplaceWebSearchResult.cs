/*
 * Searches the marketplace for products by match code, either synchronously through the static
 * MarketplaceWebSearch or in the background through WebSearchAsync. The background path runs
 * WebSearchCall on a thread-pool thread through delegate BeginInvoke, filling the shared
 * WebSearchItems list. OnWebSearchCompletedCallback then clears the busy flag and posts
 * OnWebSearchCompleted back to the synchronization context captured when the search started. Only
 * one background search may run per instance at a time.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceWebSearchResult
    {
        /// <summary>
        /// Perform a search on the Marketplace
        /// </summary>
        /// <param name="matchcode"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static List<MBSv6OnlineProduct> MarketplaceWebSearch(string matchcode, int count = 100)
        {
            // Starts as an empty list so that a failed search returns no products rather than
            // null.
            List<MBSv6OnlineProduct> retval = new List<MBSv6OnlineProduct>();
            try
            {
                retval = Infrastructure.SeriesOnlineHelper.WebProxy().SearchProducts(matchcode).ToList();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers cannot tell a failure from an empty
                // result.
                SELLARIOLogging.WriteError("Error while searching the marketplace. - " + ex.Message, "Marketplace Search");
            }
            return retval;
        }

        /// <summary>
        /// Set an async
        /// </summary>
        private readonly Object _webSearchSync = new Object();
        /// <summary>
        /// Delegate BeginInvoke and the remoting AsyncResult used below work only on .NET
        /// Framework.
        /// </summary>
        private delegate void WebSearchDelegate(string matchcode, int count = 100);
        private bool _IsWebSearchRunning = false;
        /// <summary>
        /// This list is filled on the worker thread while a search runs; read it only after
        /// OnWebSearchCompleted fires.
        /// </summary>
        private List<Infrastructure.OnlineServices.MBSv6OnlineProduct> _webItems = new List<MBSv6OnlineProduct>();

        /// <summary>
        /// Is an search running
        /// </summary>
        public bool IsWebSearchBusy
        {
            get { return _IsWebSearchRunning; }
        }

        /// <summary>
        /// The result
        /// </summary>
        public List<MBSv6OnlineProduct> WebSearchItems
        {
            get { return _webItems; }
            set { _webItems = value; }
        }

        /// <summary>
        /// On Search completed
        /// </summary>
        public event System.ComponentModel.AsyncCompletedEventHandler OnWebSearchCompleted;

        /// <summary>
        /// Load the results async
        /// </summary>
        /// <param name="matchcode"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public void WebSearchAsync(string matchcode, int count = 100)
        {
            WebSearchDelegate workerDelegate = new WebSearchDelegate(WebSearchCall);
            AsyncCallback completedCallback = new AsyncCallback(OnWebSearchCompletedCallback);

            lock (_webSearchSync)
            {
                if (_IsWebSearchRunning)
                    throw new InvalidOperationException("The control is currently busy.");
                // Captures the caller's synchronization context, so the completion event is raised
                // on the calling thread, such as the UI thread when the search was started from
                // it.
                System.ComponentModel.AsyncOperation async = System.ComponentModel.AsyncOperationManager.CreateOperation(null);
                workerDelegate.BeginInvoke(matchcode, count, completedCallback, async);
                // Set inside the lock after BeginInvoke. The callback takes the same lock to reset
                // the flag, so it cannot be cleared before it is set.
                _IsWebSearchRunning = true;
            }
        }

        /// <summary>
        /// This is the function that is async executed
        /// </summary>
        /// <param name="matchcode"></param>
        /// <param name="count"></param>
        private void WebSearchCall(string matchcode, int count = 100)
        {
            // Clears and refills the same list instance, so references taken earlier see the new
            // results.
            this.WebSearchItems.Clear();
            foreach (var item in MarketplaceWebSearch(matchcode, 100))
            {
                this.WebSearchItems.Add(item);
            }
        }

        /// <summary>
        /// This is the callback that is involed
        /// </summary>
        /// <param name="ar"></param>
        private void OnWebSearchCompletedCallback(IAsyncResult ar)
        {
            WebSearchDelegate workerDelegate = (WebSearchDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
            AsyncOperation async = (AsyncOperation)ar.AsyncState;

            // Pairs the earlier BeginInvoke call, as the delegate async pattern requires.
            workerDelegate.EndInvoke(ar);
            lock (_webSearchSync)
            {
                _IsWebSearchRunning = false;
            }

            // Always reports success with no cancellation; errors were already absorbed by
            // MarketplaceWebSearch.
            AsyncCompletedEventArgs completedArgs = new AsyncCompletedEventArgs(null, false, null);
            async.PostOperationCompleted(delegate(object e) { OnMarketplaceWebSearchCompleted((AsyncCompletedEventArgs)e); }, completedArgs);
        }

        /// <summary>
        /// When the task is completed
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnMarketplaceWebSearchCompleted(AsyncCompletedEventArgs e)
        {
            // Subscribers receive this instance as sender and read WebSearchItems for the results.
            if (OnWebSearchCompleted != null)
                OnWebSearchCompleted(this, e);
        }

    }
}
