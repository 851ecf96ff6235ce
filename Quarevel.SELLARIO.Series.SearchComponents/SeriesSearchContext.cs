/*
 * Runs a multi-tab search screen that sends one query string, Matchcode, to the source named by
 * the current tab. The sources include the application's items, files, people, processes and
 * hierarchy, and web, news, blog, image, video, Wikipedia, book and product searches. Results go
 * into bindable ObservableCollections that are cleared and refilled in place, and most are split
 * round-robin into numbered column lists. LoadContents is the central item search: it filters and
 * pages the rows, computes PageCount and rebuilds the facet lists from the rows it kept. The facet
 * setters and the global paging, button and tab events all route back into it, and
 * _IsSearchRunning stops the facet reselection inside it from starting a nested search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Content.Components;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Base;
using MBSDTO = Quarevel.SELLARIO.General.Infrastructure.MBSDTO;

namespace Quarevel.SELLARIO.Series.SearchComponents
{
    /// <summary>
    /// Search view model built on SeriesBaseContext, which supplies the members used here but not
    /// declared here: PageSize, CurrentPage, PageCount, ItemCount, Items, PrincipalGUID, UserGUID
    /// and NotifyPropertyChanged.
    /// </summary>
    public class SeriesSearchContext : SeriesBaseContext
    {
        /// <summary>
        /// True only while LoadContents runs. The taxonomy, created-date and created-user setters
        /// check it. Because of that check, the reselection done near the end of LoadContents by
        /// LoadTaxonomy, LoadCreatedModifiedDates and LoadCreatedModifiedUsers does not start
        /// another LoadContents from inside the first one.
        /// </summary>
        private bool _IsSearchRunning = false;
        #region Constructor Destructor

        /// <summary>
        /// Sets the page size, attaches handlers to the instance's own PropertyChanged and to four
        /// global events, and takes the hierarchical configuration GUIDs from the running
        /// application. It then calls LoadTaxonomy, which finds no rows yet and leaves
        /// TaxonomyItems empty.
        /// </summary>
        public SeriesSearchContext(Guid principalGUID, Guid userGUID) : base(principalGUID, userGUID)
        {
            // PageSize is assigned before OnBaseContextPropertyChanged is attached, so this
            // assignment cannot reach LoadContents through that handler.
            this.PageSize = 25;
            this.PropertyChanged += new PropertyChangedEventHandler(OnBaseContextPropertyChanged);
            // The cast requires Application.Current to be a SeriesApplication; any other
            // application type throws InvalidCastException here.
            _hierarchicalAppConfigGUIDs = ((SeriesApplication)System.Windows.Application.Current)._hierarchicalAppConfigGUIDS;

            // These events come from one shared global source, so every instance that has not yet
            // been disposed reacts to each paging, run-button and tab event.
            SeriesGlobalContext.ME.NextPaging += new SeriesPagingWorker(OnForwardPaging);
            SeriesGlobalContext.ME.PrePaging += new SeriesPagingWorker(OnBackwardPaging);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.TabPageChanged += new SeriesComponentWorker(OnTabPageChanged);
            LoadTaxonomy();
        }

        #region Dispose

        /// <summary>
        /// Repeats the detaching done in Dispose. A new delegate over the same target and method
        /// compares equal to the attached one, so each -= removes the original subscription.
        /// </summary>
        ~SeriesSearchContext()
        {
            this.PropertyChanged -= new PropertyChangedEventHandler(OnBaseContextPropertyChanged);
            SeriesGlobalContext.ME.NextPaging -= new SeriesPagingWorker(OnForwardPaging);
            SeriesGlobalContext.ME.PrePaging -= new SeriesPagingWorker(OnBackwardPaging);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.TabPageChanged -= new SeriesComponentWorker(OnTabPageChanged);
        }

        /// <summary>
        /// Reacts to two command strings from the global run button and ignores any other command.
        /// </summary>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Search4Item only replaces the master page content with a new search page holding a
            // SeriesFacettedSearchResult and runs no query itself. Nothing happens while Matchcode
            // is empty or when the master page is not an ISeriesMasterPage.
            if (e.Command == "Search4Item")
            {
                if (!string.IsNullOrEmpty(Matchcode))
                {
                    SeriesApplication _application = SeriesHelper.GetApplication();
                    ISeriesMasterPage masterPage = _application.GetMasterPage() as ISeriesMasterPage;

                    if (masterPage != null)
                    {
                        SeriesPageLayoutBase page = new SeriesPageLayoutBase();
                        page.PageType = SeriesPageType.Search;

                        SeriesFacettedSearchResult searchResult = new SeriesFacettedSearchResult();
                        page.List = searchResult;

                        masterPage.Content = page;
                    }
                }
            }
            // Setting these three filters to null triggers no reload, because their setters reload
            // only on non-null values, so the single LoadContents below runs once with all three
            // cleared. SelectedModifiedDate and SelectedModifiedUser keep their values.
            if (e.Command == "#ClearFilter")
            {
                this.SelectedTaxonomy = null;
                this.SelectedCreatedDate = null;
                this.SelectedCreatedUser = null;
                LoadContents(Matchcode);
            }
        }

        /// <summary>
        /// An event already marked Handled is skipped, and only a SeriesTabPage sender with the
        /// TabPageChanged command is processed.
        /// </summary>
        private void OnTabPageChanged(object sender, SeriesComponentWorkerArgs e)
        {
            if (e.Handled) { return; }

            if (e.Command == "TabPageChanged")
            {
                SeriesTabPage item = sender as SeriesTabPage;
                if (item != null)
                {
                    // The tab's Title becomes CurrentTabItem, so titles must match the names
                    // compared in LoadWebResults, such as Files or Images. An unknown title loads
                    // nothing and leaves e.Handled false for any later handler.
                    CurrentTabItem = item.Title;
                    e.Handled = LoadWebResults(false);
                }
            }
        }

        /// <summary>
        /// Moves one page forward and wraps around. With CurrentPage 4 and PageCount 4 it goes back
        /// to page 1; with CurrentPage 2 it goes to 3.
        /// </summary>
        private void OnForwardPaging(object sender, SeriesPagingWorkerArgs e)
        {
            if (this.CurrentPage == this.PageCount)
            {
                this.CurrentPage = 1;
            }
            else
            {
                this.CurrentPage = this.CurrentPage + 1;
            }
            // OnBaseContextPropertyChanged also calls LoadContents whenever PropertyChanged
            // reports CurrentPage.
            LoadContents(this.Matchcode);
        }

        /// <summary>
        /// Moves one page back and stays on page 1 at the start. Unlike forward paging there is no
        /// wrap: page 1 stays page 1 rather than jumping to PageCount.
        /// </summary>
        private void OnBackwardPaging(object sender, SeriesPagingWorkerArgs e)
        {
            if (this.CurrentPage > 1)
            {
                this.CurrentPage = this.CurrentPage - 1;
            }
            else
            {
                this.CurrentPage = 1;
            }
            LoadContents(this.Matchcode);
        }

        /// <summary>
        /// Runs the loader named by CurrentTabItem. Returns true when the name matched one of the
        /// fourteen tabs below, otherwise the isHandled passed in. Comparison is exact and
        /// case-sensitive, so "item" or a title with a trailing space matches nothing. A string
        /// equals at most one name, so at most one loader runs.
        /// </summary>
        private bool LoadWebResults(bool isHandled)
        {
            // Only the Item tab reaches LoadContents with its category, user and date filters and
            // its paging. The other tabs search on Matchcode alone.
            if (CurrentTabItem == "Item")
            {
                LoadContents(this.Matchcode);
                isHandled = true;
            }
            if (CurrentTabItem == "Files")
            {
                LoadFiles();
                isHandled = true;
            }
            if (CurrentTabItem == "People")
            {
                LoadPeople();
                isHandled = true;
            }
            if (CurrentTabItem == "Internet")
            {
                LoadInternet();
                isHandled = true;
            }
            if (CurrentTabItem == "News")
            {
                LoadNews();
                isHandled = true;
            }
            if (CurrentTabItem == "Wikipedia")
            {
                LoadWiki();
                isHandled = true;
            }
            if (CurrentTabItem == "Blogs")
            {
                LoadBlog();
                isHandled = true;
            }
            if (CurrentTabItem == "Books")
            {
                LoadBooks();
                isHandled = true;
            }
            if (CurrentTabItem == "Process")
            {
                LoadProcess();
                isHandled = true;
            }
            if (CurrentTabItem == "Structure")
            {
                LoadHierarchy();
                isHandled = true;
            }
            if (CurrentTabItem == "Images")
            {
                LoadImages();
                isHandled = true;
            }
            if (CurrentTabItem == "Videos")
            {
                LoadVideos();
                isHandled = true;
            }
            if (CurrentTabItem == "Organizer")
            {
                LoadOrganizer();
                isHandled = true;
            }
            if (CurrentTabItem == "Marketplace")
            {
                // The product search is asynchronous, so true is returned before its results
                // arrive; the same holds for the Internet, Images, Videos and Wikipedia tabs.
                LoadProducts();
                isHandled = true;
            }

            return isHandled;
        }

        /// <summary>
        /// Reloads the item search whenever PropertyChanged names PageSize or CurrentPage, whatever
        /// tab is current; other property names are ignored.
        /// </summary>
        private void OnBaseContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PageSize")
            {
                LoadContents(this.Matchcode);
            }

            if (e.PropertyName == "CurrentPage")
            {
                LoadContents(this.Matchcode);
            }
        }

        /// <summary>
        /// Calls base.Dispose first, then detaches the same handlers the constructor attached.
        /// After this the instance no longer reacts to global paging, button or tab events or to
        /// its own PageSize and CurrentPage changes.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            this.PropertyChanged -= new PropertyChangedEventHandler(OnBaseContextPropertyChanged);
            SeriesGlobalContext.ME.NextPaging -= new SeriesPagingWorker(OnForwardPaging);
            SeriesGlobalContext.ME.PrePaging -= new SeriesPagingWorker(OnBackwardPaging);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.TabPageChanged -= new SeriesComponentWorker(OnTabPageChanged);
        }

        #endregion Dispose

        #endregion Constructor Destructor

        #region Private Class Members

        /// <summary>
        /// Item-search result columns. LoadContents fills only ResultItems1 and ResultItems2;
        /// ResultItems3 is cleared together with them and stays empty.
        /// </summary>
        private ObservableCollection<MBSv6DynamicSearch> _ResultItems1 = new ObservableCollection<MBSv6DynamicSearch>();
        private ObservableCollection<MBSv6DynamicSearch> _ResultItems2 = new ObservableCollection<MBSv6DynamicSearch>();
        private ObservableCollection<MBSv6DynamicSearch> _ResultItems3 = new ObservableCollection<MBSv6DynamicSearch>();

        /// <summary>
        /// Files, products, processes, hierarchy entries, images, videos and Wikipedia results each
        /// use three parallel lists, filled round-robin by index modulo 3.
        /// </summary>
        private ObservableCollection<SELLARIOFile> _FileItems1 = new ObservableCollection<SELLARIOFile>();
        private ObservableCollection<SELLARIOFile> _FileItems2 = new ObservableCollection<SELLARIOFile>();
        private ObservableCollection<SELLARIOFile> _FileItems3 = new ObservableCollection<SELLARIOFile>();

        /// <summary>
        /// Filled by LoadPeople from a user search on Matchcode, in the order returned.
        /// </summary>
        private ObservableCollection<SELLARIOUser> _EmployeeItems = new ObservableCollection<SELLARIOUser>();

        private ObservableCollection<MBSv6OnlineProduct> _ProductItems1 = new ObservableCollection<MBSv6OnlineProduct>();
        private ObservableCollection<MBSv6OnlineProduct> _ProductItems2 = new ObservableCollection<MBSv6OnlineProduct>();
        private ObservableCollection<MBSv6OnlineProduct> _ProductItems3 = new ObservableCollection<MBSv6OnlineProduct>();

        /// <summary>
        /// Number of products from the last product load; only the two marketplace loaders set it.
        /// </summary>
        private int _ResultCount = 0;

        private ObservableCollection<MBSv6BusinessProcess> _ProcessItems1 = new ObservableCollection<MBSv6BusinessProcess>();
        private ObservableCollection<MBSv6BusinessProcess> _ProcessItems2 = new ObservableCollection<MBSv6BusinessProcess>();
        private ObservableCollection<MBSv6BusinessProcess> _ProcessItems3 = new ObservableCollection<MBSv6BusinessProcess>();

        private ObservableCollection<MBSv6BusinessHierarchy> _HierarchyItems1 = new ObservableCollection<MBSv6BusinessHierarchy>();
        private ObservableCollection<MBSv6BusinessHierarchy> _HierarchyItems2 = new ObservableCollection<MBSv6BusinessHierarchy>();
        private ObservableCollection<MBSv6BusinessHierarchy> _HierarchyItems3 = new ObservableCollection<MBSv6BusinessHierarchy>();

        /// <summary>
        /// LoadInternet's asynchronous web, news and blog searches fill these three lists
        /// respectively.
        /// </summary>
        private ObservableCollection<GoogleResult> _GlobalInternetItems = new ObservableCollection<GoogleResult>();
        private ObservableCollection<GoogleResult> _LocalInternetItems = new ObservableCollection<GoogleResult>();
        private ObservableCollection<GoogleResult> _RelatedInternetItems = new ObservableCollection<GoogleResult>();

        /// <summary>
        /// NewsItems, BlogItems and BookItems are single lists filled by the synchronous loaders of
        /// their own tabs. They are separate from the news and blog lists that LoadInternet fills.
        /// </summary>
        private ObservableCollection<GoogleResult> _NewsItems = new ObservableCollection<GoogleResult>();

        private ObservableCollection<GoogleResult> _BlogItems = new ObservableCollection<GoogleResult>();

        private ObservableCollection<GoogleResult> _ImageItems1 = new ObservableCollection<GoogleResult>();
        private ObservableCollection<GoogleResult> _ImageItems2 = new ObservableCollection<GoogleResult>();
        private ObservableCollection<GoogleResult> _ImageItems3 = new ObservableCollection<GoogleResult>();

        private ObservableCollection<GoogleResult> _VideoItems1 = new ObservableCollection<GoogleResult>();
        private ObservableCollection<GoogleResult> _VideoItems2 = new ObservableCollection<GoogleResult>();
        private ObservableCollection<GoogleResult> _VideoItems3 = new ObservableCollection<GoogleResult>();

        private ObservableCollection<SELLARIOOrganizerItem> _OrganizerItems = new ObservableCollection<SELLARIOOrganizerItem>();

        private ObservableCollection<WikipediaResult> _WikiItems1 = new ObservableCollection<WikipediaResult>();
        private ObservableCollection<WikipediaResult> _WikiItems2 = new ObservableCollection<WikipediaResult>();
        private ObservableCollection<WikipediaResult> _WikiItems3 = new ObservableCollection<WikipediaResult>();

        private ObservableCollection<GoogleResult> _BookItems = new ObservableCollection<GoogleResult>();

        /// <summary>
        /// Facet lists that LoadContents rebuilds from the rows it kept; MBSDTO entries carry a
        /// GUID, a display Title and, for dates, a Date.
        /// </summary>
        private ObservableCollection<MBSv6Taxonomy> _TaxonomyItems = new ObservableCollection<MBSv6Taxonomy>();

        private ObservableCollection<MBSDTO> _CreatedDateItems = new ObservableCollection<MBSDTO>();
        private ObservableCollection<MBSDTO> _ModifiedDateItems = new ObservableCollection<MBSDTO>();

        /// <summary>
        /// Cache of the current mandant's users, filled on the first read of HiddenUser and used to
        /// title the user facet entries.
        /// </summary>
        private ObservableCollection<SELLARIOUser> _hiddenUser = new ObservableCollection<SELLARIOUser>();

        private ObservableCollection<MBSDTO> _CreatedUserItems = new ObservableCollection<MBSDTO>();
        private ObservableCollection<MBSDTO> _ModifiedUserItems = new ObservableCollection<MBSDTO>();

        /// <summary>
        /// A query must be longer than this value. With the default of 1, a one-character Matchcode
        /// is ignored and two characters are the fewest that run a search.
        /// </summary>
        private int _minSearchLength = 1;
        /// <summary>
        /// Starts on the Item tab, so a Matchcode change before any tab switch runs LoadContents.
        /// </summary>
        private string _CurrentTabItem = "Item";
        private string _Matchcode = string.Empty;
        /// <summary>
        /// The constructor replaces this with the application's list. It is passed to both
        /// item-search calls and to the count call.
        /// </summary>
        private List<Guid> _hierarchicalAppConfigGUIDs = new List<Guid>();

        #endregion Private Class Members

        #region MBSv6DynamicSearch - Items

        /// <summary>
        /// Replacing the collection raises change notification, but the loaders never replace it;
        /// they clear and refill the existing instance.
        /// </summary>
        public ObservableCollection<MBSv6DynamicSearch> ResultItems1
        {
            get { return _ResultItems1; }
            set
            {
                _ResultItems1 = value;
                NotifyPropertyChanged("ResultItems1");
            }
        }
        public ObservableCollection<MBSv6DynamicSearch> ResultItems2
        {
            get { return _ResultItems2; }
            set
            {
                _ResultItems2 = value;
                NotifyPropertyChanged("ResultItems2");
            }
        }
        public ObservableCollection<MBSv6DynamicSearch> ResultItems3
        {
            get { return _ResultItems3; }
            set
            {
                _ResultItems3 = value;
                NotifyPropertyChanged("ResultItems3");
            }
        }

        /// <summary>
        /// Rows of the most recent item search after all filters and paging. LoadTaxonomy,
        /// LoadCreatedModifiedDates and LoadCreatedModifiedUsers read this field, not the
        /// ResultItems columns, so they always reflect the last LoadContents run.
        /// </summary>
        private List<MBSv6DynamicSearch> items = new List<MBSv6DynamicSearch>();

        /// <summary>
        /// Runs the item search for matchcode and rebuilds everything that depends on it: the two
        /// result columns, ItemCount, PageCount and the three facet lists. matchcode must not be
        /// null, since ToString is called on it, and UserGUID and PrincipalGUID must hold values
        /// because .Value is read.
        /// </summary>
        public void LoadContents(object matchcode)
        {
            // A query that is too short returns before anything is cleared, so the previous
            // results stay visible.
            if (matchcode.ToString().Length <= this.MinSearchLength) { return; }

            _IsSearchRunning = true;

            // The selected category narrows the search; null means all categories.
            Guid? SelectedTaxonomyGUID = null;
            if (SelectedTaxonomy != null)
            {
                SelectedTaxonomyGUID = this.SelectedTaxonomy.GUID;
            }

            // Items is the inherited list and is separate from the private items field cleared
            // below; both are emptied before the new search.
            Items.Clear();
            ResultItems1.Clear();
            ResultItems2.Clear();
            ResultItems3.Clear();

            List<KeyValuePair<int, string>> _XOrderBy = new List<KeyValuePair<int, string>>();
            List<KeyValuePair<Guid, Guid>> _XSearchRefine = new List<KeyValuePair<Guid, Guid>>();

            items.Clear();

            // The application configuration's item-security switch decides which search call runs
            // and how the count below is taken.
            bool withSecurity = MBSv6AppHostServicesInstance.ME.AppConfig.IsItemSecurityActive;

            // Only the secure call passes the category, PageSize and CurrentPage to the server.
            // The plain call returns every match, so the category and page are applied here.
            if (withSecurity)
            {
                // The secure call checks read permission for the current user against
                // MBSv6ContentContext.ReadPermission.
                items = MBSv6DynamicSearch.GetAllItemsSecure(UserGUID.Value, MBSv6ContentContext.ReadPermission, matchcode.ToString(), PrincipalGUID.Value, null, SelectedTaxonomyGUID, HierarchicalAppConfigGUIDs, _XOrderBy, _XSearchRefine, this.PageSize, this.CurrentPage, true);
            }
            else
            {
                items = MBSv6DynamicSearch.GetAllItems(matchcode.ToString(), PrincipalGUID.Value, this.HierarchicalAppConfigGUIDs);
                if (SelectedTaxonomyGUID.HasValue)
                {
                    // The category filter matches TaxonomyGUID exactly and runs before paging, so
                    // pages are counted within the chosen category.
                    items = items.Where<MBSv6DynamicSearch>(delegate(MBSv6DynamicSearch item) { return item.TaxonomyGUID == SelectedTaxonomyGUID; }).ToList();
                }
                // As on the server, a page holds PageSize entries with all their category hits.
                List<Guid> pageGUIDs = items.Select(item => item.GUID).Distinct().Skip((this.CurrentPage - 1) * this.PageSize).Take(this.PageSize).ToList();
                // With PageSize 25 and CurrentPage 3, the distinct GUIDs at positions 51 to 75 are
                // kept. An entry found under two categories keeps both rows, so the page can hold
                // more than 25 rows.
                items = items.Where(item => pageGUIDs.Contains(item.GUID)).ToList();
            }

            // The user and date filters run after paging on both paths. A page can therefore show
            // fewer than PageSize rows, or none, even when other pages hold matches. A row stays
            // if the selected user created it or last modified it.
            if (this.SelectedCreatedUser != null)
            {
                items = items.Where<MBSv6DynamicSearch>(delegate(MBSv6DynamicSearch item) { return item.CreatedBy == this.SelectedCreatedUser.GUID || item.ModifiedBy == this.SelectedCreatedUser.GUID; }).ToList();
            }

            if (this.SelectedCreatedDate != null)
            {
                // Date equality is exact, time of day included. A row stays if its CreatedAt or
                // ModifiedAt equals the timestamp stored in the selected entry.
                items = items.Where<MBSv6DynamicSearch>(delegate(MBSv6DynamicSearch item) { return item.CreatedAt == this.SelectedCreatedDate.Date || item.ModifiedAt == this.SelectedCreatedDate.Date; }).ToList();
            }

            int resultItemsCount = items.Count;
            // Splits the rows alternately. With 5 rows, ResultItems1 gets indexes 0, 2 and 4, and
            // ResultItems2 gets 1 and 3. The pass at i equal to the count adds nothing because of
            // the inner i < count checks.
            for (int i = 0; i <= resultItemsCount; i++)
            {
                if (i % 2 == 0)
                {
                    if (i < resultItemsCount)
                    {
                        ResultItems1.Add(items[i]);
                    }
                }
                else if (i % 2 == 1)
                {
                    if (i < resultItemsCount)
                    {
                        ResultItems2.Add(items[i]);
                    }
                }
            }

            // ItemCount bekommen. With item security off the plain call pages every entry, so the
            // count is taken without security too.
            this.ItemCount = MBSv6DynamicSearch.GetAllItemsSize(UserGUID.Value, 800, Matchcode, PrincipalGUID.Value, null, this.HierarchicalAppConfigGUIDs, withSecurity);

            // PageCount bekommen
            int pageCount = this.ItemCount / this.PageSize;
            // Ceiling division. An ItemCount of 51 with PageSize 25 gives 2 plus 1, so 3 pages; 50
            // gives exactly 2; 0 gives 0. A PageSize of 0 throws DivideByZeroException. The count
            // call is not given the category, user or date filters, so PageCount can include pages
            // that those filters leave empty.
            if (this.ItemCount % this.PageSize != 0) { pageCount++; }
            this.PageCount = pageCount;

            // The facets are rebuilt from this page's filtered rows. After a user is picked, for
            // example, the user list shows only the creators and modifiers of the remaining rows.
            // Each rebuild reselects the previous choice by value, and _IsSearchRunning keeps that
            // reselection from reloading.
            LoadTaxonomy();
            LoadCreatedModifiedDates();
            LoadCreatedModifiedUsers();

            _IsSearchRunning = false;
        }

        #endregion MBSv6DynamicSearch - Items

        #region SELLARIOFile - Items

        public ObservableCollection<SELLARIOFile> FileItems1
        {
            get { return _FileItems1; }
            set
            {
                _FileItems1 = value;
                NotifyPropertyChanged("FileItems1");
            }
        }
        public ObservableCollection<SELLARIOFile> FileItems2
        {
            get { return _FileItems2; }
            set
            {
                _FileItems2 = value;
                NotifyPropertyChanged("FileItems2");
            }
        }
        public ObservableCollection<SELLARIOFile> FileItems3
        {
            get { return _FileItems3; }
            set
            {
                _FileItems3 = value;
                NotifyPropertyChanged("FileItems3");
            }
        }

        private SELLARIOFile _SelectedFile = null;
        public SELLARIOFile SelectedFile
        {
            get { return _SelectedFile; }
            set
            {
                _SelectedFile = value;
                NotifyPropertyChanged("SelectedFile");
            }
        }

        /// <summary>
        /// Searches files for the mandant and user held by GlobalSecurityConfiguration, not
        /// PrincipalGUID and UserGUID, and applies no paging. The files are dealt into three
        /// columns: with 7 files, FileItems1 gets 0, 3 and 6, FileItems2 gets 1 and 4, and
        /// FileItems3 gets 2 and 5.
        /// </summary>
        public void LoadFiles()
        {
            // A query that is too short keeps the previous file lists.
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            this.FileItems1.Clear();
            this.FileItems2.Clear();
            this.FileItems3.Clear();

            List<SELLARIOFile> items = SELLARIOFile.GetAllItems(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, this.Matchcode, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            int resultItemsCount = items.Count;
            for (int i = 0; i <= resultItemsCount; i++)
            {
                if (i % 3 == 0)
                {
                    if (i < resultItemsCount)
                    {
                        FileItems1.Add(items[i]);
                    }
                }
                else if (i % 3 == 1)
                {
                    if (i < resultItemsCount)
                    {
                        FileItems2.Add(items[i]);
                    }
                }
                else if (i % 3 == 2)
                {
                    if (i < resultItemsCount)
                    {
                        FileItems3.Add(items[i]);
                    }
                }
            }
        }

        #endregion SELLARIOFile - Items

        #region SELLARIOUser - Items

        public ObservableCollection<SELLARIOUser> EmployeeItems
        {
            get { return _EmployeeItems; }
            set
            {
                _EmployeeItems = value;
                NotifyPropertyChanged("EmployeeItems");
            }
        }

        private SELLARIOUser _SelectedEmployee = null;
        public SELLARIOUser SelectedEmployee
        {
            get { return _SelectedEmployee; }
            set
            {
                _SelectedEmployee = value;
                NotifyPropertyChanged("SelectedEmployee");
            }
        }

        /// <summary>
        /// Remembers the selected employee's GUID, refills EmployeeItems from a user search on
        /// Matchcode, then selects the user with that GUID again. If that user is no longer among
        /// the results, SelectedEmployee becomes null.
        /// </summary>
        public void LoadPeople()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            Guid guid = Guid.Empty;
            if (SelectedEmployee != null)
            {
                guid = this.SelectedEmployee.GUID;
            }

            EmployeeItems.Clear();
            foreach (SELLARIOUser item in SELLARIOUser.GetAllItems(Matchcode))
            {
                EmployeeItems.Add(item);
            }

            if (guid != Guid.Empty)
            {
                SelectedEmployee = this.EmployeeItems.Where<SELLARIOUser>(delegate(SELLARIOUser item) { return item.GUID == guid; }).FirstOrDefault<SELLARIOUser>();
            }
        }

        #endregion SELLARIOUser - Items

        #region SELLARIOProduct - Items

        public ObservableCollection<MBSv6OnlineProduct> ProductItems1
        {
            get { return _ProductItems1; }
            set
            {
                _ProductItems1 = value;
                NotifyPropertyChanged("ProductItems1");
            }
        }
        public ObservableCollection<MBSv6OnlineProduct> ProductItems2
        {
            get { return _ProductItems2; }
            set
            {
                _ProductItems2 = value;
                NotifyPropertyChanged("ProductItems2");
            }
        }
        public ObservableCollection<MBSv6OnlineProduct> ProductItems3
        {
            get { return _ProductItems3; }
            set
            {
                _ProductItems3 = value;
                NotifyPropertyChanged("ProductItems3");
            }
        }

        private MBSv6OnlineProduct _SelectedProduct = null;
        /// <summary>
        /// Only non-null assignments raise change notification; setting null clears the field
        /// without any notification.
        /// </summary>
        public MBSv6OnlineProduct SelectedProduct
        {
            get { return _SelectedProduct; }
            set
            {
                _SelectedProduct = value;
                if (value != null)
                {
                    NotifyPropertyChanged("SelectedProduct");
                }
            }
        }

        public int ResultCount
        {
            get { return _ResultCount; }
            set
            {
                _ResultCount = value;
                NotifyPropertyChanged("ResultCount");
            }
        }

        /// <summary>
        /// Starts an asynchronous product search with a new SeriesProductSearch on each call. The
        /// product lists and ResultCount stay unchanged until OnProductSearchCompleted runs.
        /// </summary>
        public void LoadProducts()
        {
            if (this.Matchcode.Length <= MinSearchLength) { return; }

            SeriesProductSearch _epsProductSearch = new SeriesProductSearch();
            _epsProductSearch.OnMPProductSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnProductSearchCompleted);
            _epsProductSearch.MPProductSearchAsync(Matchcode, 100);
        }

        /// <summary>
        /// Reads the results from the sender, so it must only be attached to SeriesProductSearch
        /// instances. ResultCount drops to 0 and is then set to the new count, which raises two
        /// notifications. The products are dealt into three columns by index modulo 3.
        /// </summary>
        private void OnProductSearchCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            SeriesProductSearch _epsProductSearch = sender as SeriesProductSearch;
            this.ResultCount = 0;

            _ProductItems1.Clear();
            _ProductItems2.Clear();
            _ProductItems3.Clear();
            List<MBSv6OnlineProduct> items = _epsProductSearch.MPProductSearchItems;

            int resultItemsCount = items.Count;
            this.ResultCount = resultItemsCount;

            for (int i = 0; i <= resultItemsCount; i++)
            {
                if (i % 3 == 0)
                {
                    if (i < resultItemsCount)
                    {
                        _ProductItems1.Add(items[i]);
                    }
                }
                else if (i % 3 == 1)
                {
                    if (i < resultItemsCount)
                    {
                        _ProductItems2.Add(items[i]);
                    }
                }
                else if (i % 3 == 2)
                {
                    if (i < resultItemsCount)
                    {
                        _ProductItems3.Add(items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Synchronous category browse through the web proxy. Unlike LoadProducts it does not check
        /// Matchcode or MinSearchLength, but it fills the same three columns and ResultCount.
        /// </summary>
        public void LoadProductsByCategory(Guid CategoryGUID)
        {
            this.ResultCount = 0;

            _ProductItems1.Clear();
            _ProductItems2.Clear();
            _ProductItems3.Clear();

            List<MBSv6OnlineProduct> items = SeriesOnlineHelper.WebProxy().SearchProductsByCategory(CategoryGUID).ToList<MBSv6OnlineProduct>();
            int resultItemsCount = items.Count;

            this.ResultCount = resultItemsCount;

            for (int i = 0; i <= resultItemsCount; i++)
            {
                if (i % 3 == 0)
                {
                    if (i < resultItemsCount)
                    {
                        _ProductItems1.Add(items[i]);
                    }
                }
                else if (i % 3 == 1)
                {
                    if (i < resultItemsCount)
                    {
                        _ProductItems2.Add(items[i]);
                    }
                }
                else if (i % 3 == 2)
                {
                    if (i < resultItemsCount)
                    {
                        _ProductItems3.Add(items[i]);
                    }
                }
            }
        }
        #endregion SELLARIOProduct - Items

        #region MBSv6BusinessProcess - Items

        public ObservableCollection<MBSv6BusinessProcess> ProcessItems1
        {
            get { return _ProcessItems1; }
            set
            {
                _ProcessItems1 = value;
                NotifyPropertyChanged("ProcessItems1");
            }
        }
        public ObservableCollection<MBSv6BusinessProcess> ProcessItems2
        {
            get { return _ProcessItems2; }
            set
            {
                _ProcessItems2 = value;
                NotifyPropertyChanged("ProcessItems2");
            }
        }
        public ObservableCollection<MBSv6BusinessProcess> ProcessItems3
        {
            get { return _ProcessItems3; }
            set
            {
                _ProcessItems3 = value;
                NotifyPropertyChanged("ProcessItems3");
            }
        }

        private MBSv6BusinessProcess _SelectedProcess = null;
        public MBSv6BusinessProcess SelectedProcess
        {
            get { return _SelectedProcess; }
            set
            {
                _SelectedProcess = value;
                NotifyPropertyChanged("SelectedProcess");
            }
        }

        /// <summary>
        /// Synchronous process search for PrincipalGUID, split into three columns as in the file
        /// search. The length check reads this class's Matchcode, while the query is given
        /// base.Matchcode, the base class member.
        /// </summary>
        private void LoadProcess()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            this._ProcessItems1.Clear();
            this._ProcessItems2.Clear();
            this._ProcessItems3.Clear();

            List<MBSv6BusinessProcess> items = MBSv6BusinessProcess.GetAllItems(this.PrincipalGUID.Value, base.Matchcode);
            int resultItemsCount = items.Count;
            for (int i = 0; i <= resultItemsCount; i++)
            {
                if (i % 3 == 0)
                {
                    if (i < resultItemsCount)
                    {
                        _ProcessItems1.Add(items[i]);
                    }
                }
                else if (i % 3 == 1)
                {
                    if (i < resultItemsCount)
                    {
                        _ProcessItems2.Add(items[i]);
                    }
                }
                else if (i % 3 == 2)
                {
                    if (i < resultItemsCount)
                    {
                        _ProcessItems3.Add(items[i]);
                    }
                }
            }
        }

        #endregion MBSv6BusinessProcess - Items

        #region MBSv6BusinessHierarchy - Items

        public ObservableCollection<MBSv6BusinessHierarchy> HierarchyItems1
        {
            get { return _HierarchyItems1; }
            set
            {
                _HierarchyItems1 = value;
                NotifyPropertyChanged("HierarchyItems1");
            }
        }
        public ObservableCollection<MBSv6BusinessHierarchy> HierarchyItems2
        {
            get { return _HierarchyItems2; }
            set
            {
                _HierarchyItems2 = value;
                NotifyPropertyChanged("HierarchyItems2");
            }
        }
        public ObservableCollection<MBSv6BusinessHierarchy> HierarchyItems3
        {
            get { return _HierarchyItems3; }
            set
            {
                _HierarchyItems3 = value;
                NotifyPropertyChanged("HierarchyItems3");
            }
        }

        private MBSv6BusinessHierarchy _SelectedBusinessHierarchy = null;
        public MBSv6BusinessHierarchy SelectedBusinessHierarchy
        {
            get { return _SelectedBusinessHierarchy; }
            set
            {
                _SelectedBusinessHierarchy = value;
                NotifyPropertyChanged("SelectedBusinessHierarchy");
            }
        }

        /// <summary>
        /// Same pattern as LoadProcess for hierarchy entries: a length check on this class's
        /// Matchcode, a query with base.Matchcode, and a three-column split.
        /// </summary>
        public void LoadHierarchy()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            this._HierarchyItems1.Clear();
            this._HierarchyItems2.Clear();
            this._HierarchyItems3.Clear();

            List<MBSv6BusinessHierarchy> items = MBSv6BusinessHierarchy.GetAllItems(this.PrincipalGUID.Value, base.Matchcode);
            int resultItemsCount = items.Count;
            for (int i = 0; i <= resultItemsCount; i++)
            {
                if (i % 3 == 0)
                {
                    if (i < resultItemsCount)
                    {
                        _HierarchyItems1.Add(items[i]);
                    }
                }
                else if (i % 3 == 1)
                {
                    if (i < resultItemsCount)
                    {
                        _HierarchyItems2.Add(items[i]);
                    }
                }
                else if (i % 3 == 2)
                {
                    if (i < resultItemsCount)
                    {
                        _HierarchyItems3.Add(items[i]);
                    }
                }
            }
        }

        #endregion MBSv6BusinessHierarchy - Items

        #region Google-Search - Items

        /// <summary>
        /// The setter raises no notification; the completion handlers refill the existing instance
        /// instead.
        /// </summary>
        public ObservableCollection<GoogleResult> GlobalInternetItems
        {
            get { return _GlobalInternetItems; }
            set
            {
                _GlobalInternetItems = value;
            }
        }
        private GoogleResult _SelectedGlobalInternetItem = null;
        public GoogleResult SelectedGlobalInternetItem
        {
            get { return _SelectedGlobalInternetItem; }
            set
            {
                _SelectedGlobalInternetItem = value;
                NotifyPropertyChanged("SelectedGlobalInternetItem");
            }
        }

        public ObservableCollection<GoogleResult> LocalInternetItems
        {
            get { return _LocalInternetItems; }
            set
            {
                _LocalInternetItems = value;
            }
        }
        private GoogleResult _SelectedLocalInternetItem = null;
        public GoogleResult SelectedLocalInternetItem
        {
            get { return _SelectedLocalInternetItem; }
            set
            {
                _SelectedLocalInternetItem = value;
                NotifyPropertyChanged("SelectedLocalInternetItem");
            }
        }

        public ObservableCollection<GoogleResult> RelatedInternetItems
        {
            get { return _RelatedInternetItems; }
            set
            {
                _RelatedInternetItems = value;
            }
        }
        private GoogleResult _SelectedRelatedInternetItem = null;
        public GoogleResult SelectedRelatedInternetItem
        {
            get { return _SelectedRelatedInternetItem; }
            set
            {
                _SelectedRelatedInternetItem = value;
                NotifyPropertyChanged("SelectedRelatedInternetItem");
            }
        }

        /// <summary>
        /// Starts three asynchronous searches on one GoogleResult instance. Each completion handler
        /// clears and refills only its own list, so the order in which they finish does not matter.
        /// The lists keep their old contents until their handler runs.
        /// </summary>
        public void LoadInternet()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            GoogleResult _googleWebSearch = new GoogleResult();
            _googleWebSearch.OnWebSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnWebSearchCompleted);
            _googleWebSearch.OnNewsSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnNewsSearchCompleted);
            _googleWebSearch.OnBlogSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnBlogSearchCompleted);

            _googleWebSearch.WebSearchAsync(this.Matchcode, this.PageSize);
            _googleWebSearch.NewsSearchAsync(this.Matchcode, this.PageSize);
            _googleWebSearch.BlogSearchAsync(this.Matchcode, this.PageSize);
        }

        /// <summary>
        /// Blog results go into RelatedInternetItems, not BlogItems.
        /// </summary>
        private void OnBlogSearchCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            GoogleResult _googleWebSearch = sender as GoogleResult;
            RelatedInternetItems.Clear();
            foreach (GoogleResult item in _googleWebSearch.BlogSearchItems)
            {
                RelatedInternetItems.Add(item);
            }
        }

        /// <summary>
        /// News results go into LocalInternetItems, not NewsItems.
        /// </summary>
        private void OnNewsSearchCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            GoogleResult _googleWebSearch = sender as GoogleResult;
            LocalInternetItems.Clear();
            foreach (GoogleResult item in _googleWebSearch.NewsSearchItems)
            {
                LocalInternetItems.Add(item);
            }
        }

        /// <summary>
        /// Web results go into GlobalInternetItems.
        /// </summary>
        private void OnWebSearchCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            GoogleResult _googleWebSearch = sender as GoogleResult;
            GlobalInternetItems.Clear();
            foreach (GoogleResult item in _googleWebSearch.WebSearchItems)
            {
                GlobalInternetItems.Add(item);
            }
        }

        #region News
        public ObservableCollection<GoogleResult> NewsItems
        {
            get { return _NewsItems; }
            set
            {
                _NewsItems = value;
            }
        }

        private GoogleResult _SelectedNewsItem = null;
        public GoogleResult SelectedNewsItem
        {
            get { return _SelectedNewsItem; }
            set
            {
                _SelectedNewsItem = value;
                NotifyPropertyChanged("SelectedNewsItem");
            }
        }

        /// <summary>
        /// Synchronous. Appends global, local and topic news to NewsItems in that order, each call
        /// given PageSize. Nothing is merged, so the same article returned by two calls appears
        /// twice.
        /// </summary>
        public void LoadNews()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            NewsItems.Clear();
            foreach (GoogleResult item in GoogleResult.GoogleGlobalNewsSearch(this.Matchcode, this.PageSize)) { NewsItems.Add(item); }
            // The local search takes fixed location and culture arguments rather than any value
            // from this context.
            foreach (GoogleResult item in GoogleResult.GoogleLocalNewsSearch(this.Matchcode, this.PageSize, "munich", "de-de")) { NewsItems.Add(item); }
            foreach (GoogleResult item in GoogleResult.GoogleTopicNewsSearch(this.Matchcode, this.PageSize)) { NewsItems.Add(item); }

        }
        #endregion News

        #region Blog
        public ObservableCollection<GoogleResult> BlogItems
        {
            get { return _BlogItems; }
            set
            {
                _BlogItems = value;
            }
        }
        private GoogleResult _SelectedBlogItem = null;
        public GoogleResult SelectedBlogItem
        {
            get { return _SelectedBlogItem; }
            set
            {
                _SelectedBlogItem = value;
                NotifyPropertyChanged("SelectedBlogItem");
            }
        }

        /// <summary>
        /// Synchronous blog search that replaces BlogItems with the returned results.
        /// </summary>
        public void LoadBlog()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            BlogItems.Clear();
            foreach (GoogleResult item in GoogleResult.GoogleBlogSearch(this.Matchcode, this.PageSize))
            {
                BlogItems.Add(item);
            }
        }
        #endregion Blog

        #region Images
        public ObservableCollection<GoogleResult> ImageItems1
        {
            get { return _ImageItems1; }
            set
            {
                _ImageItems1 = value;
            }
        }
        public ObservableCollection<GoogleResult> ImageItems2
        {
            get { return _ImageItems2; }
            set
            {
                _ImageItems2 = value;
            }
        }
        public ObservableCollection<GoogleResult> ImageItems3
        {
            get { return _ImageItems3; }
            set
            {
                _ImageItems3 = value;
            }
        }
        private GoogleResult _SelectedImageItem = null;
        public GoogleResult SelectedImageItem
        {
            get { return _SelectedImageItem; }
            set
            {
                _SelectedImageItem = value;
                NotifyPropertyChanged("SelectedImageItem");
            }
        }
        /// <summary>
        /// Starts an asynchronous image search; the three image columns keep their old contents
        /// until OnImageSearchCompleted runs.
        /// </summary>
        public void LoadImages()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            GoogleResult _googleImageSearch = new GoogleResult();
            _googleImageSearch.OnImageSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnImageSearchCompleted);
            _googleImageSearch.ImageSearchAsync(this.Matchcode, this.PageSize);
        }
        private void OnImageSearchCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            GoogleResult _googleImageSearch = sender as GoogleResult;
            ImageItems1.Clear();
            ImageItems2.Clear();
            ImageItems3.Clear();

            List<GoogleResult> items = _googleImageSearch.ImageSearchItems;

            int resultItemsCount = items.Count;
            for (int i = 0; i <= resultItemsCount; i++)
            {
                // The remainder is 0, 1 or 2, and its text contains only its own digit. These
                // checks therefore pick the same column as comparing i % 3 with 0, 1 and 2.
                if ((i % 3).ToString().Contains("0"))
                {
                    if (i < resultItemsCount)
                    {
                        ImageItems1.Add(items[i]);
                    }
                }
                else if ((i % 3).ToString().Contains("1"))
                {
                    if (i < resultItemsCount)
                    {
                        ImageItems2.Add(items[i]);
                    }
                }
                else if ((i % 3).ToString().Contains("2"))
                {
                    if (i < resultItemsCount)
                    {
                        ImageItems3.Add(items[i]);
                    }
                }
            }
        }
        #endregion Images

        #region Videos
        public ObservableCollection<GoogleResult> VideoItems1
        {
            get { return _VideoItems1; }
            set
            {
                _VideoItems1 = value;
            }
        }
        public ObservableCollection<GoogleResult> VideoItems2
        {
            get { return _VideoItems2; }
            set
            {
                _VideoItems2 = value;
            }
        }
        public ObservableCollection<GoogleResult> VideoItems3
        {
            get { return _VideoItems3; }
            set
            {
                _VideoItems3 = value;
            }
        }
        private GoogleResult _SelectedVideoItem = null;
        public GoogleResult SelectedVideoItem
        {
            get { return _SelectedVideoItem; }
            set
            {
                _SelectedVideoItem = value;
                NotifyPropertyChanged("SelectedVideoItem");
            }
        }
        /// <summary>
        /// Starts an asynchronous video search; the three video columns keep their old contents
        /// until OnVideoSearchCompleted runs.
        /// </summary>
        public void LoadVideos()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            GoogleResult _googleVideoSearch = new GoogleResult();
            _googleVideoSearch.OnVideoSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnVideoSearchCompleted);
            _googleVideoSearch.VideoSearchAsync(this.Matchcode, this.PageSize);
        }
        private void OnVideoSearchCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            GoogleResult _googleVideoSearch = sender as GoogleResult;
            VideoItems1.Clear();
            VideoItems2.Clear();
            VideoItems3.Clear();

            List<GoogleResult> items = _googleVideoSearch.VideoSearchItems;

            int resultItemsCount = items.Count;

            for (int i = 0; i <= resultItemsCount; i++)
            {
                // As in the image handler, the text of a remainder of 0, 1 or 2 contains only that
                // digit, so this picks the same column as a numeric comparison.
                if ((i % 3).ToString().Contains("0"))
                {
                    if (i < resultItemsCount)
                    {
                        VideoItems1.Add(items[i]);
                    }
                }
                else if ((i % 3).ToString().Contains("1"))
                {
                    if (i < resultItemsCount)
                    {
                        VideoItems2.Add(items[i]);
                    }
                }
                else if ((i % 3).ToString().Contains("2"))
                {
                    if (i < resultItemsCount)
                    {
                        VideoItems3.Add(items[i]);
                    }
                }
            }
        }
        #endregion Videos

        #region Organizer
        public ObservableCollection<SELLARIOOrganizerItem> OrganizerItems
        {
            get { return _OrganizerItems; }
            set
            {
                _OrganizerItems = value;
            }
        }
        private SELLARIOOrganizerItem _SelectedOrganizerItem = null;
        public SELLARIOOrganizerItem SelectedOrganizerItem
        {
            get { return _SelectedOrganizerItem; }
            set
            {
                _SelectedOrganizerItem = value;
                NotifyPropertyChanged("SelectedOrganizerItem");
            }
        }
        public void LoadOrganizer()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }
        }

        #endregion Organizer

        #region Wiki
        public ObservableCollection<WikipediaResult> WikiItems1
        {
            get { return _WikiItems1; }
            set
            {
                _WikiItems1 = value;
                NotifyPropertyChanged("WikiItems1");
            }
        }
        public ObservableCollection<WikipediaResult> WikiItems2
        {
            get { return _WikiItems2; }
            set
            {
                _WikiItems2 = value;
                NotifyPropertyChanged("WikiItems2");
            }
        }
        public ObservableCollection<WikipediaResult> WikiItems3
        {
            get { return _WikiItems3; }
            set
            {
                _WikiItems3 = value;
                NotifyPropertyChanged("WikiItems3");
            }
        }

        private WikipediaResult _SelectedWikiItem = null;
        public WikipediaResult SelectedWikiItem
        {
            get { return _SelectedWikiItem; }
            set
            {
                _SelectedWikiItem = value;
                NotifyPropertyChanged("SelectedWikiItem");
            }
        }

        /// <summary>
        /// Starts an asynchronous Wikipedia search; OnWikiSearchCommpleted later deals the results
        /// into three columns by index modulo 3.
        /// </summary>
        public void LoadWiki()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            WikipediaResult _googleWikiSearch = new WikipediaResult();
            _googleWikiSearch.OnWikipediaSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnWikiSearchCommpleted);
            _googleWikiSearch.WikipediaSearchAsync(this.Matchcode, this.PageSize);
        }
        private void OnWikiSearchCommpleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            WikipediaResult _googleWikiSearch = sender as WikipediaResult;
            WikiItems1.Clear();
            WikiItems2.Clear();
            WikiItems3.Clear();

            List<WikipediaResult> items = _googleWikiSearch.WikipediaSearchItems;
            int resultItemsCount = items.Count;
            for (int i = 0; i <= resultItemsCount; i++)
            {
                if (i % 3 == 0)
                {
                    if (i < resultItemsCount)
                    {
                        WikiItems1.Add(items[i]);
                    }
                }
                else if (i % 3 == 1)
                {
                    if (i < resultItemsCount)
                    {
                        WikiItems2.Add(items[i]);
                    }
                }
                else if (i % 3 == 2)
                {
                    if (i < resultItemsCount)
                    {
                        WikiItems3.Add(items[i]);
                    }
                }
            }
        }

        #endregion Wiki

        #region Books
        public ObservableCollection<GoogleResult> BookItems
        {
            get { return _BookItems; }
            set
            {
                _BookItems = value;
            }
        }
        private GoogleResult _SelectedBookItem = null;
        public GoogleResult SelectedBookItem
        {
            get { return _SelectedBookItem; }
            set
            {
                _SelectedBookItem = value;
                NotifyPropertyChanged("SelectedBookItem");
            }
        }

        /// <summary>
        /// Synchronous book search that replaces BookItems with the returned results.
        /// </summary>
        public void LoadBooks()
        {
            if (this.Matchcode.Length <= this.MinSearchLength) { return; }

            BookItems.Clear();
            foreach (GoogleResult item in GoogleResult.GoogleBookSearch(this.Matchcode, this.PageSize))
            {
                BookItems.Add(item);
            }
        }
        #endregion Books

        #endregion Google-Search - Items

        #region MBSv6DynamicSearch - Taxonomy

        public ObservableCollection<MBSv6Taxonomy> TaxonomyItems
        {
            get { return _TaxonomyItems; }
            set
            {
                _TaxonomyItems = value;
                NotifyPropertyChanged("TaxonomyItems");
            }
        }

        private MBSv6Taxonomy _SelectedTaxonomy = null;
        /// <summary>
        /// A non-null category reloads the item search unless one is already running. Null is
        /// stored without a reload, which is how #ClearFilter and the Matchcode setter reset it
        /// before a single reload. Notification follows the reload, so listeners see the new value
        /// after the lists are refilled.
        /// </summary>
        public MBSv6Taxonomy SelectedTaxonomy
        {
            get { return _SelectedTaxonomy; }
            set
            {
                _SelectedTaxonomy = value;
                if (value != null)
                {
                    if (!_IsSearchRunning)
                    {
                        LoadContents(Matchcode);
                    }
                }
                NotifyPropertyChanged("SelectedTaxonomy");
            }
        }

        /// <summary>
        /// Rebuilds TaxonomyItems from the private items field, adding one entry per row that has a
        /// TaxonomyGUID, with the row's GUID and Taxonomy text. Rows without a value are skipped by
        /// the HasValue check. Rows that share a category each add their own entry.
        /// </summary>
        public void LoadTaxonomy()
        {
            Guid _taxGUID = Guid.Empty;
            if (this.SelectedTaxonomy != null)
            {
                _taxGUID = this.SelectedTaxonomy.GUID;
            }

            TaxonomyItems.Clear();
            foreach (MBSv6DynamicSearch item in this.items.Where<MBSv6DynamicSearch>(delegate(MBSv6DynamicSearch item) { return item.TaxonomyGUID != null || item.TaxonomyGUID != Guid.Empty; }))
            {
                if (item.TaxonomyGUID.HasValue)
                {
                    MBSv6Taxonomy newTaxonomy = new MBSv6Taxonomy();
                    newTaxonomy.GUID = item.TaxonomyGUID.Value;
                    newTaxonomy.Title = item.Taxonomy;
                    _TaxonomyItems.Add(newTaxonomy);
                }
            }

            // Restores the previous choice by GUID. If that category is gone, FirstOrDefault
            // yields null and the selection is cleared. Inside LoadContents the setter does not
            // reload, because _IsSearchRunning is true.
            if (_taxGUID != Guid.Empty)
            {
                this.SelectedTaxonomy = this.TaxonomyItems.Where<MBSv6Taxonomy>(delegate(MBSv6Taxonomy item) { return item.GUID == _taxGUID; }).FirstOrDefault<MBSv6Taxonomy>();
            }
        }

        #endregion MBSv6DynamicSearch - Taxonomy

        #region MBSv6DynamicSearch - CreatedModifiedDates

        public ObservableCollection<MBSDTO> CreatedDateItems
        {
            get { return _CreatedDateItems; }
            set
            {
                _CreatedDateItems = value;
                NotifyPropertyChanged("CreatedDateItems");
            }
        }
        private MBSDTO _SelectedCreatedDate;
        /// <summary>
        /// Follows the same rule as SelectedTaxonomy: a non-null value reloads unless a search is
        /// running, and null is stored without a reload.
        /// </summary>
        public MBSDTO SelectedCreatedDate
        {
            get { return _SelectedCreatedDate; }
            set
            {
                _SelectedCreatedDate = value;
                if (value != null)
                {
                    if (!_IsSearchRunning)
                    {
                        LoadContents(Matchcode);
                    }
                }
                NotifyPropertyChanged("SelectedCreatedDate");
            }
        }

        public ObservableCollection<MBSDTO> ModifiedDateItems
        {
            get { return _ModifiedDateItems; }
            set
            {
                _ModifiedDateItems = value;
                NotifyPropertyChanged("ModifiedDateItems");
            }
        }
        private MBSDTO _SelectedModifiedDate;
        /// <summary>
        /// Reloads on any non-null value, without the _IsSearchRunning check used by the
        /// created-date setter.
        /// </summary>
        public MBSDTO SelectedModifiedDate
        {
            get { return _SelectedModifiedDate; }
            set
            {
                _SelectedModifiedDate = value;
                if (value != null)
                {
                    LoadContents(Matchcode);
                }
                NotifyPropertyChanged("SelectedModifiedDate");
            }
        }

        /// <summary>
        /// Builds CreatedDateItems with one entry per distinct CreatedAt or ModifiedAt timestamp of
        /// the kept rows; ModifiedDateItems is cleared and left empty. Distinct compares full
        /// DateTime values, so two rows changed at different times on the same day give two entries
        /// with the same short-date Title.
        /// </summary>
        public void LoadCreatedModifiedDates()
        {
            DateTime _date = System.DateTime.MinValue;
            if (this.SelectedCreatedDate != null)
            {
                if (this.SelectedCreatedDate.Date != null)
                {
                    _date = SelectedCreatedDate.Date.Value;
                }
            }

            List<DateTime> days = new List<DateTime>();
            days.Clear();
            _CreatedDateItems.Clear();
            _ModifiedDateItems.Clear();
            days.AddRange(items.Select<MBSv6DynamicSearch, DateTime>(item => item.CreatedAt).Distinct<DateTime>());
            days.AddRange(items.Select<MBSv6DynamicSearch, DateTime>(item => item.ModifiedAt).Distinct<DateTime>());
            foreach (DateTime day in days.Distinct<DateTime>())
            {
                MBSDTO item = new MBSDTO();
                item.GUID = Guid.Empty;
                item.Title = day.ToShortDateString();
                item.Date = day;
                _CreatedDateItems.Add(item);
            }

            // DateTime.MinValue marks that nothing was selected before. Otherwise the entry with
            // the same exact timestamp is selected again, or null if none remains.
            if (_date != DateTime.MinValue)
            {
                this.SelectedCreatedDate = this.CreatedDateItems.Where<MBSDTO>(delegate(MBSDTO item) { return item.Date == _date; }).FirstOrDefault<MBSDTO>();
            }
        }

        #endregion MBSv6DynamicSearch - CreatedModifiedDates

        #region MBSv6DynamicSearch - CreatedModifiedUsers

        /// <summary>
        /// Loads the current mandant's users on the first read while the cache is empty. If that
        /// query returns no users, the cache stays empty and every later read queries again.
        /// Assigning a collection replaces the cache without notification.
        /// </summary>
        public ObservableCollection<SELLARIOUser> HiddenUser
        {
            get
            {
                if (_hiddenUser.Count == 0)
                {
                    List<SELLARIOUser> activeUser = SELLARIOUser.GetAllUsersByPrincipal(GlobalSecurityConfiguration.Instance.CurrentMandant);
                    foreach (SELLARIOUser item in activeUser)
                    {
                        _hiddenUser.Add(item);
                    }
                }
                return _hiddenUser;
            }
            set { _hiddenUser = value; }
        }

        public ObservableCollection<MBSDTO> CreatedUserItems
        {
            get { return _CreatedUserItems; }
            set
            {
                _CreatedUserItems = value;
                NotifyPropertyChanged("CreatedUserItems");
            }
        }
        private MBSDTO _SelectedCreatedUser = null;
        /// <summary>
        /// Follows the same rule as SelectedTaxonomy: a non-null value reloads unless a search is
        /// running, and null is stored without a reload. LoadContents keeps rows created or
        /// modified by this user's GUID.
        /// </summary>
        public MBSDTO SelectedCreatedUser
        {
            get { return _SelectedCreatedUser; }
            set
            {
                _SelectedCreatedUser = value;
                if (value != null)
                {
                    if (!_IsSearchRunning)
                    {
                        LoadContents(Matchcode);
                    }
                }
                NotifyPropertyChanged("SelectedCreatedUser");
            }
        }

        public ObservableCollection<MBSDTO> ModifiedUserItems
        {
            get { return _ModifiedUserItems; }
            set
            {
                _ModifiedUserItems = value;
                NotifyPropertyChanged("ModifiedUserItems");
            }
        }
        private MBSDTO _SelectedModifiedUser;
        /// <summary>
        /// Reloads on any non-null value, without the _IsSearchRunning check used by the
        /// created-user setter.
        /// </summary>
        public MBSDTO SelectedModifiedUser
        {
            get { return _SelectedModifiedUser; }
            set
            {
                _SelectedModifiedUser = value;
                if (value != null)
                {
                    LoadContents(Matchcode);
                }
                NotifyPropertyChanged("SelectedModifiedUser");
            }
        }

        /// <summary>
        /// Fills CreatedUserItems from the distinct creator and modifier GUIDs of the kept rows;
        /// ModifiedUserItems is cleared and stays empty. A user who both created and modified rows
        /// appears once, because the combined list is made distinct again.
        /// </summary>
        public void LoadCreatedModifiedUsers()
        {
            Guid _user = Guid.Empty;
            if (this.SelectedCreatedUser != null)
            {
                _user = SelectedCreatedUser.GUID;
            }

            List<Guid> users = new List<Guid>();
            users.Clear();
            users.AddRange(items.Select<MBSv6DynamicSearch, Guid>(item => item.CreatedBy).Distinct<Guid>());
            users.AddRange(items.Select<MBSv6DynamicSearch, Guid>(item => item.ModifiedBy).Distinct<Guid>());
            _CreatedUserItems.Clear();
            _ModifiedUserItems.Clear();
            foreach (Guid userGUID in users.Distinct<Guid>())
            {
                MBSDTO item = new MBSDTO();
                item.GUID = userGUID;
                // Creators and modifiers that are not users of the current mandant in HiddenUser
                // are titled with their GUID.
                SELLARIOUser foundUser = this.HiddenUser.Where<SELLARIOUser>(delegate(SELLARIOUser user) { return user.GUID == userGUID; }).FirstOrDefault<SELLARIOUser>();
                item.Title = foundUser != null ? foundUser.FullName : userGUID.ToString();
                _CreatedUserItems.Add(item);
            }

            if (_user != Guid.Empty)
            {
                // Selects the previous user again by GUID, or clears the selection with null if
                // that user no longer appears in the kept rows.
                this.SelectedCreatedUser = this.CreatedUserItems.Where<MBSDTO>(delegate(MBSDTO item) { return item.GUID == _user; }).FirstOrDefault<MBSDTO>();
            }
        }

        #endregion MBSv6DynamicSearch - CreatedModifiedUsers

        #region MBSv6DynamicSearch properties

        /// <summary>
        /// Changing this has no immediate effect; the next load compares Matchcode.Length against
        /// the new value.
        /// </summary>
        public int MinSearchLength
        {
            get { return _minSearchLength; }
            set
            {
                _minSearchLength = value;
            }
        }

        /// <summary>
        /// Setting this loads nothing by itself. The next tab event or Matchcode change dispatches
        /// on the new value.
        /// </summary>
        public string CurrentTabItem
        {
            get { return _CurrentTabItem; }
            set
            {
                _CurrentTabItem = value;
                NotifyPropertyChanged("CurrentTabItem");
            }
        }

        /// <summary>
        /// Assigning an equal value does nothing, not even a notification. A new value is stored
        /// before the load so the loaders read it, and then LoadWebResults runs the current tab's
        /// loader.
        /// </summary>
        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                string oldMatchcode = _Matchcode;
                _Matchcode = value;
                if (oldMatchcode != value)
                {
                    bool isHandled = LoadWebResults(false);

                    // Runs only when CurrentTabItem matches none of the tab names. It sets the
                    // category and both date filters to null, which causes no reloads, and then
                    // runs a single item search. On the Item tab these filters are kept, so a new
                    // query is still narrowed by the previous category, date and user.
                    if (!isHandled)
                    {
                        this.SelectedTaxonomy = null;
                        this.SelectedCreatedDate = null;
                        this.SelectedModifiedDate = null;

                        LoadContents(Matchcode);
                    }
                    // Raised after loading, so synchronous results are already in place, while
                    // asynchronous tabs may still be loading.
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }

        /// <summary>
        /// Replaces the list without notification; the next item search and count use the new list.
        /// </summary>
        public List<Guid> HierarchicalAppConfigGUIDs
        {
            get { return _hierarchicalAppConfigGUIDs; }
            set
            {
                _hierarchicalAppConfigGUIDs = value;
            }
        }

        #endregion MBSv6DynamicSearch properties
    }
}
