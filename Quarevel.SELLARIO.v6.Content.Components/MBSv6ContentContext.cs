using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Content.Components
{
    /// <summary>
    /// The content items of the app host's current form: one page of them (Items) for the
    /// search text, the selected one, and New, Save and Delete, which also answer the host's
    /// add, update and delete requests while the form is shown. Selecting an item announces it
    /// (ItemSelected), so related lists and documents follow.
    /// </summary>
    public class MBSv6ContentContext : MBSv6ContentContextBase, IContext
    {
        /// <summary>
        /// Permission order needed to list an item when item security is on.
        /// </summary>
        public const int ReadPermission = 300;

        private Guid _FormGUID;
        private Guid _AppConfigGUID;
        private List<Guid> _AppConfigGUIDs = new List<Guid>();
        // The page's filters: the chosen item of each parent form, and the chosen category.
        private Dictionary<Guid, Guid> _ParentFilters = new Dictionary<Guid, Guid>();
        private Guid _TaxonomyGUID;

        public MBSv6ContentContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
                _FormGUID = MBSv6AppHostServicesInstance.ME.Form.GUID;
            }
            if (MBSv6AppHostServicesInstance.ME.AppConfig != null)
            {
                _AppConfigGUID = MBSv6AppHostServicesInstance.ME.AppConfig.GUID;
                MBSv6AppHostServicesInstance.ME.GetPolymorphyAppConfigs(_AppConfigGUID, principalGUID, ref _AppConfigGUIDs);
            }

            PropertyChanged += new PropertyChangedEventHandler(OnCurrentPropertyChanged);
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.ListFiltering += new SeriesListWorker(OnListFiltering);
            SeriesGlobalContext.ME.ListTaxonomyFiltering += new SeriesListWorker(OnListFiltering);
            SeriesGlobalContext.ME.NextPaging += new SeriesPagingWorker(OnPaging);
            SeriesGlobalContext.ME.PrePaging += new SeriesPagingWorker(OnPaging);

            Load();
        }

        private bool IsItemSecurityActive
        {
            get { return MBSv6AppHostServicesInstance.ME.AppConfig != null && MBSv6AppHostServicesInstance.ME.AppConfig.IsItemSecurityActive; }
        }

        /// <summary>
        /// A request counts for this context only while it is the context of the page shown; one of
        /// an earlier page, the same form's included, stays silent.
        /// </summary>
        private bool IsPageContext
        {
            get { return SeriesHelper.GetPageLayoutContext() == this; }
        }

        #region Events
        private void OnCurrentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PageSize" || e.PropertyName == "CurrentPage" || e.PropertyName == "Matchcode")
            {
                Load();
            }
            if (e.PropertyName == "SelectedItem" && SelectedItem != null)
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.ItemSelected, this, "ItemSelected", SelectedItem, SelectedItem.GUID);
            }
        }

        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled || !IsPageContext) return;
            if (e.Command == "New")
            {
                New(typeof(MBSv6DynamicContent));
                e.Handled = true;
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled || !IsPageContext) return;
            if (SelectedItem is MBSv6DynamicContent)
            {
                Save();
                e.Handled = true;
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled || !IsPageContext) return;
            if (e.Command == "Delete" && SelectedItem is MBSv6DynamicContent)
            {
                Delete();
                e.Handled = true;
            }
        }

        /// <summary>
        /// A parent form's filter (its form as data, the chosen item or none) or the category
        /// filter (the chosen category or none) reloads the list filtered, from its first page:
        /// a changed CurrentPage reloads it itself and moves the paging bar.
        /// </summary>
        private void OnListFiltering(object sender, SeriesListWorkerArgs e)
        {
            if (e.Handled || !IsPageContext) return;
            if (e.Command == "ListFiltering" && e.DataObject is Guid)
            {
                _ParentFilters.Remove((Guid)e.DataObject);
                if (e.GUID != Guid.Empty) _ParentFilters.Add((Guid)e.DataObject, e.GUID);
            }
            else if (e.Command == "ListTaxonomyFiltering")
            {
                _TaxonomyGUID = e.GUID;
            }
            else return;
            if (CurrentPage == 1) Load(); else CurrentPage = 1;
            e.Handled = true;
        }

        /// <summary>
        /// The list's paging arrows: the next page (after the last one the first), the previous
        /// one down to the first; the new CurrentPage reloads the list.
        /// </summary>
        private void OnPaging(object sender, SeriesPagingWorkerArgs e)
        {
            if (e.Handled || !IsPageContext) return;
            if (e.Command == "NextPage")
            {
                CurrentPage = CurrentPage < PageCount ? CurrentPage + 1 : 1;
            }
            else if (e.Command == "PrePage")
            {
                CurrentPage = CurrentPage > 1 ? CurrentPage - 1 : 1;
            }
            else return;
            e.Handled = true;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Reloads the current page in place; the page count rounds up and is at least one.
        /// </summary>
        public override void Load()
        {
            Items.Clear();
            if (_FormGUID == Guid.Empty || !UserGUID.HasValue || !PrincipalGUID.HasValue) return;

            List<KeyValuePair<int, string>> sortItems = new List<KeyValuePair<int, string>>();
            List<KeyValuePair<Guid, Guid>> fixedColumns = new List<KeyValuePair<Guid, Guid>>();
            foreach (Guid parentItemGUID in _ParentFilters.Values)
            {
                fixedColumns.Add(new KeyValuePair<Guid, Guid>(parentItemGUID, Guid.Empty));
            }
            foreach (MBSv6DynamicContent item in MBSv6DynamicContent.GetAllItems(UserGUID.Value, ReadPermission, Matchcode, PrincipalGUID.Value, _FormGUID, Guid.Empty, _AppConfigGUIDs, sortItems, fixedColumns, PageSize, CurrentPage, IsItemSecurityActive, MBSv6DynamicContent.StatusLive, _TaxonomyGUID))
            {
                Items.Add(item);
            }

            ItemCount = MBSv6DynamicContent.GetAllItemsSize(UserGUID.Value, ReadPermission, Matchcode, PrincipalGUID.Value, _FormGUID, _AppConfigGUIDs, IsItemSecurityActive, fixedColumns, _TaxonomyGUID);
            PageCount = GetPageCount(ItemCount, PageSize);
        }

        /// <summary>
        /// The number of pages needed for the items, at least one.
        /// </summary>
        private static int GetPageCount(int itemCount, int pageSize)
        {
            if (pageSize <= 0 || itemCount <= 0) return 1;
            return (itemCount + pageSize - 1) / pageSize;
        }

        /// <summary>
        /// Selects a new, not yet stored item of the form; Save stores it.
        /// </summary>
        public override void New(Type type)
        {
            MBSv6DynamicContent item = new MBSv6DynamicContent();
            item.GUID = Guid.NewGuid();
            item.MandantGUID = PrincipalGUID.Value;
            item.ContentTypeGUID = _FormGUID;
            item.AppConfigGUID = _AppConfigGUID;
            SelectedItem = item;
        }

        /// <summary>
        /// Stores the selected item, new or changed, with its search entry, and reloads the page.
        /// </summary>
        public override void Save()
        {
            MBSv6DynamicContent item = SelectedItem as MBSv6DynamicContent;
            if (item == null) return;

            if (MBSv6DynamicContent.GetItem(item.GUID, item.MandantGUID) == null)
            {
                Create(item, UserGUID.Value);
            }
            else
            {
                MBSv6DynamicContent.UpdateItem(item, UserGUID.Value);
                MBSv6DynamicSearch.CreateItem(item.GUID, item.Title, item.Description, item.ContentTypeGUID, item.AppConfigGUID, item.MandantGUID, UserGUID.Value);
            }
            Load();
        }

        /// <summary>
        /// Moves the selected item to the trash and takes it out of the search, then reloads.
        /// </summary>
        public override void Delete()
        {
            MBSv6DynamicContent item = SelectedItem as MBSv6DynamicContent;
            if (item == null) return;

            MBSv6DynamicContent.MoveToTrash(item.GUID, item.MandantGUID);
            MBSv6DynamicSearch.DeleteItem(item.GUID, item.MandantGUID);
            SelectedItem = null;
            Load();
        }

        /// <summary>
        /// Stores a new item with its search entry and gives every group of the form each level
        /// of the form on it, as restoring from the trash does.
        /// </summary>
        private static MBSv6DynamicContent Create(MBSv6DynamicContent item, Guid userGUID)
        {
            MBSv6DynamicContent stored = MBSv6DynamicContent.CreateItem(item, userGUID);
            if (stored == null) return null;

            MBSv6DynamicSearch.CreateItem(stored.GUID, stored.Title, stored.Description, stored.ContentTypeGUID, stored.AppConfigGUID, stored.MandantGUID, userGUID);

            List<Guid> groupGUIDs = SELLARIOGroup.GetAllGroupsByRelatedForm(stored.MandantGUID, stored.ContentTypeGUID, null).Select(group => group.GUID).ToList();
            List<Guid> levelGUIDs = SELLARIOLevel.GetAllLevelsByForm(stored.MandantGUID, stored.ContentTypeGUID).Select(level => level.GUID).ToList();
            foreach (Guid groupGUID in groupGUIDs)
            {
                foreach (Guid levelGUID in levelGUIDs)
                {
                    SELLARIOSecurityReference.CreateSecurityReference(groupGUID, stored.GUID, levelGUID);
                }
            }
            return stored;
        }

        /// <summary>
        /// Stores a link (for example from the browser) as a new item of the form, for the
        /// current principal and user and the host's configuration: the title and the address as
        /// description. Null when nobody is signed in or saving fails.
        /// </summary>
        public static MBSv6DynamicContent AssignNewDynamicContentItem(string url, string title, Guid contentTypeGUID)
        {
            if (GlobalSecurityConfiguration.Instance.CurrentMandant == null || GlobalSecurityConfiguration.Instance.CurrentUser == null) return null;

            MBSv6DynamicContent item = new MBSv6DynamicContent();
            item.GUID = Guid.NewGuid();
            item.Title = title;
            item.Description = url;
            item.MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            item.ContentTypeGUID = contentTypeGUID;
            if (MBSv6AppHostServicesInstance.ME.AppConfig != null)
            {
                item.AppConfigGUID = MBSv6AppHostServicesInstance.ME.AppConfig.GUID;
            }
            return Create(item, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
        }
        #endregion

        public override void Dispose()
        {
            base.Dispose();
            PropertyChanged -= new PropertyChangedEventHandler(OnCurrentPropertyChanged);
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.ListFiltering -= new SeriesListWorker(OnListFiltering);
            SeriesGlobalContext.ME.ListTaxonomyFiltering -= new SeriesListWorker(OnListFiltering);
            SeriesGlobalContext.ME.NextPaging -= new SeriesPagingWorker(OnPaging);
            SeriesGlobalContext.ME.PrePaging -= new SeriesPagingWorker(OnPaging);
        }
    }
}
