/*
 * Holds the state behind the marketplace screens: search results split into three columns, the
 * category list, the selected product with its ratings, screenshots and solution, and the shopping
 * cart with its invoice address, payment choice and total. The class listens to its own
 * PropertyChanged event, so assigning SelectedCategory, Matchcode, SelectedProduct,
 * SelectedCardEntry or CardEntryItems starts loading or recalculation. It also handles button
 * commands and refresh messages from SeriesGlobalContext.ME. The cart itself lives in
 * SeriesMarketplaceSingle.ME, in CardEntries and Invoice, and LoadCardEntries copies it into
 * CardEntryItems. A purchase runs through OnClick: account and unpaid-bill checks, address and
 * payment checks, the PurchaseCard web call, then clearing the cart.
 */
namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using Quarevel.SELLARIO.General.Infrastructure;
    using Quarevel.SELLARIO.v6.Security.Services;
    using Quarevel.SELLARIO.Series.Infrastructure;
    using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using System.Windows;
    using System.Diagnostics;

    /// <summary>
    /// Spiegelt den Kontext für Marketplace-Informationen wider.
    /// </summary>
    public class SeriesMarketplaceResultContext : SeriesBaseContext, INotifyPropertyChanged
    {
        #region Instanzvariablen und -konstruktoren

        #region Declarations

        private Guid guid = Guid.NewGuid();
        /// <summary>
        /// VAT rate, read once from the web proxy when the instance is created. SelectedProduct
        /// treats it as a percentage when it removes tax from a gross price.
        /// </summary>
        private double mwst = SeriesOnlineHelper.WebProxy().GetFullMwStSatz();

        /// <summary>
        /// Account last assigned by OnClick. Assigning it through the Account property rebuilds
        /// InvoiceAddress.
        /// </summary>
        private MBSv6OnlineAccount _Account = null;
        private string _Matchcode = string.Empty;
        private string _PriceExklMwSt = string.Empty;

        private MBSv6OnlineAnnouncement _SelectedAnnouncement = null;

        /// <summary>
        /// The backing collections are created once and refilled in place by the Load methods, so
        /// bound views keep the same instance unless a setter replaces it.
        /// </summary>
        private ObservableCollection<MBSv6OnlineAnnouncement> _Announcements = new ObservableCollection<MBSv6OnlineAnnouncement>();
        private MBSv6OnlineCategory _SelectedCategory = null;
        private ObservableCollection<MBSv6OnlineCategory> _CategoryItems = new ObservableCollection<MBSv6OnlineCategory>();

        /// <summary>
        /// SelectedProduct is the one current product. Each of the three numbered selections and
        /// item lists backs one result column, and a pick in any column is forwarded to
        /// SelectedProduct.
        /// </summary>
        private MBSv6OnlineProduct _SelectedProduct = null;
        private MBSv6OnlineProduct _SelectedProduct1 = null;
        private MBSv6OnlineProduct _SelectedProduct2 = null;
        private MBSv6OnlineProduct _SelectedProduct3 = null;
        private ObservableCollection<MBSv6OnlineProduct> _ProductItems1 = new ObservableCollection<MBSv6OnlineProduct>();
        private ObservableCollection<MBSv6OnlineProduct> _ProductItems2 = new ObservableCollection<MBSv6OnlineProduct>();
        private ObservableCollection<MBSv6OnlineProduct> _ProductItems3 = new ObservableCollection<MBSv6OnlineProduct>();
        /// <summary>
        /// Number of hits of the last search. It is reset to zero before each search starts.
        /// </summary>
        private int _ResultCount = 0;

        private MBSv6OnlineProductRating _SelectedRating = null;
        private ObservableCollection<MBSv6OnlineProductRating> _RatingItems = new ObservableCollection<MBSv6OnlineProductRating>();

        private MBSv6OnlineProductImage _SelectedScreenShot = null;
        private ObservableCollection<MBSv6OnlineProductImage> _ScreenshotItems = new ObservableCollection<MBSv6OnlineProductImage>();

        private MBSv6OnlineSolution _SelectedSolution = null;

        private MBSv6OnlineInvoiceAddress _InvoiceAddress = null;
        private MBSv6OnlineCardEntry _SelectedCardEntry = null;
        private ObservableCollection<MBSv6OnlineCardEntry> _CardEntryItems = new ObservableCollection<MBSv6OnlineCardEntry>();

        /// <summary>
        /// Payment choice flags. Both may be true at once, because neither setter clears the other.
        /// </summary>
        private bool _IsInvoicePayment = false;
        private bool _IsOnlineMoneyPayment = false;
        private string _PaymentMethod = string.Empty;
        /// <summary>
        /// Due date behind the PaymentDate text. It starts at today's date.
        /// </summary>
        private DateTime _HelperPaymentDate = DateTime.Now.Date;
        private string _PaymentDate = string.Empty;

        /// <summary>
        /// Numeric cart total. CalculateSummary writes this field directly and publishes the total
        /// only as the text in _Summary.
        /// </summary>
        private double _HelperSummary = 0D;
        private string _Summary = string.Empty;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesMarketplaceResultContext"/> class.
        /// </summary>
        /// <param name="principalGUID">The principal GUID.</param>
        /// <param name="userGUID">The user GUID.</param>
        public SeriesMarketplaceResultContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // Subscribing to its own event turns property assignments into actions in
            // OnCurrentPropertyChanged; for example, a new SelectedCategory loads that category's
            // products.
            this.PropertyChanged += new PropertyChangedEventHandler(OnCurrentPropertyChanged);
            // These are global events, so every live context receives each button command and
            // refresh message. The Handled flag lets the first context that acts stop the others.
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.RefreshMessage += new SeriesMessageWorker(OnRefresh);

            // Categories are fetched from the web proxy synchronously. The cart is copied only if
            // a shared invoice already exists.
            LoadCategorys();
            LoadCardEntries();
        }

        /// <summary>
        /// Destruktor
        /// </summary>
        ~SeriesMarketplaceResultContext()
        {
            // Removing a newly created delegate works because delegate removal matches by target
            // and method, not by delegate instance.
            PropertyChanged -= new PropertyChangedEventHandler(OnCurrentPropertyChanged);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.RefreshMessage -= new SeriesMessageWorker(OnRefresh);
        }

        #endregion

        #endregion

        #region Interfacedeklarationen und spezifische Methoden

        #region Command Processing

        /// <summary>
        /// Handles CommandLinkButton-Click
        /// </summary>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Another subscriber has already acted on this command, so this context skips it.
            if (e.Handled) return;

            // Every branch needs the application, the master page and the standard page layout. If
            // any of them is missing, no command is handled and Handled stays false.
            SeriesApplication sa = SeriesHelper.GetApplication();
            if (sa == null) return;
            SeriesMasterPageBase master = sa.GetMasterPage() as SeriesMasterPageBase;
            if (master == null) return;
            SeriesPageLayoutBase page = SeriesMarketplaceSingle.ME.GetStandardPageLayout();
            if (page == null) return;
            SeriesMarketplaceResultContext ctx = this;
            if (ctx == null) return;

            // Assigning Account rebuilds InvoiceAddress from the shared online account before any
            // command runs. The checks and the purchase below therefore see the account's address
            // fields. With no shared account, the address holds only the principal and user GUIDs.
            this.Account = SeriesMarketplaceSingle.ME.OnlineAccount;

            // Adds the selected product to the cart as a new line. If the user lacks the direct
            // permission whose value is 320, the command is swallowed without any message.
            if (e.Command == "AddProductToCard")
            {
                // Check Marketplace Permission
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == 320).FirstOrDefault() == null)
                {
                    // Marking the command handled stops other contexts from acting on the click,
                    // even though nothing was added.
                    e.Handled = true;
                    return;
                }

                // The server decides from the user and principal GUIDs whether this buyer may
                // shop, using a token built for the bill-loading action. A false answer blocks the
                // addition and shows a message box.
                Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                SeriesResponseToken token = SeriesOnlineHelper.BuildToken(SeriesRequestAction.RequestLoadBills);
                if (!(SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, token)))
                {
                    MessageBox.Show("You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.", "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    e.Handled = true;
                    return;
                }
                
                // The first line of a new cart creates the invoice with a fresh GUID. Later lines
                // share that GUID until a successful purchase resets Invoice to null.
                if (SeriesMarketplaceSingle.ME.Invoice == null)
                {
                    SeriesMarketplaceSingle.ME.Invoice = new MBSv6OnlineBill();
                    SeriesMarketplaceSingle.ME.Invoice.GUID = Guid.NewGuid();
                }

                // With no selected product, the command returns unhandled, although an invoice may
                // just have been created above.
                if (this.SelectedProduct == null) return;

                // The new line holds one unit at the product price, so Sum equals ArticlePrice
                // until the count is edited and CalculateSummary or the SelectedCardEntry setter
                // recomputes it. The original name and price are stored next to the editable
                // copies.
                MBSv6OnlineCardEntry sce = new MBSv6OnlineCardEntry();
                sce.GUID = Guid.NewGuid();
                sce.InvoiceGUID = SeriesMarketplaceSingle.ME.Invoice.GUID;
                sce.CardPosition = SeriesMarketplaceSingle.ME.CardEntries.Count + 1; // startet mit Position 1 für den ersten Datensatz
                sce.CardArticle = this.SelectedProduct.ProductTitle;
                sce.ArticlePrice = this.SelectedProduct.Price;
                sce.ArticleCount = 1;
                sce.Sum = this.SelectedProduct.Price;
                sce.ProductReferenceGUID = this.SelectedProduct.GUID;
                // Each added line costs one extra web call to look up the developer of the
                // product.
                sce.DeveloperGUID = SeriesOnlineHelper.WebProxy().GetDeveloperByProduct(this.SelectedProduct.GUID);
                sce.OriginalProductPrice = this.SelectedProduct.Price;
                sce.OriginalProductName = this.SelectedProduct.ProductTitle;

                // The shared cart is updated first. LoadCardEntries then mirrors it into
                // CardEntryItems, which works here because Invoice is now non-null.
                SeriesMarketplaceSingle.ME.SetCardEntry(sce);

                this.LoadCardEntries();

                SeriesMarketplaceHelper.DisplayCard();

                e.Handled = true;
            }
            else if (e.Command == "PurchaseProducts4MarketplaceNow")
            {
                #region Check Online Marketplace

                bool isInit = SeriesOnlineHelper.Check4Marketplace();
                if (!isInit)
                {
                    e.Handled = true;
                    return;
                }

                #endregion

                Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;

                if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
                {
                    // Lets the user pick an account when none is shared yet.
                    SeriesMarketplaceAccountPicker.SetAccount();
                }

                SeriesResponseToken token = SeriesOnlineHelper.BuildToken(SeriesRequestAction.RequestLoadBills);
                if (!(SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, token)))
                {
                    MessageBox.Show("You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.", "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    e.Handled = true;
                    return;
                }

                // A false result leaves either the prompt texts set by CheckPreCheckOutConditions
                // or, for an empty cart or incomplete address, no message at all.
                if (!(CheckPreCheckOutConditions()))
                {
                    e.Handled = true;
                    return;
                }

                string paymentMethod = string.Empty;
                if (IsInvoicePayment) paymentMethod = "Invoice";
                if (IsOnlineMoneyPayment)
                {
                    paymentMethod = "OnlinePayment";
                    // Current balance of the shared online account, as a decimal.
                    decimal credits = SeriesOnlineHelper.WebProxy().GetBankAmountByAccount(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);

                    // The required amount is the sum of all stored line sums plus the marketplace
                    // OfferPrice. Example: lines of 10.00 and 5.00 with an OfferPrice of 2.00 need
                    // 17.00, so a balance of 16.50 fails. The line sums are read as stored, so
                    // they reflect the last recalculation.
                    if (credits < (CardEntryItems.Select(field => field.Sum).Sum() + (decimal)SeriesOnlineHelper.WebProxy().GetMarketplacePrices().OfferPrice))
                    {
                        string failure = "Please update your online account.";
                        // The failure text takes the place of the payment method in the form, and
                        // the due date is reset to today with no date text.
                        PaymentMethod = failure;
                        HelperPaymentDate = DateTime.Now.Date;
                        PaymentDate = string.Empty;

                        // The failure is also posted as an application message through the global
                        // worker, with this context as the sender.
                        SeriesGlobalContext.ME.RunWorker(WorkerType.AppMessage, ctx, failure, null, System.Guid.Empty, null, 0, string.Empty);
                        e.Handled = true;
                        return;
                    }
                }

                if (page == null) return;

                // A separate token is built for the purchase action; the token above was built for
                // the bill check.
                SeriesResponseToken sendToken = SeriesOnlineHelper.BuildToken(SeriesRequestAction.PurchaseCard);
                // Sends the current address and all cart lines. As with ExpandUserAccount, an empty
                // answer is the server's acceptance; any other answer refuses the purchase, which
                // is shown in the order form, and the cart stays as it is.
                string response = SeriesOnlineHelper.WebProxy().PurchaseCard(SeriesMarketplaceSingle.ME.OnlineAccount.GUID, this.InvoiceAddress, this.CardEntryItems.ToArray(), sendToken);
                if (response != String.Empty)
                {
                    PaymentMethod = response;
                    e.Handled = true;
                    return;
                }

                // Mail versenden
                SELLARIOMail.SendMarketplaceMail("Purchase: Products on Card",
                                                            "you bought products on card",
                                                            "buyer@shop.example",
                                                            "127.0.0.1", 
                                                            "MarketplaceUser",
                                                            "<password>");

                // Empties the local list and the shared cart together, so a new context does not
                // reload bought entries; the next cart gets an invoice of its own.
                this.CardEntryItems.Clear();
                SeriesMarketplaceSingle.ME.CardEntries.Clear();
                SeriesMarketplaceSingle.ME.Invoice = null;
                // Returns the layout to the search result view, closes the order form in the
                // center, re-enables the page that PurchaseOrderOnline disabled, and then shows
                // the invoice notification in the center.
                SeriesMarketplaceHelper.DisplaySearchResult(string.Empty);
                SeriesHelper.ClearCenter();
                page.IsEnabled = true;
                SeriesMarketplaceInvoiceNotification.DisplayInCenter();

                e.Handled = true;
            }
            else if (e.Command == "PurchaseOrderOnline")
            {
                #region Check Online Marketplace

                bool isInit = SeriesOnlineHelper.Check4Marketplace();
                if (!isInit)
                {
                    e.Handled = true;
                    return;
                }

                #endregion

                if (page == null) return;

                // Runs first so the form shows current line sums and the current total.
                CalculateSummary();

                Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                SeriesResponseToken token = SeriesOnlineHelper.BuildToken(SeriesRequestAction.RequestLoadBills);
                if (!(SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, token)))
                {
                    string failureMessage = "You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.";
                    MessageBox.Show(failureMessage, "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    e.Handled = true;
                    return;
                }

                // The form receives this context, so it reads the cart, address and payment
                // properties from this instance.
                SeriesMarketplaceStoreOrderNow sc = new SeriesMarketplaceStoreOrderNow(this);

                master.Center = sc;

                // The page behind the form stays disabled until CancelPurchase or a successful
                // purchase enables it again.
                page.IsEnabled = false;

                e.Handled = true;
            }
            else if (e.Command == "CancelPurchase")
            {
                // Closes the order form and re-enables the page it covered.
                if (page == null) return;

                master.Center = null;

                page.IsEnabled = true;

                e.Handled = true;
            }
            else if (e.Command == "StoreAnnouncements")
            {
                // Each store view sets the normal layout, swaps the list control and shows the
                // page as master content. Only the announcements view loads its data here first.
                LoadAnnouncements();
                page.PageLayoutType = SeriesPageLayoutType.NormalView;
                page.List = new SeriesMarketplaceStoreAnnouncements();
                master.Content = page;

                e.Handled = true;
            }
            else if (e.Command == "StoreSpotlights")
            {
                page.PageLayoutType = SeriesPageLayoutType.NormalView;
                // The spotlight and new-release controls receive this context. The announcement
                // and category controls are created without it.
                page.List = new SeriesMarketplaceStoreSpotlights(this);
                master.Content = page;

                e.Handled = true;
            }
            else if (e.Command == "StoreNewProducts")
            {
                page.PageLayoutType = SeriesPageLayoutType.NormalView;
                page.List = new SeriesMarketplaceStoreNewReleases(this);
                master.Content = page;

                e.Handled = true;
            }
            else if (e.Command == "StoreCategory")
            {
                page.PageLayoutType = SeriesPageLayoutType.NormalView;
                page.List = new SeriesMarketplaceStoreCategoryResult();
                master.Content = page;
                e.Handled = true;
            }
            else if (e.Command == "markImageAsIncorrect")
            {
                #region Check Online Marketplace

                bool isInit = SeriesOnlineHelper.Check4Marketplace();
                if (!isInit)
                {
                    e.Handled = true;
                    return;
                }

                #endregion

                // Opens the marking dialog for the selected product in the center area, so
                // SelectedProduct must be set.
                SeriesMarketplaceStoreProductMarking cp = new SeriesMarketplaceStoreProductMarking();
                cp.ProductGUID = this.SelectedProduct.GUID;

                master.Center = cp;

                e.Handled = true;
            }
            else if (e.Command == "DisplayProductRating")
            {
                #region Check Online Marketplace

                bool isInit = SeriesOnlineHelper.Check4Marketplace();
                if (!isInit)
                {
                    e.Handled = true;
                    return;
                }

                #endregion

                // Opens the rating dialog for the selected product in the center area. OnRefresh
                // reloads RatingItems when a '#RefreshProductRating' message arrives.
                SeriesMarketplaceStoreProductRating cp = new SeriesMarketplaceStoreProductRating();
                cp.ProductGUID = this.SelectedProduct.GUID;

                master.Center = cp;

                e.Handled = true;
            }
            else if (e.Command == "RemoveCurrentPositionFromCard")
            {
                // Removes the selected line from both lists. In the shared cart the line is found
                // by matching GUID; if nothing matches, Remove(null) changes nothing. In the local
                // collection it is removed by reference. With no selection, the command stays
                // unhandled.
                if (this.SelectedCardEntry != null)
                {
                    List<MBSv6OnlineCardEntry> sm = SeriesMarketplaceSingle.ME.CardEntries;
                    sm.Remove(sm.Where(item => item.GUID == this.SelectedCardEntry.GUID).FirstOrDefault());
                    CardEntryItems.Remove(SelectedCardEntry);

                    e.Handled = true;
                }
            }
            else if (e.Command == "SaveChangesOnCard")
            {
                // Recomputes every line sum and the total after article counts have been edited.
                this.CalculateSummary();
                e.Handled = true;
            }
        }

        #region Marketplace Payment Checks

        /// <summary>
        /// Checks the pre check out conditions.
        /// </summary>
        /// <returns></returns>
        private bool CheckPreCheckOutConditions()
        {
            // Returns false for an empty cart or any blank address field, without setting a
            // message. Only a missing payment method writes prompt texts into PaymentMethod and
            // PaymentDate. Either payment flag being true is enough to pass.
            if (CardEntryItems.Count == 0
                || string.IsNullOrEmpty(this.InvoiceAddress.Contact)
                || string.IsNullOrEmpty(this.InvoiceAddress.Street)
                || string.IsNullOrEmpty(this.InvoiceAddress.No)
                || string.IsNullOrEmpty(this.InvoiceAddress.Code)
                || string.IsNullOrEmpty(this.InvoiceAddress.City)
                || string.IsNullOrEmpty(this.InvoiceAddress.EMail)
                || string.IsNullOrEmpty(this.InvoiceAddress.Phone))
            {
                return false;
            }

            if (!this.IsInvoicePayment && 
                !this.IsOnlineMoneyPayment)
            {
                PaymentMethod = "please select a payment method";
                HelperPaymentDate = DateTime.Now.Date;
                PaymentDate = "will be automatically calculated";

                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Handles refresh events
        /// </summary>
        private void OnCurrentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to this instance's own notifications, so each action here runs synchronously
            // inside the property setter that raised it. SelectedAnnouncement triggers no action.
            if (e.PropertyName == "SelectedAnnouncement")
            {
            }
            else if (e.PropertyName == "SelectedCategory")
            {
                if (this.SelectedCategory != null)
                {
                    LoadProductsByCategory(this.SelectedCategory.GUID);
                }
            }
            else if (e.PropertyName == "Matchcode")
            {
                // An empty match code starts no search, and the previous results stay in the
                // columns.
                if (!string.IsNullOrEmpty(Matchcode))
                {
                    LoadProducts();
                }
            }
            else if (e.PropertyName == "CardEntryItems")
            {
                // Replacing the cart collection or selecting a line recalculates the line sums and
                // the total.
                this.CalculateSummary();
            }
            else if (e.PropertyName == "SelectedCardEntry")
            {
                this.CalculateSummary();
            }
            
            else if (e.PropertyName == "SelectedProduct")
            {
                // Shows the details of the new product as master content. The SelectedProduct
                // setter notifies only for non-null values, so this branch never sees null.
                SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
                if (master == null) return;

                SeriesMarketplaceResultContext ctx = this;
                if (ctx == null) return;

                master.Content = SeriesMarketplaceHelper.DisplayProductDetails(this.SelectedProduct);
            }
        }

        private void OnRefresh(object sender, SeriesMessageWorkerArgs e)
        {
            // Another context has already taken this message.
            if (e.Handled) return;

            if (e.Command == "#RefreshProductRating")
            {
                // Reloads the ratings of the current product, for example after a rating was
                // submitted.
                this.LoadRatings();
                e.Handled = true;
            }
        }

        #endregion

        #region Announcements

        /// <summary>
        /// Gets or sets the announcements.
        /// </summary>
        /// <value>The announcements.</value>
        public ObservableCollection<MBSv6OnlineAnnouncement> Announcements
        {
            get { return _Announcements; }
            // Replacing the collection raises a notification. LoadAnnouncements instead refills
            // the current instance in place.
            set
            {
                _Announcements = value;
                NotifyPropertyChanged("Announcements");
            }
        }

        /// <summary>
        /// Gets or sets the selected announcement.
        /// </summary>
        /// <value>The selected announcement.</value>
        public MBSv6OnlineAnnouncement SelectedAnnouncement
        {
            get { return _SelectedAnnouncement; }
            set
            {
                _SelectedAnnouncement = value;
                NotifyPropertyChanged("SelectedAnnouncement");
            }
        }

        /// <summary>
        /// Loads the announcements.
        /// </summary>
        private void LoadAnnouncements()
        {
            // Clears the list and refills it with every announcement the server returns. Only the
            // StoreAnnouncements command calls this.
            _Announcements.Clear();

            foreach (MBSv6OnlineAnnouncement item  in SeriesOnlineHelper.WebProxy().GetAllAvailableAnnouncements())
            {
                _Announcements.Add(item);
            }
        }

        #endregion

        #region Category

        /// <summary>
        /// Gets or sets the category items.
        /// </summary>
        /// <value>The category items.</value>
        public ObservableCollection<MBSv6OnlineCategory> CategoryItems
        {
            get { return _CategoryItems; }
            set
            {
                _CategoryItems = value;
                NotifyPropertyChanged("CategoryItems");
            }
        }

        /// <summary>
        /// Gets or sets the selected category.
        /// </summary>
        /// <value>The selected category.</value>
        public MBSv6OnlineCategory SelectedCategory
        {
            get { return _SelectedCategory; }
            set
            {
                // The notification below starts LoadProductsByCategory synchronously, so the two
                // debug lines bracket the category load.
                _SelectedCategory = value;
                if (value != null)
                {
                    Debug.WriteLine("Category: " + value.Title + " GUID " + value.GUID + " VORHER ");
                }

                NotifyPropertyChanged("SelectedCategory");
                if (value != null)
                {
                    Debug.WriteLine("Category: " + value.Title + " GUID " + value.GUID + " NACHHER ");
                }
            }
        }

        /// <summary>
        /// Loads the categorys.
        /// </summary>
        public void LoadCategorys()
        {
            // Clears and refills the category list in place. The constructor calls this once.
            _CategoryItems.Clear();

            foreach (MBSv6OnlineCategory item in SeriesOnlineHelper.WebProxy().GetAllCategories())
            {
                CategoryItems.Add(item);
            }
        }

        #endregion

        #region Products

        /// <summary>
        /// Gets or sets the category items.
        /// </summary>
        /// <value>The category items.</value>
        public ObservableCollection<MBSv6OnlineProduct> ProductItems1
        {
            get { return _ProductItems1; }
            set
            {
                _ProductItems1 = value;
                NotifyPropertyChanged("ProductItems1");
            }
        }

        /// <summary>
        /// Gets or sets the category items.
        /// </summary>
        /// <value>The category items.</value>
        public ObservableCollection<MBSv6OnlineProduct> ProductItems2
        {
            get { return _ProductItems2; }
            set
            {
                _ProductItems2 = value;
                NotifyPropertyChanged("ProductItems2");
            }
        }

        /// <summary>
        /// Gets or sets the category items.
        /// </summary>
        /// <value>The category items.</value>
        public ObservableCollection<MBSv6OnlineProduct> ProductItems3
        {
            get { return _ProductItems3; }
            set
            {
                _ProductItems3 = value;
                NotifyPropertyChanged("ProductItems3");
            }
        }

        /// <summary>
        /// Gets or sets the selected product.
        /// </summary>
        /// <value>The selected product.</value>
        public MBSv6OnlineProduct SelectedProduct
        {
            get { return _SelectedProduct; }
            set
            {
                // The field is stored first because the three loaders below read SelectedProduct.
                _SelectedProduct = value;

                // Assigning null clears the field but raises no notification. Ratings,
                // screenshots, solution and net price keep their old values.
                if (value != null)
                {
                    this.LoadSolution();
                    this.LoadRatings();
                    this.LoadScreenShots();

                    // Removes VAT from the gross price as gross / (100 + rate) × 100. With a rate
                    // of 19, a price of 119 gives 100 and a price of 23.80 gives 20.
                    double priceExclMw = (double)((double)value.Price / (100 + mwst) * 100);

                    // Formatted with the current culture's number format. PriceExklMwSt raises no
                    // notification of its own.
                    PriceExklMwSt = string.Format("{0:n}", priceExclMw);

                    // Triggers OnCurrentPropertyChanged, which puts the product details into the
                    // master content.
                    NotifyPropertyChanged("SelectedProduct");

                    // Records the search result view as the target for backward navigation.
                    SeriesInstance.SE.BackwardNavigation = "MarketplaceSearchResult";
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected product1.
        /// </summary>
        /// <value>The selected product1.</value>
        public MBSv6OnlineProduct SelectedProduct1
        {
            get { return _SelectedProduct1; }
            set
            {
                _SelectedProduct1 = value;

                // The column selection is recorded, then forwarded so the product details open.
                // Null is stored without a notification.
                if (value != null)
                {
                    NotifyPropertyChanged("SelectedProduct1");
                    SelectedProduct = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected product2.
        /// </summary>
        /// <value>The selected product2.</value>
        public MBSv6OnlineProduct SelectedProduct2
        {
            get { return _SelectedProduct2; }
            set
            {
                _SelectedProduct2 = value;

                // Same forwarding as SelectedProduct1, for the second column.
                if (value != null)
                {
                    NotifyPropertyChanged("SelectedProduct2");
                    if (value != null)
                    {
                        SelectedProduct = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected product3.
        /// </summary>
        /// <value>The selected product3.</value>
        public MBSv6OnlineProduct SelectedProduct3
        {
            get { return _SelectedProduct3; }
            set
            {
                _SelectedProduct3 = value;

                // Same forwarding as SelectedProduct1, for the third column.
                if (value != null)
                {
                    NotifyPropertyChanged("SelectedProduct3");
                    if (value != null)
                    {
                        SelectedProduct = value;
                    }
                }
            }
        }

        /// <summary>
        /// Raises a notification on every assignment, including the reset to zero before a search.
        /// </summary>
        public int ResultCount
        {
            get { return _ResultCount; }
            set { _ResultCount = value; NotifyPropertyChanged("ResultCount"); }
        }

        /// <summary>
        /// Loads the products.
        /// </summary>
        public void LoadProducts()
        {
            // Starts an asynchronous search for Matchcode, passing 100 as the second argument. The
            // columns are emptied now and refilled by OnIndividualSearchCompleted. Each call
            // creates its own search object and subscription.
            ResultCount = 0;

            _ProductItems1.Clear();
            _ProductItems2.Clear();
            _ProductItems3.Clear();

            SeriesMarketplaceWebSearchResult webSearchResult = new SeriesMarketplaceWebSearchResult();
            webSearchResult.OnWebSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnIndividualSearchCompleted);
            webSearchResult.WebSearchAsync(Matchcode, 100);
        }

        /// <summary>
        /// On individual search completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.AsyncCompletedEventArgs"/> instance containing the event data.</param>
        private void OnIndividualSearchCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Senders other than the search object are ignored.
            SeriesMarketplaceWebSearchResult result = sender as SeriesMarketplaceWebSearchResult;

            if (result != null)
            {
                List<MBSv6OnlineProduct> searchResult = result.WebSearchItems;

                ResultCount = searchResult.Count;

                // Deals the hits into the three columns by index modulo 3. Example with 7 hits:
                // column 1 gets indices 0, 3 and 6, column 2 gets 1 and 4, column 3 gets 2 and 5.
                // The extra pass at index 7 adds nothing because of the index < ResultCount guard.
                for (int product = 0; product <= ResultCount; product++)
                {
                    if (product % 3 == 0)
                    {
                        if (product < ResultCount)
                        {
                            _ProductItems1.Add(searchResult[product]);
                        }
                    }

                    if (product % 3 == 1)
                    {
                        if (product < ResultCount)
                        {
                            _ProductItems2.Add(searchResult[product]);
                        }
                    }

                    if (product % 3 == 2)
                    {
                        if (product < ResultCount)
                        {
                            _ProductItems3.Add(searchResult[product]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the products by category.
        /// </summary>
        public void LoadProductsByCategory(Guid CategoryGUID)
        {
            // Synchronous counterpart of LoadProducts for one category. It is started when
            // SelectedCategory changes.
            ResultCount = 0;

            _ProductItems1.Clear();
            _ProductItems2.Clear();
            _ProductItems3.Clear();

            List<MBSv6OnlineProduct> searchResult = SeriesOnlineHelper.WebProxy().SearchProductsByCategory(CategoryGUID).ToList();

            ResultCount = searchResult.Count;

            // Same modulo-3 split as in OnIndividualSearchCompleted. For 4 hits, column 1 gets
            // indices 0 and 3, column 2 gets 1, column 3 gets 2.
            for (int product = 0; product <= ResultCount; product++)
            {
                if (product % 3 == 0)
                {
                    if (product < ResultCount)
                    {
                        _ProductItems1.Add(searchResult[product]);
                    }
                }

                if (product % 3 == 1)
                {
                    if (product < ResultCount)
                    {
                        _ProductItems2.Add(searchResult[product]);
                    }
                }

                if (product % 3 == 2)
                {
                    if (product < ResultCount)
                    {
                        _ProductItems3.Add(searchResult[product]);
                    }
                }
            }

            // Once the columns are filled, it switches to the search result view.
            SeriesMarketplaceHelper.DisplaySearchResult(string.Empty);
        }

        /// <summary>
        /// Loads all products.
        /// </summary>
        public void LoadStandardProducts()
        {
            // Default listing: the same asynchronous search, using the fixed term 'Series',
            // completed by OnStandardSearchCompleted.
            ResultCount = 0;

            _ProductItems1.Clear();
            _ProductItems2.Clear();
            _ProductItems3.Clear();

            SeriesMarketplaceWebSearchResult webSearchResult = new SeriesMarketplaceWebSearchResult();
            webSearchResult.OnWebSearchCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnStandardSearchCompleted);
            webSearchResult.WebSearchAsync("Series", 100);
        }

        /// <summary>
        /// On individual search completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.AsyncCompletedEventArgs"/> instance containing the event data.</param>
        private void OnStandardSearchCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            SeriesMarketplaceWebSearchResult result = sender as SeriesMarketplaceWebSearchResult;

            if (result != null)
            {
                List<MBSv6OnlineProduct> searchResult = result.WebSearchItems;

                ResultCount = searchResult.Count;

                // Same split into three columns as the other searches, for the default listing.
                for (int product = 0; product <= ResultCount; product++)
                {
                    if (product % 3 == 0)
                    {
                        if (product < ResultCount)
                        {
                            _ProductItems1.Add(searchResult[product]);
                        }
                    }

                    if (product % 3 == 1)
                    {
                        if (product < ResultCount)
                        {
                            _ProductItems2.Add(searchResult[product]);
                        }
                    }

                    if (product % 3 == 2)
                    {
                        if (product < ResultCount)
                        {
                            _ProductItems3.Add(searchResult[product]);
                        }
                    }
                }
            }
        }
         
        #endregion

        #region Rating

        /// <summary>
        /// Gets or sets the category items.
        /// </summary>
        /// <value>The category items.</value>
        public ObservableCollection<MBSv6OnlineProductRating> RatingItems
        {
            get { return _RatingItems; }
            set
            {
                _RatingItems = value;
                NotifyPropertyChanged("RatingItems");
            }
        }

        /// <summary>
        /// Gets or sets the selected product.
        /// </summary>
        /// <value>The selected product.</value>
        public MBSv6OnlineProductRating SelectedRating
        {
            get { return _SelectedRating; }
            set
            {
                _SelectedRating = value;
                NotifyPropertyChanged("SelectedRating");
            }
        }

        /// <summary>
        /// Loads the ratings.
        /// </summary>
        public void LoadRatings()
        {
            // Always empties the list first, so it stays empty when no product is selected.
            _RatingItems.Clear();

            if (SelectedProduct != null)
            {
                foreach (MBSv6OnlineProductRating item in SeriesOnlineHelper.WebProxy().GetAllProductRatings(SelectedProduct.GUID))
                {
                    RatingItems.Add(item);
                }
            }
        }

        #endregion

        #region Product Screenshots

        /// <summary>
        /// Gets or sets the category items.
        /// </summary>
        /// <value>The category items.</value>
        public ObservableCollection<MBSv6OnlineProductImage> ScreenshotItems
        {
            get { return _ScreenshotItems; }
            set
            {
                _ScreenshotItems = value;
                NotifyPropertyChanged("ScreenshotItems");
            }
        }

        /// <summary>
        /// Gets or sets the selected product.
        /// </summary>
        /// <value>The selected product.</value>
        public MBSv6OnlineProductImage SelectedScreenShot
        {
            get { return _SelectedScreenShot; }
            set
            {
                _SelectedScreenShot = value;
                NotifyPropertyChanged("SelectedScreenShot");
            }
        }

        /// <summary>
        /// Loads the screen shots.
        /// </summary>
        public void LoadScreenShots()
        {
            // Always empties the list first, then fetches the images of the selected product, if
            // there is one.
            _ScreenshotItems.Clear();

            if (SelectedProduct != null)
            {
                foreach (MBSv6OnlineProductImage item in SeriesOnlineHelper.WebProxy().GetProductImages(SelectedProduct.GUID))
                {
                    ScreenshotItems.Add(item);
                }
            }
        }

        #endregion

        #region Stricky Solution

        /// <summary>
        /// Gets or sets the selected solution.
        /// </summary>
        /// <value>The selected solution.</value>
        public MBSv6OnlineSolution SelectedSolution
        {
            get { return _SelectedSolution; }
            set
            {
                // Raises no PropertyChanged. Only LoadSolution sets it.
                _SelectedSolution = value;
            }
        }

        /// <summary>
        /// Loads the solution.
        /// </summary>
        private void LoadSolution()
        {
            // Any exception from the lookup is discarded, and SelectedSolution keeps its previous
            // value.
            try
            {
                if (this.SelectedProduct != null)
                {
                    SelectedSolution = SeriesOnlineHelper.WebProxy().GetSolution(this.SelectedProduct.SolutionReferenceGUID);
                }
            }
            catch { }
        }

        #endregion

        #region Additional Value Shops

        /// <summary>
        /// Gets or sets the invoice address.
        /// </summary>
        /// <value>The invoice address.</value>
        public MBSv6OnlineInvoiceAddress InvoiceAddress
        {
            get { return _InvoiceAddress; }
            set
            {
                // The Account setter replaces this. The setter raises no PropertyChanged.
                _InvoiceAddress = value;
            }
        }

        #endregion

        #region Account Details and Processing

        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>The account.</value>
        public MBSv6OnlineAccount Account
        {
            get { return _Account; }
            set
            {
                _Account = value;

                // TEST of filling InvoiceAddress with Account details
                this.InvoiceAddress = new MBSv6OnlineInvoiceAddress();
                // Creates a new address object every time, stamped with the current principal and
                // user GUIDs. The account fields are copied only for a non-null value; otherwise
                // Contact and the other fields stay unset, and CheckPreCheckOutConditions then
                // fails.
                this.InvoiceAddress.EmptyPrincipalGUID = Quarevel.SELLARIO.v6.Security.Services.GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                this.InvoiceAddress.EmptyUserGUID = Quarevel.SELLARIO.v6.Security.Services.GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                if (value != null)
                {
                    // Prefers the shared online account's GUID over the GUID of the assigned
                    // account.
                    this.InvoiceAddress.EmptyAccountGUID = SeriesMarketplaceSingle.ME.OnlineAccount != null ? SeriesMarketplaceSingle.ME.OnlineAccount.GUID : value.GUID;
                    this.InvoiceAddress.Contact = value.Name;
                    this.InvoiceAddress.Street = value.Street;
                    this.InvoiceAddress.No = value.No;
                    this.InvoiceAddress.Code = value.Code;
                    this.InvoiceAddress.City = value.City;
                    this.InvoiceAddress.EMail = value.EMail;
                    this.InvoiceAddress.Phone = value.Phone;
                }

                NotifyPropertyChanged("Account");
            }
        }

        #endregion

        #region Card Details and Processing

        /// <summary>
        /// Gets or sets the category items.
        /// </summary>
        /// <value>The category items.</value>
        public ObservableCollection<MBSv6OnlineCardEntry> CardEntryItems
        {
            get { return _CardEntryItems; }
            set
            {
                // Replacing the collection makes OnCurrentPropertyChanged recalculate the summary
                // for the new lines.
                _CardEntryItems = value;
                NotifyPropertyChanged("CardEntryItems");
            }
        }

        /// <summary>
        /// Gets or sets the selected product.
        /// </summary>
        /// <value>The selected product.</value>
        public MBSv6OnlineCardEntry SelectedCardEntry
        {
            get { return _SelectedCardEntry; }
            set
            {
                _SelectedCardEntry = value;

                if (value != null)
                {
                    // Recomputes the selected line's sum as count × price, for example 3 × 4.50 =
                    // 13.50. The notification then makes CalculateSummary refresh the total.
                    value.Sum = (decimal)(value.ArticleCount) * value.ArticlePrice;
                    _SelectedCardEntry = value;

                    _SelectedCardEntry.Sum = (decimal)(value.ArticleCount) * value.ArticlePrice;
                }

                NotifyPropertyChanged("SelectedCardEntry");
            }
        }

        /// <summary>
        /// Loads the card entries.
        /// </summary>
        private void LoadCardEntries()
        {
            // Copies lines only while a shared invoice exists. Without one, the local list is left
            // as it is, which is empty for a new instance.
            if (SeriesMarketplaceSingle.ME.Invoice != null)
            {
                _CardEntryItems.Clear();
                foreach (MBSv6OnlineCardEntry item in SeriesMarketplaceSingle.ME.CardEntries)
                {
                    _CardEntryItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is invoice payment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is invoice payment; otherwise, <c>false</c>.
        /// </value>
        public bool IsInvoicePayment
        {
            get { return _IsInvoicePayment; }
            set
            {
                _IsInvoicePayment = value;

                // Choosing invoice sets the due date to tomorrow, shown as a long date in the
                // current culture. Clearing the flag leaves the texts unchanged.
                if (value)
                {
                    PaymentMethod = "Invoice / Rechnung";
                    HelperPaymentDate = DateTime.Now.Date.AddDays(1);
                    PaymentDate = this.HelperPaymentDate.ToLongDateString();
                }

                NotifyPropertyChanged("IsInvoicePayment");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is online money payment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is online money payment; otherwise, <c>false</c>.
        /// </value>
        public bool IsOnlineMoneyPayment
        {
            get { return _IsOnlineMoneyPayment; }
            set
            {
                _IsOnlineMoneyPayment = value;

                // Online payment is due today. Clearing the flag leaves the texts unchanged.
                if (value)
                {
                    PaymentMethod = "Online Credit / Invoice";
                    HelperPaymentDate = DateTime.Now.Date;
                    PaymentDate = this.HelperPaymentDate.ToLongDateString();
                }

                NotifyPropertyChanged("IsOnlineMoneyPayment");
            }
        }

        /// <summary>
        /// Gets or sets the payment method.
        /// </summary>
        /// <value>The payment method.</value>
        public string PaymentMethod
        {
            get { return _PaymentMethod; }
            set
            {
                // Besides the chosen method, this text also shows prompts, funding failures and
                // the server's refusal message.
                _PaymentMethod = value;
                NotifyPropertyChanged("PaymentMethod");
            }
        }

        /// <summary>
        /// Gets or sets the helper payment date.
        /// </summary>
        /// <value>The helper payment date.</value>
        public DateTime HelperPaymentDate
        {
            get { return _HelperPaymentDate; }
            set
            {
                _HelperPaymentDate = value;
                NotifyPropertyChanged("HelperPaymentDate");
            }
        }

        /// <summary>
        /// Gets or sets the payment date.
        /// </summary>
        /// <value>The payment date.</value>
        public string PaymentDate
        {
            get { return _PaymentDate; }
            set
            {
                _PaymentDate = value;
                NotifyPropertyChanged("PaymentDate");
            }
        }

        /// <summary>
        /// Gets or sets the helper summary.
        /// </summary>
        /// <value>The helper summary.</value>
        public double HelperSummary
        {
            get { return _HelperSummary; }
            set
            {
                // This setter notifies, but CalculateSummary bypasses it by writing the field
                // directly.
                _HelperSummary = value;
                NotifyPropertyChanged("HelperSummary");
            }
        }

        /// <summary>
        /// Gets or sets the summary.
        /// </summary>
        /// <value>The summary.</value>
        public string Summary
        {
            get { return _Summary; }
            set
            {
                _Summary = value;
                NotifyPropertyChanged("Summary");
            }
        }

        /// <summary>
        /// Calculates the summary.
        /// </summary>
        private void CalculateSummary()
        {
            // Rebuilds each line sum and the total from count × price in decimal, adding each line
            // to a double total. Example: lines of 2 × 9.99 and 1 × 5.00 give 19.98 and 5.00, a
            // total of 24.98, shown as '24.98 EUR' with the current culture's decimal separator.
            // An empty cart gives '0 EUR'.
            this._HelperSummary = 0.0;

            for (int i = 0; i < CardEntryItems.Count; i++)
            {
                _HelperSummary += (double)((decimal)CardEntryItems[i].ArticleCount * CardEntryItems[i].ArticlePrice);
                CardEntryItems[i].Sum = (decimal)CardEntryItems[i].ArticleCount * CardEntryItems[i].ArticlePrice;
            }

            this.Summary = _HelperSummary.ToString() + " EUR";
        }

        /// <summary>
        /// Gets or sets the matchcode.
        /// </summary>
        /// <value>The matchcode.</value>
        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                // Notifies only on a real change, so entering the same text again starts no new
                // search. A change to a non-empty value starts LoadProducts.
                string oldvalue = _Matchcode;
                _Matchcode = value;

                if (oldvalue != value)
                {
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the price exkl mw St.
        /// </summary>
        /// <value>The price exkl mw St.</value>
        public string PriceExklMwSt
        {
            get { return _PriceExklMwSt; }
            set
            {
                // Net price text set by SelectedProduct. It raises no PropertyChanged.
                _PriceExklMwSt = value;
            }
        }

        #endregion

        #region IDisposable emulieren
        /// <summary>
        /// Calls the base first, then detaches the same handlers as the finalizer. After that,
        /// OnClick and OnRefresh no longer receive global commands, and the global events no longer
        /// reference this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            PropertyChanged -= new PropertyChangedEventHandler(OnCurrentPropertyChanged);
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.RefreshMessage -= new SeriesMessageWorker(OnRefresh);
        }
        #endregion

        #endregion
    }
}
