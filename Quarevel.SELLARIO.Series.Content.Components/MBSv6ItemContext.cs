/*
 * Backs an item view: given an item GUID, it loads that item and the main taxonomy list, and
 * whenever the selected item changes it reloads the groups, users and related taxonomy linked to
 * that item. It listens to two events on the shared SeriesGlobalContext.ME object. A tree
 * selection with the command "SelectedTaxonomyItem" sets SelectedTaxonomy. The button commands
 * assign or remove a taxonomy link in both the content and search services, then reload the
 * related list. The constructor adds these subscriptions, and Dispose must remove them, because
 * the shared global context would otherwise keep a reference to this instance and keep calling it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Search.Services;

namespace Quarevel.SELLARIO.Series.Content.Components
{
    public class MBSv6ItemContext : MBSv6ContentContextBase
    {
        /// <summary>
        /// Item this context was created for; the assign and remove commands use this GUID, while
        /// the loaders use SelectedItem.GUID.
        /// </summary>
        private Guid ItemGUID;
        private ObservableCollection<SELLARIOUser> _users = new ObservableCollection<SELLARIOUser>();
        private ObservableCollection<SELLARIOGroup> _groups = new ObservableCollection<SELLARIOGroup>();

        public MBSv6ItemContext(Guid principalGUID,
                                 Guid userGUID,
                                 Guid itemGUID)
            : base(principalGUID, userGUID)
        {
            // Subscribed before SelectedItem is assigned below, so that assignment can trigger
            // loading of groups, users and related taxonomy if the base raises the "SelectedItem"
            // notification.
            this.PropertyChanged += new PropertyChangedEventHandler(OnBasePropertyChanged);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
            SeriesGlobalContext.ME.TreeViewItemSelected += new SeriesItemWorker(OnTreeViewSelected);
            // The main taxonomy list depends only on the principal, so it can load before the item
            // GUID is stored.
            LoadTaxonomy();
            ItemGUID = itemGUID;
            base.SelectedItem = MBSv6DynamicContent.GetItem(itemGUID, principalGUID);
        }

        ~MBSv6ItemContext()
        {
            // A new delegate built from the same method and target compares equal to the one
            // added, so these removals match the constructor's subscriptions.
            this.PropertyChanged -= new PropertyChangedEventHandler(OnBasePropertyChanged);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
            SeriesGlobalContext.ME.TreeViewItemSelected -= new SeriesItemWorker(OnTreeViewSelected);
        }

        private void OnBasePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of SelectedItem triggers reloading; if the new item is null, the
            // previous lists stay in place.
            if (e.PropertyName == "SelectedItem")
            {
                if (SelectedItem != null)
                {
                    LoadGroups(SelectedItem.GUID);
                    LoadUsers(SelectedItem.GUID);
                    LoadRelatedTaxonomy();
                }
            }
        }

        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Another listener of the shared event has already acted on it.
            if (e.Handled)
                return;
            // Each command needs both a selected item and the matching selection; if either is
            // null, the event stays unhandled for other listeners.
            if (e.Command == "assignTaxonomy2Item")
            {
                if (SelectedItem != null)
                {
                    if (SelectedTaxonomy != null)
                    {
                        // The link is written to the content store and to the search service, then
                        // the related list is reloaded so the view shows the new entry.
                        MBSv6DynamicContent.AssignRelatedTaxonomy(this.ItemGUID, SelectedTaxonomy.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID, SelectedTaxonomy.Title);
                        MBSv6DynamicSearch.AssignRelatedTaxonomy(this.ItemGUID, SelectedTaxonomy.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID, SelectedTaxonomy.Title);
                        LoadRelatedTaxonomy();
                        e.Handled = true;
                    }
                }
            }

            if(e.Command=="removeTaxonomy4Item")
            {
                if(SelectedItem != null)
                {
                    if(SelectedRelatedTaxonomy != null)
                    {
                        MBSv6DynamicContent.RemoveRelatedTaxonomybyContentItem(this.ItemGUID, SelectedRelatedTaxonomy.GUID);
                        MBSv6DynamicSearch.RemoveRelatedTaxonomybyContentItem(this.ItemGUID, SelectedRelatedTaxonomy.GUID);
                        LoadRelatedTaxonomy();
                        e.Handled = true;
                    }
                }
            }
        }

        private void OnTreeViewSelected(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled)
                return;
            if (e.Command == "SelectedTaxonomyItem")
            {
                if (e.DataObject != null)
                {
                    MBSv6Taxonomy Taxonomy;
                    Taxonomy = e.DataObject as MBSv6Taxonomy;
                    // An object of another type under this command is ignored and leaves the
                    // current selection as it was.
                    if (Taxonomy != null)
                    {
                        SelectedTaxonomy = Taxonomy;
                    }
                }
            }
        }

        public ObservableCollection<SELLARIOUser> UserItems
        {
            get { return _users; }
            set { _users = value; }
        }

        /// <summary>
        /// Clears and refills the existing collection instead of replacing it, so views bound to
        /// UserItems see the change through collection notifications; the setter itself raises no
        /// property change.
        /// </summary>
        public void LoadUsers(Guid itemGUID)
        {
            UserItems.Clear();
            foreach (SELLARIOUser item in SELLARIOUser.GetAllUsersByReference(itemGUID, (Guid)base.PrincipalGUID))
            {
                UserItems.Add(item);
            }
        }
       
        public ObservableCollection<SELLARIOGroup> GroupItems
        {
            get { return _groups; }
            set { _groups = value; }
        }

        /// <summary>
        /// Same refill pattern as LoadUsers, for the groups that reference the item.
        /// </summary>
        public void LoadGroups(Guid itemGUID)
        {
            GroupItems.Clear();
            foreach (SELLARIOGroup item in SELLARIOGroup.GetAllGroupsByReference(itemGUID, (Guid)base.PrincipalGUID))
            {
                GroupItems.Add(item);
            }
        }

        private ObservableCollection<MBSv6Taxonomy> _TaxonomyItems = new ObservableCollection<MBSv6Taxonomy>();
        public ObservableCollection<MBSv6Taxonomy> TaxonomyItems
        {
            get { return _TaxonomyItems; }
            set
            {
                _TaxonomyItems = value;
                NotifyPropertyChanged("TaxonomyItems");
            }
        }

        private MBSv6Taxonomy _SelectedTaxonomy;
        public MBSv6Taxonomy SelectedTaxonomy
        {
            get { return _SelectedTaxonomy; }
            set
            {
                _SelectedTaxonomy = value;
                NotifyPropertyChanged("SelectedTaxonomy");
            }
        }

        public void LoadTaxonomy()
        {
            // Starting from a plain object makes the cast below yield null when nothing was
            // selected, so no restore is attempted.
            object selected=new object();
            if (this.SelectedTaxonomy != null)
            {
                selected = this.SelectedTaxonomy;
            }
            _TaxonomyItems.Clear();
            foreach (MBSv6Taxonomy item in MBSv6Taxonomy.GetAllMainItems((Guid)this.PrincipalGUID,null))
            {
                _TaxonomyItems.Add(item);
            }
            // The reloaded entries are new objects, so the old selection is found again by GUID;
            // for example, if the previous taxonomy's GUID is absent from the new list,
            // FirstOrDefault returns null and the selection is cleared.
            MBSv6Taxonomy previous = selected as MBSv6Taxonomy;
            if (previous != null)
            {
                this.SelectedTaxonomy = this.TaxonomyItems.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        private ObservableCollection<MBSv6DTORelatedTaxonomy> _RelatedTaxonomyItems = new ObservableCollection<MBSv6DTORelatedTaxonomy>();
        public ObservableCollection<MBSv6DTORelatedTaxonomy> RelatedTaxonomyItems
        {
            get { return _RelatedTaxonomyItems; }
            set
            {
                _RelatedTaxonomyItems = value;
                NotifyPropertyChanged("RelatedTaxonomyItems");
            }
        }

        private MBSv6DTORelatedTaxonomy _SelectedRelatedTaxonomy;
        public MBSv6DTORelatedTaxonomy SelectedRelatedTaxonomy
        {
            get { return _SelectedRelatedTaxonomy; }
            set
            {
                _SelectedRelatedTaxonomy = value;
                NotifyPropertyChanged("SelectedRelatedTaxonomy");
            }
        }

        public void LoadRelatedTaxonomy()
        {
            // When no item is selected, the method does nothing and the current list is kept.
            if (base.SelectedItem != null)
            {
                RelatedTaxonomyItems.Clear();
                foreach (MBSv6DTORelatedTaxonomy item in MBSv6DynamicContent.GetRelatedTaxonomyByContentItem(base.SelectedItem.GUID))
                {
                    _RelatedTaxonomyItems.Add(item);
                }

                // The ListTaxonomyLoaded worker runs only when at least one related entry exists;
                // an empty result notifies no one.
                if (RelatedTaxonomyItems.Count >= 1)
                {
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ListTaxonomyLoaded, this,
                                                       "ListTaxonomyLoaded",
                                                        ItemGUID,
                                                        MBSv6AppHostServicesInstance.ME.Form.GUID);
                }
            }
        }

        /// <summary>
        /// After the base cleanup, removes the three subscriptions made in the constructor.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this.PropertyChanged -= new PropertyChangedEventHandler(OnBasePropertyChanged);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
            SeriesGlobalContext.ME.TreeViewItemSelected -= new SeriesItemWorker(OnTreeViewSelected);
        }
    }
}
