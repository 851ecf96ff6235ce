/*
 * Routes application-wide notifications through one shared object. Callers pass RunWorker on
 * SeriesGlobalContext.ME a WorkerType and a payload, and a switch picks the matching event. It
 * wraps command, data object, GUID, type, page and parameter in that event's args class and
 * invokes the subscribers synchronously. Item and related-item events go through two shared raise
 * helpers, while RefreshMessage goes through RunRefreshDirectly, which can also be called on its
 * own. Apart from the single instance and its subscriber lists no state is kept, and a call with
 * no subscribers does nothing.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// The one event hub of the running application (ME). Parts raise a worker event through
    /// RunWorker with its WorkerType; every handler of that event gets the same args object, so a
    /// handler that sets Handled is seen by the ones after it. A WorkerType without an event here
    /// is dropped.
    /// </summary>
    public class SeriesGlobalContext
    {
        /// <summary>
        /// Backing field of ME; it stays null until the first read of ME creates the instance,
        /// which is then kept for the rest of the process.
        /// </summary>
        private static SeriesGlobalContext _ME;

        /// <summary>
        /// Raisers and subscribers must both go through ME to meet the same subscriber lists; a
        /// separately constructed SeriesGlobalContext would hold its own, unconnected events.
        /// </summary>
        public static SeriesGlobalContext ME
        {
            get
            {
                if (_ME == null)
                {
                    _ME = new SeriesGlobalContext();
                }
                return _ME;
            }
        }

        /// <summary>
        /// Each event is a multicast delegate, so handlers added with += run one after another, in
        /// the order they were added, on the thread that called RunWorker.
        /// </summary>
        public event SeriesApplicationWorker AppMessage;
        public event SeriesButtonWorker RunButtonClick;
        public event SeriesComponentWorker TabPageChanged;
        public event SeriesDimensionWorker RunDimension;
        /// <summary>
        /// The seven item events all carry SeriesItemWorkerArgs and are raised through RaiseItem.
        /// </summary>
        public event SeriesItemWorker ItemAdding;
        public event SeriesItemWorker ItemAdded;
        public event SeriesItemWorker ItemUpdating;
        public event SeriesItemWorker ItemDeleting;
        public event SeriesItemWorker ItemSelected;
        public event SeriesItemWorker ItemDownloading;
        public event SeriesItemWorker TreeViewItemSelected;
        public event SeriesLanguageWorker LanguageSelected;
        /// <summary>
        /// The four list events share SeriesListWorkerArgs, so a handler tells them apart only by
        /// the event it subscribed to and by Command.
        /// </summary>
        public event SeriesListWorker ListFiltering;
        public event SeriesListWorker ListLoaded;
        public event SeriesListWorker ListTaxonomyFiltering;
        public event SeriesListWorker ListTaxonomyLoaded;
        public event SeriesMenuWorker MenuSelected;
        public event SeriesMessageWorker RefreshMessage;
        public event SeriesOptionWorker ItemOptions;
        /// <summary>
        /// NextPaging and PrePaging share SeriesPagingWorkerArgs; Page carries whatever page number
        /// the caller passed, defaulting to 0.
        /// </summary>
        public event SeriesPagingWorker NextPaging;
        public event SeriesPagingWorker PrePaging;
        public event SeriesRelatedItemWorker RelatedItemAdding;
        public event SeriesRelatedItemWorker RelatedItemUpdating;
        public event SeriesRelatedItemWorker RelatedItemDeleting;
        public event SeriesTaskWorker RunTask;
        public event SeriesTaskWorker RunRelatedTask;

        /// <summary>
        /// The optional arguments default to an empty GUID, no type, page 0 and an empty parameter.
        /// For example, RunWorker(WorkerType.ListLoaded, this, "Reload") raises ListLoaded with
        /// those defaults and a null data object.
        /// </summary>
        public void RunWorker(WorkerType workerType, object sender, string command, object dataObject = null,
            Guid guid = default(Guid), Type type = null, int page = 0, string parameter = "")
        {
            // A fresh args object is built on each call, so Handled starts false every time, even
            // when the same command is raised twice.
            switch (workerType)
            {
                // The null check skips building args when nobody has subscribed; invoking an event
                // field with no handlers would throw a NullReferenceException.
                case WorkerType.AppMessage:
                    if (AppMessage != null) AppMessage(sender, new SeriesApplicationWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.RunButtonClick:
                    if (RunButtonClick != null) RunButtonClick(sender, new SeriesButtonWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.TabPageChanged:
                    if (TabPageChanged != null) TabPageChanged(sender, new SeriesComponentWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.RunDimension:
                    if (RunDimension != null) RunDimension(sender, new SeriesDimensionWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.ItemAdding:
                    RaiseItem(ItemAdding, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.ItemAdded:
                    RaiseItem(ItemAdded, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.ItemUpdating:
                    RaiseItem(ItemUpdating, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.ItemDeleting:
                    RaiseItem(ItemDeleting, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.ItemSelected:
                    RaiseItem(ItemSelected, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.ItemDownloading:
                    RaiseItem(ItemDownloading, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.TreeViewItemSelected:
                    RaiseItem(TreeViewItemSelected, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.LanguageSelected:
                    if (LanguageSelected != null) LanguageSelected(sender, new SeriesLanguageWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.ListFiltering:
                    if (ListFiltering != null) ListFiltering(sender, new SeriesListWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.ListTaxonomyFiltering:
                    if (ListTaxonomyFiltering != null) ListTaxonomyFiltering(sender, new SeriesListWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.ListLoaded:
                    if (ListLoaded != null) ListLoaded(sender, new SeriesListWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.ListTaxonomyLoaded:
                    if (ListTaxonomyLoaded != null) ListTaxonomyLoaded(sender, new SeriesListWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.MenuSelected:
                    if (MenuSelected != null) MenuSelected(sender, new SeriesMenuWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                // RefreshMessage ignores guid here: RunRefreshDirectly has no guid parameter and
                // always passes Guid.Empty, so refresh handlers cannot read the caller's GUID.
                case WorkerType.RefreshMessage:
                    RunRefreshDirectly(sender, command, parameter, dataObject, type, page);
                    break;
                case WorkerType.ItemOptions:
                    if (ItemOptions != null) ItemOptions(sender, new SeriesOptionWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.NextPaging:
                    if (NextPaging != null) NextPaging(sender, new SeriesPagingWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.PrePaging:
                    if (PrePaging != null) PrePaging(sender, new SeriesPagingWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                // The three related-item events carry SeriesRelatedItemWorkerArgs and are raised
                // through RaiseRelatedItem.
                case WorkerType.RelatedItemAdding:
                    RaiseRelatedItem(RelatedItemAdding, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.RelatedItemUpdating:
                    RaiseRelatedItem(RelatedItemUpdating, sender, command, dataObject, guid, type, page, parameter);
                    break;
                case WorkerType.RelatedItemDeleting:
                    RaiseRelatedItem(RelatedItemDeleting, sender, command, dataObject, guid, type, page, parameter);
                    break;
                // RunTask and RunRelatedTask share SeriesTaskWorkerArgs; only the event chosen
                // differs.
                case WorkerType.RunTask:
                    if (RunTask != null) RunTask(sender, new SeriesTaskWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
                case WorkerType.RunRelatedTask:
                    if (RunRelatedTask != null) RunRelatedTask(sender, new SeriesTaskWorkerArgs(command, dataObject, guid, type, page, parameter));
                    break;
            }
        }

        /// <summary>
        /// Raises RefreshMessage at once; the parameter travels in the args' Parameter.
        /// </summary>
        public void RunRefreshDirectly(object sender, string command, string parameter, object dataObject, Type type = null, int page = 0)
        {
            // Callable directly as well as through RunWorker; with no subscribers it builds
            // nothing and returns.
            if (RefreshMessage != null)
            {
                RefreshMessage(sender, new SeriesMessageWorkerArgs(command, dataObject, Guid.Empty, type, page, parameter));
            }
        }

        /// <summary>
        /// Receives the event's delegate as a value, read by the caller at the moment of the call;
        /// null means no subscribers, and nothing is raised.
        /// </summary>
        private static void RaiseItem(SeriesItemWorker handler, object sender, string command, object dataObject, Guid guid, Type type, int page, string parameter)
        {
            if (handler != null)
            {
                handler(sender, new SeriesItemWorkerArgs(command, dataObject, guid, type, page, parameter));
            }
        }

        /// <summary>
        /// Same pattern as RaiseItem, but for the related-item events and their
        /// SeriesRelatedItemWorkerArgs.
        /// </summary>
        private static void RaiseRelatedItem(SeriesRelatedItemWorker handler, object sender, string command, object dataObject, Guid guid, Type type, int page, string parameter)
        {
            if (handler != null)
            {
                handler(sender, new SeriesRelatedItemWorkerArgs(command, dataObject, guid, type, page, parameter));
            }
        }
    }
}
