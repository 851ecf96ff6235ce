using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Win32;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// The solutions of the production pages, the chosen one and what belongs to it: features,
    /// images, keywords, categories, its products and wishlist entries, and the parts of this
    /// mandant a solution package is made of. The assign dialogs reload their list after they
    /// changed it. The page's task bar and related lists reach this context through the global
    /// events: New starts a solution, Update shows it for publishing, a related New opens the
    /// dialog of that list.
    /// </summary>
    public partial class SeriesMarketplaceProductionContext
    {
        private MBSv6MPSolution _SelectedSolution;
        private ObservableCollection<MBSv6MPSolution> _SolutionItems = new ObservableCollection<MBSv6MPSolution>(SeriesMarketplaceSingle.ME.Solutions);
        private ObservableCollection<MBSv6MPFeature> _FeatureItems = new ObservableCollection<MBSv6MPFeature>();
        private ObservableCollection<string> _KeywordItems = new ObservableCollection<string>();
        private ObservableCollection<MBSv6OnlineCategory> _CategoryItems = new ObservableCollection<MBSv6OnlineCategory>();
        private ObservableCollection<MBSv6MPSolutionImage> _ImageItems = new ObservableCollection<MBSv6MPSolutionImage>();
        private ObservableCollection<MBSv6OnlineProduct> _RelatedProductItems = new ObservableCollection<MBSv6OnlineProduct>();
        private ObservableCollection<MBSv6OnlineWishlist> _WishlistItems = new ObservableCollection<MBSv6OnlineWishlist>();
        private ObservableCollection<MBSv6Form> _PackageFormsItems = new ObservableCollection<MBSv6Form>();
        private ObservableCollection<MBSv6Column> _PackageColumnsItems = new ObservableCollection<MBSv6Column>();
        private ObservableCollection<KeyValuePair<MBSv6Form, MBSv6Column>> _PackageAssociationItems = new ObservableCollection<KeyValuePair<MBSv6Form, MBSv6Column>>();
        private ObservableCollection<SELLARIOExtensibleObject> _PackageCustomAppsItems = new ObservableCollection<SELLARIOExtensibleObject>();
        private ObservableCollection<SELLARIOExtensibleObject> _PackageCustomSelfServicesItems = new ObservableCollection<SELLARIOExtensibleObject>();
        private ObservableCollection<SELLARIOExtensibleObject> _PackageCustomControlsItems = new ObservableCollection<SELLARIOExtensibleObject>();
        private ObservableCollection<SELLARIOExtensibleObject> _PackageCustomEventsItems = new ObservableCollection<SELLARIOExtensibleObject>();
        private ObservableCollection<SeriesCustomTemplate> _PackageCustomMasterPagesItems = new ObservableCollection<SeriesCustomTemplate>();
        private ObservableCollection<SeriesCustomTemplate> _PackageCustomPageLayoutsItems = new ObservableCollection<SeriesCustomTemplate>();

        /// <summary>
        /// Bound to the selection of the solution list ("SelectedSolution"); choosing another
        /// solution reloads what belongs to it.
        /// </summary>
        public MBSv6MPSolution SelectedSolution
        {
            get { return _SelectedSolution; }
            set
            {
                _SelectedSolution = value;
                NotifyPropertyChanged("SelectedSolution");
                LoadFeature();
                LoadKeyword();
                LoadCategory();
                LoadImage();
                LoadRelatedProduct();
                LoadWishlist();
                LoadPackage();
            }
        }

        /// <summary>
        /// The solutions started with New in this session (kept by SeriesMarketplaceSingle): no
        /// service of the marketplace lists or stores a seller's solutions.
        /// </summary>
        public ObservableCollection<MBSv6MPSolution> SolutionItems
        {
            get { return _SolutionItems; }
            set { _SolutionItems = value; NotifyPropertyChanged("SolutionItems"); }
        }

        public ObservableCollection<MBSv6MPFeature> FeatureItems
        {
            get { return _FeatureItems; }
            set { _FeatureItems = value; NotifyPropertyChanged("FeatureItems"); }
        }

        public ObservableCollection<string> KeywordItems
        {
            get { return _KeywordItems; }
            set { _KeywordItems = value; NotifyPropertyChanged("KeywordItems"); }
        }

        public ObservableCollection<MBSv6OnlineCategory> CategoryItems
        {
            get { return _CategoryItems; }
            set { _CategoryItems = value; NotifyPropertyChanged("CategoryItems"); }
        }

        public ObservableCollection<MBSv6MPSolutionImage> ImageItems
        {
            get { return _ImageItems; }
            set { _ImageItems = value; NotifyPropertyChanged("ImageItems"); }
        }

        public ObservableCollection<MBSv6OnlineProduct> RelatedProductItems
        {
            get { return _RelatedProductItems; }
            set { _RelatedProductItems = value; NotifyPropertyChanged("RelatedProductItems"); }
        }

        public ObservableCollection<MBSv6OnlineWishlist> WishlistItems
        {
            get { return _WishlistItems; }
            set { _WishlistItems = value; NotifyPropertyChanged("WishlistItems"); }
        }

        public ObservableCollection<MBSv6Form> PackageFormsItems
        {
            get { return _PackageFormsItems; }
            set { _PackageFormsItems = value; NotifyPropertyChanged("PackageFormsItems"); }
        }

        public ObservableCollection<MBSv6Column> PackageColumnsItems
        {
            get { return _PackageColumnsItems; }
            set { _PackageColumnsItems = value; NotifyPropertyChanged("PackageColumnsItems"); }
        }

        /// <summary>
        /// The columns placed on each of the forms, one row per form and column ("[form, column]").
        /// </summary>
        public ObservableCollection<KeyValuePair<MBSv6Form, MBSv6Column>> PackageAssociationItems
        {
            get { return _PackageAssociationItems; }
            set { _PackageAssociationItems = value; NotifyPropertyChanged("PackageAssociationItems"); }
        }

        public ObservableCollection<SELLARIOExtensibleObject> PackageCustomAppsItems
        {
            get { return _PackageCustomAppsItems; }
            set { _PackageCustomAppsItems = value; NotifyPropertyChanged("PackageCustomAppsItems"); }
        }

        public ObservableCollection<SELLARIOExtensibleObject> PackageCustomSelfServicesItems
        {
            get { return _PackageCustomSelfServicesItems; }
            set { _PackageCustomSelfServicesItems = value; NotifyPropertyChanged("PackageCustomSelfServicesItems"); }
        }

        public ObservableCollection<SELLARIOExtensibleObject> PackageCustomControlsItems
        {
            get { return _PackageCustomControlsItems; }
            set { _PackageCustomControlsItems = value; NotifyPropertyChanged("PackageCustomControlsItems"); }
        }

        public ObservableCollection<SELLARIOExtensibleObject> PackageCustomEventsItems
        {
            get { return _PackageCustomEventsItems; }
            set { _PackageCustomEventsItems = value; NotifyPropertyChanged("PackageCustomEventsItems"); }
        }

        public ObservableCollection<SeriesCustomTemplate> PackageCustomMasterPagesItems
        {
            get { return _PackageCustomMasterPagesItems; }
            set { _PackageCustomMasterPagesItems = value; NotifyPropertyChanged("PackageCustomMasterPagesItems"); }
        }

        public ObservableCollection<SeriesCustomTemplate> PackageCustomPageLayoutsItems
        {
            get { return _PackageCustomPageLayoutsItems; }
            set { _PackageCustomPageLayoutsItems = value; NotifyPropertyChanged("PackageCustomPageLayoutsItems"); }
        }

        /// <summary>
        /// The selections of the lists above; the delete of a feature or an image reads its own.
        /// </summary>
        public MBSv6MPFeature SelectedFeature { get; set; }
        public MBSv6MPSolutionImage SelectedImage { get; set; }
        public string SelectedKeyword { get; set; }
        public MBSv6OnlineCategory SelectedCategory { get; set; }
        public MBSv6OnlineProduct SelectedRelatedProduct { get; set; }
        public MBSv6OnlineWishlist SelectedWishlist { get; set; }
        public MBSv6Form SelectedForm { get; set; }
        public MBSv6Column SelectedColumn { get; set; }
        public KeyValuePair<MBSv6Form, MBSv6Column> SelectedAssociation { get; set; }
        public SELLARIOExtensibleObject SelectedCustomApp { get; set; }
        public SELLARIOExtensibleObject SelectedCustomSelfService { get; set; }
        public SELLARIOExtensibleObject SelectedCustomControl { get; set; }
        public SELLARIOExtensibleObject SelectedCustomEvent { get; set; }
        public SeriesCustomTemplate SelectedCustomMasterPage { get; set; }
        public SeriesCustomTemplate SelectedCustomPageLayout { get; set; }

        /// <summary>
        /// The features of the selected solution (kept in the local extensible store).
        /// </summary>
        public void LoadFeature()
        {
            _FeatureItems.Clear();
            if (_SelectedSolution == null || PrincipalGUID == null)
                return;
            foreach (MBSv6MPFeature feature in MBSv6MPFeature.GetAllItems(PrincipalGUID.Value, _SelectedSolution.GUID))
            {
                _FeatureItems.Add(feature);
            }
        }

        /// <summary>
        /// The keywords of the selected solution: the server keeps what AssignSolution2Keyword
        /// sends, and no operation of it gives them back, so the list starts empty for each solution.
        /// </summary>
        public void LoadKeyword()
        {
            _KeywordItems.Clear();
        }

        /// <summary>
        /// The categories of the selected solution: as with the keywords, no operation gives back
        /// what AssignSolution2Category sent.
        /// </summary>
        public void LoadCategory()
        {
            _CategoryItems.Clear();
        }

        /// <summary>
        /// The images of the selected solution (kept in the local extensible store).
        /// </summary>
        public void LoadImage()
        {
            _ImageItems.Clear();
            if (_SelectedSolution == null)
                return;
            foreach (MBSv6MPSolutionImage image in MBSv6MPSolutionImage.GetAllItems(_SelectedSolution.GUID))
            {
                _ImageItems.Add(image);
            }
        }

        /// <summary>
        /// The store's products that refer to the selected solution, found by its title.
        /// </summary>
        public void LoadRelatedProduct()
        {
            _RelatedProductItems.Clear();
            if (_SelectedSolution == null || string.IsNullOrEmpty(_SelectedSolution.Title))
                return;
            MBSv6OnlineProduct[] products = SeriesOnlineHelper.WebProxy().SearchProducts(_SelectedSolution.Title);
            if (products == null)
                return;
            foreach (MBSv6OnlineProduct product in products.Where(item => item.SolutionReferenceGUID == _SelectedSolution.GUID))
            {
                _RelatedProductItems.Add(product);
            }
        }

        /// <summary>
        /// The wishlist entries of the account that name the selected solution.
        /// </summary>
        public void LoadWishlist()
        {
            _WishlistItems.Clear();
            if (_SelectedSolution == null || Account == null)
                return;
            MBSv6OnlineWishlist[] entries = SeriesOnlineHelper.WebProxy().GetAllWishListEntriesByAccount(Account.GUID);
            if (entries == null)
                return;
            foreach (MBSv6OnlineWishlist entry in entries.Where(item => item.SolutionReferenceGUID == _SelectedSolution.GUID))
            {
                _WishlistItems.Add(entry);
            }
        }

        /// <summary>
        /// The parts of this mandant a solution package carries (the kinds the buyer's install
        /// reads from SeriesSolutionPackage): forms, columns, the columns placed on the forms in the
        /// application's configurations, custom apps, self services, controls and events, master
        /// pages and page layouts.
        /// </summary>
        public void LoadPackage()
        {
            _PackageFormsItems.Clear();
            _PackageColumnsItems.Clear();
            _PackageAssociationItems.Clear();
            _PackageCustomAppsItems.Clear();
            _PackageCustomSelfServicesItems.Clear();
            _PackageCustomControlsItems.Clear();
            _PackageCustomEventsItems.Clear();
            _PackageCustomMasterPagesItems.Clear();
            _PackageCustomPageLayoutsItems.Clear();
            if (_SelectedSolution == null || PrincipalGUID == null)
                return;
            Guid principalGUID = PrincipalGUID.Value;
            SeriesApplication application = SeriesHelper.GetApplication();
            foreach (MBSv6Form form in MBSv6Form.GetAllItems(principalGUID, string.Empty))
            {
                _PackageFormsItems.Add(form);
                if (application != null)
                    foreach (MBSv6Column column in MBSv6Column.GetAllItemsByRelatedForm(form, application._hierarchicalAppConfigGUIDS))
                        _PackageAssociationItems.Add(new KeyValuePair<MBSv6Form, MBSv6Column>(form, column));
            }
            foreach (MBSv6Column column in MBSv6Column.GetAllItems(principalGUID, string.Empty, MBSv6Column.GetAllItemsSize(principalGUID), 1))
                _PackageColumnsItems.Add(column);
            foreach (SELLARIOExtensibleObject item in SELLARIOExtensibleObject.GetItemsByMatchcode(principalGUID))
            {
                if (item.Type == "Custom App") _PackageCustomAppsItems.Add(item);
                if (item.Type == "Custom Self Service") _PackageCustomSelfServicesItems.Add(item);
                if (item.Type == "Custom Control") _PackageCustomControlsItems.Add(item);
                if (item.Type == "Custom Event") _PackageCustomEventsItems.Add(item);
            }
            foreach (SeriesCustomTemplate template in SeriesCustomTemplate.GetAllItems(principalGUID, "Master Page"))
                _PackageCustomMasterPagesItems.Add(template);
            foreach (SeriesCustomTemplate template in SeriesCustomTemplate.GetAllItems(principalGUID, "Page Layout"))
                _PackageCustomPageLayoutsItems.Add(template);
        }

        /// <summary>
        /// New of the page's task bar: its individual-mode run, the one without a form (the sales
        /// stage and the step pages run it), starts a new solution of the account, kept for the
        /// session and chosen at once, so its features, images, keywords and categories can be added.
        /// </summary>
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled || SeriesHelper.GetPageLayoutContext() != this)
                return;
            if (e.Command == "New" && e.DataObject == null)
            {
                MBSv6MPSolution solution = new MBSv6MPSolution();
                solution.GUID = Guid.NewGuid();
                solution.Title = "new solution";
                solution.MandantGUID = PrincipalGUID.Value;
                solution.UserGUID = UserGUID.Value;
                solution.DeveloperGUID = Account != null ? Account.GUID : Guid.Empty;
                solution.DateCreated = DateTime.Now;
                SeriesMarketplaceSingle.ME.Solutions.Add(solution);
                _SolutionItems.Add(solution);
                SelectedSolution = solution;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Update of the task bar: the chosen solution with all its lists, read only, for publishing
        /// (SeriesMarketplaceProductPublish; its cancel closes it).
        /// </summary>
        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled || SeriesHelper.GetPageLayoutContext() != this)
                return;
            if (e.Command == "Save" && _SelectedSolution != null)
            {
                SeriesMarketplaceProductPublish publish = new SeriesMarketplaceProductPublish(this);
                publish.Solution = _SelectedSolution;
                SeriesHelper.SetCenter(publish);
                e.Handled = true;
            }
        }

        /// <summary>
        /// New of a related list ("NewRelated_" and the list's item type) opens the dialog that adds
        /// a feature, keywords or a category to the chosen solution; New of the image list stores
        /// the picture file chosen in the open dialog as an image of the solution.
        /// </summary>
        private void OnRelatedItemAdding(object sender, SeriesRelatedItemWorkerArgs e)
        {
            if (e.Handled || _SelectedSolution == null || SeriesHelper.GetPageLayoutContext() != this)
                return;
            if (e.Command == "NewRelated_feature")
            {
                SeriesMarketplaceCreateNewFeature feature = new SeriesMarketplaceCreateNewFeature();
                feature.Solution = _SelectedSolution;
                SeriesHelper.SetCenter(feature);
                e.Handled = true;
            }
            else if (e.Command == "NewRelated_keyword")
            {
                SeriesMarketplaceProductionAssignKeyword keyword = new SeriesMarketplaceProductionAssignKeyword();
                keyword.Solution = _SelectedSolution;
                SeriesHelper.SetCenter(keyword);
                e.Handled = true;
            }
            else if (e.Command == "NewRelated_category")
            {
                SeriesMarketplaceProductionAssignCategory category = new SeriesMarketplaceProductionAssignCategory();
                category.Solution = _SelectedSolution;
                SeriesHelper.SetCenter(category);
                e.Handled = true;
            }
            else if (e.Command == "NewRelated_image")
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Images|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
                if (dlg.ShowDialog() == true)
                {
                    MBSv6MPSolutionImage.CreateItem(dlg.FileName, _SelectedSolution.GUID);
                    LoadImage();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Delete of the feature or image list removes the chosen one from the local store.
        /// </summary>
        private void OnRelatedItemDeleting(object sender, SeriesRelatedItemWorkerArgs e)
        {
            if (e.Handled || SeriesHelper.GetPageLayoutContext() != this)
                return;
            if (e.Command == "DeleteRelated_feature" && SelectedFeature != null)
            {
                MBSv6MPFeature.DeleteItem(SelectedFeature.GUID, PrincipalGUID.Value);
                LoadFeature();
                e.Handled = true;
            }
            else if (e.Command == "DeleteRelated_image" && SelectedImage != null)
            {
                MBSv6MPSolutionImage.DeleteItem(SelectedImage.GUID);
                LoadImage();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The page of this context was replaced: it stops answering the global events.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.RelatedItemAdding -= new SeriesRelatedItemWorker(OnRelatedItemAdding);
            SeriesGlobalContext.ME.RelatedItemDeleting -= new SeriesRelatedItemWorker(OnRelatedItemDeleting);
        }
    }
}
