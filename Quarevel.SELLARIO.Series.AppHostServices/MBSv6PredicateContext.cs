/*
 * Keeps the predicate list for the form titled "Predicate" and answers the global add, update,
 * delete and tree-selection workers of SeriesGlobalContext for it. LoadPredicate fills
 * PredicateItems from MBSv6Predicate.GetAllItems, filtered by the current Matchcode, and restores
 * the selection by GUID; the delete and add paths call it again afterwards. A "New" command opens
 * a shared edit container bound to a fresh context that holds a blank predicate. The container's
 * Add command runs OnAdd, which creates the item from that context and closes the panel. When a
 * worker arrives while another form is shown, the context disposes itself and stops listening.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Edit;
using System.Windows;
namespace Quarevel.SELLARIO.Series.AppHostServices
{
    public class MBSv6PredicateContext:MBSv6ContextBase
    {
        private MBSv6Predicate _SelectedPredicate = null;
        /// <summary>
        /// One edit host per context, reused for every "New"; OnItemAdding sets its EditType,
        /// DataContext and InterfaceType each time before showing it.
        /// </summary>
        private SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Farm), "Edit");

        private string _Matchcode = string.Empty;
        public string Matchcode
        {
            get { return _Matchcode; }
            set {
                string old = _Matchcode;
                _Matchcode = value;
                // Setting the same text again skips both the reload and the notification.
                if (old != value)
                {
                    // LoadPredicate is called here; the new filter takes effect through
                    // Matchcode inside LoadPredicate.
                    LoadPredicate();
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }
        public MBSv6PredicateContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // The list loads before the handlers are subscribed; no predicate is selected yet, so
            // LoadPredicate has nothing to restore.
            LoadPredicate();
            // From here the global context holds delegates to this instance until Dispose or the
            // finalizer removes them.
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.TreeViewItemSelected += new SeriesItemWorker(OnTreeViewItemSelected);
        }
        ~MBSv6PredicateContext()
        {
            // A fresh delegate removes the subscribed one because delegates compare equal by
            // target and method; Dispose relies on the same rule.
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.TreeViewItemSelected -= new SeriesItemWorker(OnTreeViewItemSelected);
        }
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            // Once another subscriber has handled the worker, this one leaves it alone, and
            // setting Handled below stops later subscribers in turn.
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Predicate")
            {
                if (e.Command == "New")
                {
                    // Rebinding before each show keeps exactly one OnAdd on the shared container.
                    RegisterCommands();
                    MBSv6PredicateContext context = new MBSv6PredicateContext((Guid)this.PrincipalGUID, (Guid)this.UserGUID);
                    // The panel's context only holds the new item; left on the workers it would answer
                    // them once this page is shown again.
                    context.Dispose();
                    // The panel edits a blank predicate; OnAdd reads its Title, Description and
                    // ParentGUID.
                    context.SelectedPredicate = new MBSv6Predicate();
                    container.EditType = "Add";
                    container.DataContext = context;
                    container.InterfaceType = typeof(IMBSv6Predicate);
                    ISeriesMasterPage masterOutlook = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                    if (masterOutlook != null)
                    {
                        // Handled is set only when a master page exists to show the panel;
                        // otherwise another subscriber may still take the worker.
                        e.Handled = true;
                        masterOutlook.Action = container;
                    }
                }
            }
            else
            {
                // Any worker that arrives while another form is shown unsubscribes this context
                // for good.
                Dispose();
            }
        }
        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Predicate")
            {
                if (SelectedPredicate != null)
                {
                    // Stores the selected predicate as edited through its bindings; the list is
                    // not reloaded.
                    MBSv6Predicate.UpdateItem(SelectedPredicate);
                    e.Handled = true;
                }
            }
            else
            {
                Dispose();
            }
        }
        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Predicate")
            {
                // Delete workers with any other Command fall through unhandled.
                if (e.Command == "Delete")
                {
                    if (SelectedPredicate != null)
                    {
                        MBSv6Predicate.DeleteItem(SelectedPredicate.GUID, (Guid)this.PrincipalGUID);
                        // The deleted GUID is no longer in the reloaded list, so the selection is
                        // cleared.
                        LoadPredicate();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                Dispose();
            }
        }
        private void OnTreeViewItemSelected(object sender, SeriesItemWorkerArgs e)
        {
            // There is no form-title or Handled check here; data that is not a predicate leaves
            // the selection unchanged.
            MBSv6Predicate predicate = e.DataObject as MBSv6Predicate;
            if (predicate != null)
            {
                SelectedPredicate = predicate;
            }
        }
        private void RegisterCommands()
        {
            // Without the Clear, each "New" would add another binding, and one Add would create
            // the item several times.
            container.CommandBindings.Clear();
            CommandBinding singleAdd = new CommandBinding(SeriesCommands.Add);
            singleAdd.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(singleAdd);

        }
        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            // Reads the panel's context, not this one, because the blank predicate lives there.
            MBSv6PredicateContext context = container.DataContext as MBSv6PredicateContext;
            if (context != null)
            {
                MBSv6Predicate predicate = context.SelectedPredicate;
                // An empty Title creates nothing, but the panel is still closed below.
                if (!string.IsNullOrEmpty(predicate.Title))
                {
                    // ParentGUID is the one written by SelectedParentPredicate, or null if no
                    // parent was chosen.
                    MBSv6Predicate.CreateItem(predicate.Title, predicate.Description, predicate.ParentGUID, (Guid)this.PrincipalGUID);
                    LoadPredicate();
                }
            }
            ISeriesMasterPage masterOutlook = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (masterOutlook != null)
            {
                masterOutlook.Action = null;
            }
        }

        private ObservableCollection<MBSv6Predicate> _PredicateItems = new ObservableCollection<MBSv6Predicate>();
        public ObservableCollection<MBSv6Predicate> PredicateItems
        {
            get { return _PredicateItems; }
            set
            {
                _PredicateItems = value;
                NotifyPropertyChanged("PredicateItems");
            }
        }
        public MBSv6Predicate SelectedPredicate
        {
            set
            {
                // base.SelectedItem is kept in step with the typed selection.
                base.SelectedItem = value;
                _SelectedPredicate = value;
                NotifyPropertyChanged("SelectedPredicate");
            }
            get { return _SelectedPredicate; }
        }
        /// <summary>
        /// The predicates a new one can be placed under: the listed ones (IMBSv6Predicate).
        /// </summary>
        public ObservableCollection<MBSv6Predicate> ParentPredicateItems
        {
            // Both names refer to one collection; the setter notifies only "PredicateItems".
            get { return PredicateItems; }
            set { PredicateItems = value; }
        }

        private MBSv6Predicate _SelectedParentPredicate = null;
        /// <summary>
        /// The parent chosen for the selected predicate; OnAdd creates the new one under it.
        /// </summary>
        public MBSv6Predicate SelectedParentPredicate
        {
            get { return _SelectedParentPredicate; }
            set
            {
                _SelectedParentPredicate = value;
                if (SelectedPredicate != null)
                {
                    // Choosing a parent with GUID P sets SelectedPredicate.ParentGUID to P, and
                    // choosing null clears it; with no predicate selected, only the choice is
                    // stored.
                    SelectedPredicate.ParentGUID = value != null ? (Guid?)value.GUID : null;
                }
                NotifyPropertyChanged("SelectedParentPredicate");
            }
        }
        public void LoadPredicate()
        {
            // A plain object acts as the "nothing selected" marker: the cast below yields null, so
            // no selection is restored.
            object selectedItem = new object();
            if (SelectedPredicate != null)
            {
                selectedItem = SelectedPredicate;
            }
            // Clearing and refilling the same collection raises change events on the instance
            // already bound, rather than replacing it.
            _PredicateItems.Clear();
            foreach (MBSv6Predicate item in MBSv6Predicate.GetAllItems((Guid)this.PrincipalGUID,Matchcode))
            {
                _PredicateItems.Add(item);
            }
            MBSv6Predicate predicate = selectedItem as MBSv6Predicate;
            if (predicate != null)
            {
                // Reloaded items are new instances, so the match is by GUID; no match gives null.
                SelectedPredicate = PredicateItems.Where(item => item.GUID == predicate.GUID).FirstOrDefault();
            }
            // Announces the reload with base.ItemCount; it reads Form.GUID, so a form must be set
            // before this runs.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", base.ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID, null, 0, "");
        }
        public override void Dispose()
        {
            // The base is disposed first, then the four handlers that the constructor subscribed
            // are removed.
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.TreeViewItemSelected -= new SeriesItemWorker(OnTreeViewItemSelected);
        }
    }
}
