using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Remoting.Messaging;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;


namespace Quarevel.SELLARIO.Series.SearchComponents
{
    /// <summary>
    /// Runs one product search at a time in the background and raises the completed event on the
    /// context that started it.
    /// </summary>
    public class SeriesProductSearch
    {
        #region delegate's

        // Declaration of the delegate used to run the product search asynchronously.
        private delegate void MPProductSearchDelegate(string matchcode, int count = 100);

        #endregion


        #region EventHandler's usw...

        /// <summary>
        /// Occurs when a MPProductSearchAsync operation has completed.
        /// </summary>
        private AsyncCompletedEventHandler m_GoogleMPProductSearchCompleted;
        /// <summary>
        /// Gets a value indicating whether a product search is pending.
        /// </summary>
        /// <value><c>true</c> if a MPProductSearchAsync is pending; otherwise, <c>false</c>.</value>
        public bool IsMPProductSearchBusy
        {
            get
            {
                return _IsMPProductSearchRunning;
            }
        }


        // This flag signals whether a product search is running.
        private readonly object _MPProductSearchSync = new object();
        private bool _IsMPProductSearchRunning = false;


        private List<MBSv6OnlineProduct> _webItems = new List<MBSv6OnlineProduct>();

        public List<MBSv6OnlineProduct> MPProductSearchItems
        {
            get { return _webItems; }
            set { _webItems = value; }
        }

        /// <summary>
        /// Occurs when an operation is completed.
        /// </summary>
        public event AsyncCompletedEventHandler OnMPProductSearchCompleted
        {
            add { m_GoogleMPProductSearchCompleted += value; }
            remove { m_GoogleMPProductSearchCompleted -= value; }
        }

        #endregion


        /// <summary>
        /// Starts an asynchronous product search.
        /// </summary>
        /// <exception cref="InvalidOperationException">The control is currently busy.</exception>
        public void MPProductSearchAsync(string matchcode, int count = 100)
        {
            // This delegate does the actual search.
            MPProductSearchDelegate walkerDel = new MPProductSearchDelegate(MPProductSearchCall);
            // This is the callback that is invoked when the action is completed.
            AsyncCallback completedCallback = new AsyncCallback(OnMPProductSearchCompletedCallback);

            lock (_MPProductSearchSync)
            {
                // Only one search may run at a time, so a second call made while one is pending
                // throws instead of queuing.
                if (_IsMPProductSearchRunning) throw new InvalidOperationException("The control is currently busy.");

                // This operation lets us raise the completed event from the right context.
                AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);

                // The flag is set under the same lock as the busy check, so two callers cannot
                // both pass the check.
                walkerDel.BeginInvoke(matchcode, count, completedCallback, asyncOp);

                _IsMPProductSearchRunning = true;
            }
        }

        private void MPProductSearchCall(string matchcode, int count = 100)
        {
            // Each search replaces the previous results rather than adding to them.
            MPProductSearchItems.Clear();

            var items = SeriesOnlineHelper.WebProxy().SearchProducts(matchcode);

            foreach (var item in items.ToList())
            {
                MPProductSearchItems.Add(item);
            }
        }

        // This is the method that the delegate invokes
        private void OnMPProductSearchCompletedCallback(IAsyncResult ar)
        {
            MPProductSearchDelegate walkerDel = (MPProductSearchDelegate)((AsyncResult)ar).AsyncDelegate;
            AsyncOperation asyncOp = (AsyncOperation)ar.AsyncState;

            Exception error = null;
            try
            {
                // EndInvoke rethrows any exception from the search, which is then passed to
                // subscribers through the event arguments.
                walkerDel.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                error = ex;
            }

            // The flag is cleared before the event is posted, so a handler may start a new search.
            lock (_MPProductSearchSync)  //set our 'busy' flag to its done state.
            {
                _IsMPProductSearchRunning = false;
            }

            AsyncCompletedEventArgs completedArgs = new AsyncCompletedEventArgs(error, false, null);
            // PostOperationCompleted also ends the operation, so nothing more can be posted
            // through it.
            asyncOp.PostOperationCompleted(
                delegate(object e) { OnGoogleMPProductSearchCompleted((AsyncCompletedEventArgs)e); },
                completedArgs);
        }


        /// <summary>
        /// Raises the OnMPProductSearchCompleted event.
        /// </summary>
        /// <param name="e">A <see cref="System.ComponentModel.AsyncCompletedEventArgs"/> that contains the event data.</param>
        protected virtual void OnGoogleMPProductSearchCompleted(AsyncCompletedEventArgs e)
        {
            // Without subscribers, the completion is dropped.
            if (m_GoogleMPProductSearchCompleted != null)
                m_GoogleMPProductSearchCompleted(this, e);
        }


    }
}
