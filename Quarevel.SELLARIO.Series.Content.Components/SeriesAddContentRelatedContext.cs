/*
 * Drives a dialog for attaching an existing live content item to another item, with an optional
 * predicate. On construction it loads predicates and subscribes to the global button-click event
 * and to its own PropertyChanged. A Matchcode change or the SearchRelatedItems command reruns
 * Load, which refills Items with one page of matches of the related content type. AssignItemToItem
 * stamps the selected predicate on the selected item and hands the item to a RelatedItemAdding
 * worker. CloseAssignToKeywordWindow clears the master page's center area, and Dispose and the
 * finalizer both unsubscribe.
 */
using System;
using System.Collections.Generic;

using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Content.Components;
using Quarevel.SELLARIO.v6.AppHost.Services;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Content.Components
{
    /// <summary>
    /// The MBSv6 add content class context
    /// </summary>
    public class SeriesAddContentRelatedContext : MBSv6ContentContextBase
    {
        // Felder zur Identifizierung der aufrufenden Komponente
        Guid guid = Guid.NewGuid();

        /// <summary>
        /// The content type Load searches in, set once by the constructor.
        /// </summary>
        Guid RelatedContentTypeGUID;

        ObservableCollection<MBSv6Predicate> _PredicateItems = new ObservableCollection<MBSv6Predicate>();

        public SeriesAddContentRelatedContext(Guid principalGUID, Guid userGUID, Guid relatedContentTypeGUID)
            : base(principalGUID, userGUID)
        {
            RelatedContentTypeGUID = relatedContentTypeGUID;
            LoadPredicates();

            // While subscribed, the global event keeps a reference to this instance, so the
            // handler must be removed again, as Dispose does.
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);

            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
        }

        ~SeriesAddContentRelatedContext()
        {
            // A new delegate with the same target and method compares equal to the one added, so
            // this removes the constructor's handler.
            this.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Matchcode changes trigger a search. Other notifications, such as
            // SelectedPredicate or PredicateItems, are ignored.
            if (e.PropertyName == "Matchcode")
            {
                Load();
            }
        }

        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Every subscriber of the shared event sees the same args. Once one handler sets
            // Handled, the others leave the click alone.
            if (e.Handled) return;

            if (e.Command == "CloseAssignToKeywordWindow")
            {
                // Masterpage activeContent steuern 
                ISeriesMasterPage mp = SeriesHelper.GetMasterPage() as ISeriesMasterPage;

                // If no master page with the expected interface is found, Handled stays false, so
                // another subscriber can still act on the command.
                if (mp == null) return;

                mp.Center = null;
                e.Handled = true;
            }

            // The checks are separate ifs, but each compares against a different command string,
            // so at most one branch runs per click.
            if (e.Command == "SearchRelatedItems")
            {
                Load();
                e.Handled = true;
            }

            if (e.Command == "AssignItemToItem")
            {
                // Nothing happens, and the click stays unhandled, unless the selected item is an
                // MBSv6DynamicContent.
                if (SelectedItem != null)
                {
                    MBSv6DynamicContent dc = SelectedItem as MBSv6DynamicContent;
                    if (dc != null)
                    {
                        // The predicate is optional. With none selected, whatever
                        // HelperPredicateGUID the item already has is left unchanged.
                        if (SelectedPredicate != null)
                        {
                            dc.HelperPredicateGUID = SelectedPredicate.GUID;
                        }
                        

                        // The assignment itself is left to the global worker. This method only
                        // prepares the item and marks the click handled.
                        SeriesGlobalContext.ME.RunWorker(WorkerType.RelatedItemAdding, this, "AssignItemToItemADD", dc, dc.GUID, null, 0, "");
                        e.Handled = true;
                    }
                }
            }
        }

        public ObservableCollection<MBSv6Predicate> PredicateItems
        {
            get { return _PredicateItems; }
            set { _PredicateItems = value; NotifyPropertyChanged("PredicateItems"); }
        }

        MBSv6Predicate _SelectedPredicate;
        public MBSv6Predicate SelectedPredicate
        {
            get { return _SelectedPredicate; }
            set { _SelectedPredicate = value; NotifyPropertyChanged("SelectedPredicate"); }
        }

        public void LoadPredicates()
        {
            PredicateItems.Clear();
            // The collection is refilled rather than replaced, keeping the instance that bindings
            // hold.
            foreach (MBSv6Predicate item in MBSv6Predicate.GetAllItems(PrincipalGUID.Value, null))
            {
                PredicateItems.Add(item);
            }
        }

        public override void Load()
        {
            base.Load();
            // This early return comes after base.Load but before Items is cleared. Without an open
            // form, the previous results stay in Items.
            if (MBSv6AppHostServicesInstance.ME.Form == null) return;
            Guid formGUID = MBSv6AppHostServicesInstance.ME.Form.GUID;

            var app = SeriesHelper.GetApplication();

            if (app == null) return;

            List<KeyValuePair<int, string>> sortItemList = new List<KeyValuePair<int, string>>();
            List<KeyValuePair<Guid, Guid>> fixedColumnList = new List<KeyValuePair<Guid, Guid>>();

            // pagestop Items löschen
            this.Items.Clear();

            // Searches by Matchcode within RelatedContentTypeGUID using empty sort and
            // fixed-column lists, with the read permission, page size 25 and page 1.
            foreach (MBSv6DynamicContent dc in MBSv6DynamicContent.GetAllItems(UserGUID.Value, MBSv6ContentContext.ReadPermission, Matchcode, 
                PrincipalGUID.Value, RelatedContentTypeGUID, Guid.Empty, app._hierarchicalAppConfigGUIDS
                , sortItemList, fixedColumnList, 25, 1, true, MBSv6DynamicContent.StatusLive))
            {
                // Items is refilled in place rather than reassigned.
                this.Items.Add(dc);
			}
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing the global handler stops a disposed context from reacting to later clicks
            // and lets it be released.
            this.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }
    }
}
