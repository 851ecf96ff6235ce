/*
 * Backs a taxonomy screen: it keeps a list of main taxonomy items filtered by the match code, a
 * full list used to pick a parent, and the current selection with its parent. The constructor
 * fills both lists and subscribes to four events on SeriesGlobalContext.ME. Add, update and delete
 * requests are acted on only while the host form's title is "Taxonomy"; otherwise the instance
 * unsubscribes itself through Dispose. Adding shows an edit panel bound to a second context, and
 * that panel's Add command creates the item, reloads both lists and closes the panel.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.Series.Controls.Edit;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    public class MBSv6TaxonomyContext : MBSv6ContextBase
    {
        /// <summary>
        /// Built once per instance and reused for every New request; RegisterCommands resets its
        /// bindings each time it is shown.
        /// </summary>
        private SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Farm), "Edit");

        public MBSv6TaxonomyContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // Fills the parent list before the main list; nothing is selected yet, so LoadTaxonomy
            // restores no selection here.
            LoadAllTaxonomy();
            LoadTaxonomy();

            // These handlers stay attached to the global singleton until Dispose or the finalizer
            // removes them.
            SeriesGlobalContext.ME.ItemAdding += OnItemAdding;
            SeriesGlobalContext.ME.ItemUpdating += OnItemUpdating;
            SeriesGlobalContext.ME.ItemDeleting += OnItemDeleting;
            SeriesGlobalContext.ME.TreeViewItemSelected += OnTreeViewItemSelected;
        }

        ~MBSv6TaxonomyContext()
        {
            SeriesGlobalContext.ME.ItemAdding -= OnItemAdding;
            SeriesGlobalContext.ME.ItemUpdating -= OnItemUpdating;
            SeriesGlobalContext.ME.ItemDeleting -= OnItemDeleting;
            SeriesGlobalContext.ME.TreeViewItemSelected -= OnTreeViewItemSelected;
        }

        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            // A request already taken by another handler is ignored, so only one context acts on
            // it.
            if (e.Handled)
                return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Taxonomy")
            {
                // Only the "New" command opens the panel; other add commands on this screen pass
                // through unhandled.
                if (e.Command == "New")
                {
                    RegisterCommands();
                    // A separate context backs the edit panel so the new blank item does not
                    // replace the selection on this screen. It only holds the new item; left on
                    // the global events it would answer them once this page is shown again.
                    MBSv6TaxonomyContext context = new MBSv6TaxonomyContext(PrincipalGUID.Value, UserGUID.Value);
                    context.Dispose();
                    // Going through the property also sets the new context's SelectedItem and
                    // looks up a parent in that context's own parent list.
                    context.SelectedTaxonomy = new MBSv6Taxonomy();
                    container.EditType = "Add";
                    container.DataContext = context;
                    container.InterfaceType = typeof(IMBSv6Taxonomy);

                    ISeriesMasterPage masterPage = SeriesApplication.Current.GetMasterPage() as ISeriesMasterPage;
                    if (masterPage != null)
                    {
                        // Handled is set only when a master page exists to show the panel; without
                        // one the request stays open for other handlers.
                        e.Handled = true;
                        masterPage.Action = container;
                    }
                }
            }
            else
            {
                // Another form is active, so this instance stops listening to the global events.
                Dispose();
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled)
                return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Taxonomy")
            {
                if (SelectedTaxonomy != null)
                {
                    // Without a chosen parent the update is dropped and left unhandled, so another
                    // handler may still take it.
                    if (SelectedParentTaxonomy == null)
                        return;

                    // The chosen parent is copied onto the item before saving, and the reload then
                    // restores the selection by GUID.
                    SelectedTaxonomy.ParentGUID = SelectedParentTaxonomy.GUID;
                    MBSv6Taxonomy.UpdateItem(SelectedTaxonomy);
                    LoadTaxonomy();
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
            if (e.Handled)
                return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Taxonomy")
            {
                if (e.Command == "Delete")
                {
                    if (SelectedTaxonomy != null)
                    {
                        MBSv6Taxonomy.DeleteItem(SelectedTaxonomy.GUID, PrincipalGUID.Value);
                        // Both lists are reloaded because the deleted item may also have been
                        // offered as a parent.
                        LoadAllTaxonomy();
                        LoadTaxonomy();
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
            // Objects that are not taxonomy items leave the current selection unchanged.
            MBSv6Taxonomy item = e.DataObject as MBSv6Taxonomy;
            if (item != null)
            {
                SelectedTaxonomy = item;
            }
        }

        #region - FARM -

        private ObservableCollection<MBSv6Taxonomy> _TaxonomyItems = new ObservableCollection<MBSv6Taxonomy>();
        public ObservableCollection<MBSv6Taxonomy> TaxonomyItems
        {
            get { return _TaxonomyItems; }
            set { _TaxonomyItems = value; NotifyPropertyChanged("TaxonomyItems"); }
        }

        private MBSv6Taxonomy _SelectedTaxonomy = null;
        public MBSv6Taxonomy SelectedTaxonomy
        {
            get { return _SelectedTaxonomy; }
            // Also sets the base SelectedItem. A null value clears the selection but leaves
            // SelectedParentTaxonomy as it was; otherwise, for an item whose ParentGUID is X, the
            // parent becomes the first entry in ParentTaxonomyItems with GUID X, or null if none
            // matches.
            set { SelectedItem = value; _SelectedTaxonomy = value; 
                if (value !=null) { SelectedParentTaxonomy = ParentTaxonomyItems.Where(item => item.GUID == value.ParentGUID).FirstOrDefault(); }
                NotifyPropertyChanged("SelectedTaxonomy"); }
        }
        public void LoadTaxonomy()
        {
            object temp;
            // temp starts as a plain object, so the later cast yields null when nothing was
            // selected and no selection is restored.
            temp = new object();
            if (SelectedTaxonomy != null)
            {
                temp = SelectedTaxonomy;
            }

            // The existing collection is cleared and refilled in place, so bound views keep the
            // same instance and no TaxonomyItems change is raised.
            _TaxonomyItems.Clear();
            foreach (MBSv6Taxonomy item in MBSv6Taxonomy.GetAllMainItems(PrincipalGUID.Value, Matchcode))
            {
                _TaxonomyItems.Add(item);
            }

            MBSv6Taxonomy taxonomy = temp as MBSv6Taxonomy;
            if (taxonomy != null)
            {
                // For example, if the item with GUID G was selected and the new match code still
                // returns it, the reloaded copy with GUID G becomes selected; if the filter drops
                // it, the selection becomes null.
                SelectedTaxonomy = TaxonomyItems.Where(item => item.GUID == taxonomy.GUID).FirstOrDefault();
            }

            // Announces the finished list to the host with the base item count and the current
            // form's GUID.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", base.ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID);
        }
        #endregion

        #region - PaeTaxonomy -
        private ObservableCollection<MBSv6Taxonomy> _ParentTaxonomyItems = new ObservableCollection<MBSv6Taxonomy>();
        public ObservableCollection<MBSv6Taxonomy> ParentTaxonomyItems
        {
            get { return _ParentTaxonomyItems; }
            set { _ParentTaxonomyItems = value; NotifyPropertyChanged("ParentTaxonomyItems"); }
        }

        private MBSv6Taxonomy _SelectedParentTaxonomy = null;
        public MBSv6Taxonomy SelectedParentTaxonomy
        {
            get { return _SelectedParentTaxonomy; }
            set { _SelectedParentTaxonomy = value; NotifyPropertyChanged("SelectedParentTaxonomy"); }
        }
        public void LoadAllTaxonomy()
        {
            ParentTaxonomyItems.Clear();
            // An empty filter requests every item, unlike LoadTaxonomy, which passes Matchcode.
            foreach (MBSv6Taxonomy item in MBSv6Taxonomy.GetAllItems(PrincipalGUID.Value, ""))
            {
                _ParentTaxonomyItems.Add(item);
            }
        }
        #endregion

        private string _Matchcode = string.Empty;
        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                // The old value is kept so LoadTaxonomy runs and the change is announced only when
                // the text really differs.
                String temp = _Matchcode;
                _Matchcode = value;
                if (temp != value)
                {
                    LoadTaxonomy();
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }



        #region - Command -
        private void RegisterCommands()
        {
            // Clearing first stops repeated New requests from stacking several Add bindings on the
            // shared container.
            container.CommandBindings.Clear();

            CommandBinding AddCommandBinding = new CommandBinding(SeriesCommands.Add);
            AddCommandBinding.Executed += OnAdd;
            container.CommandBindings.Add(AddCommandBinding);
        }

        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            // Reads from the panel's own context rather than this instance, since the new item
            // lives there.
            MBSv6TaxonomyContext context = container.DataContext as MBSv6TaxonomyContext;
            if (context != null)
            {
                MBSv6Taxonomy item = context.SelectedTaxonomy;
                // An item with an empty title is not created, but the lists are still reloaded and
                // the panel closed below.
                if (!string.IsNullOrEmpty(item.Title))
                {
                    // The parent is the one chosen in the panel (IMBSv6Taxonomy), as Save takes it.
                    MBSv6Taxonomy.CreateItem(item.Title, item.Description, context.SelectedParentTaxonomy != null ? context.SelectedParentTaxonomy.GUID : item.ParentGUID, PrincipalGUID.Value);
                }
            }

            ISeriesMasterPage masterPage = SeriesApplication.Current.GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                LoadAllTaxonomy();
                LoadTaxonomy();
                // Clearing Action removes the edit panel from the master page.
                masterPage.Action = null;
            }
        }

        #endregion - Command -

        /// <summary>
        /// Removes the same four handlers as the finalizer, after the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= OnItemAdding;
            SeriesGlobalContext.ME.ItemUpdating -= OnItemUpdating;
            SeriesGlobalContext.ME.ItemDeleting -= OnItemDeleting;
            SeriesGlobalContext.ME.TreeViewItemSelected -= OnTreeViewItemSelected;

        }
    }
}
