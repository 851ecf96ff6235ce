/*
 * Drives a marketplace screen that extends an online user account's licence. A view-model context
 * holds the chosen duration, user count, payment method, agreements and invoice address, and a
 * control creates that context when its template is applied and binds it as DataContext. Each
 * change of duration or user count asks the web proxy for a new price, and a duration change also
 * reloads the account's current and new validity. The context and the invoice notification control
 * both listen to the shared global button event, act only on their own command strings and must be
 * disposed to stop listening. A purchase runs a chain of local and server checks before the
 * expansion request is sent.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.v6.Security.Services;
using MBSDTO = Quarevel.SELLARIO.General.Infrastructure.MBSDTO;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
    /// <summary>
    /// Bound view model for the licence expansion screen; its constructor already calls the web
    /// proxy, through the selection setters and ValidateUserExpiration.
    /// </summary>
    public class SeriesMarketplaceExpandUserLicenceContext : SeriesBaseContext {
        #region Fields

        /// <summary>
        /// Account whose licence is extended; server lookups in ValidateUserExpiration and the
        /// final expansion request both target it.
        /// </summary>
        private Guid _ToExpandUserGUID;
        private bool _PlatformAgreement;
        private bool _DevelopmentAgreement;
        private bool _PrivacyPolicy;
        /// <summary>
        /// Total price returned by the web proxy for the selected user count and duration; the
        /// online budget check compares it with the account balance.
        /// </summary>
        private Double _Summary;
        private DateTime _PaymentDate;
        private Double _CostUserMonth;
        private Double _CostUserYear;
        private string _CurrentUserValidity;
        private string _NewUserValidity;
        private string _CurrentUserName;
        private MBSv6OnlineInvoiceAddress _InvoiceAddress;
        private ObservableCollection<string> _LicenceCardItems;
        /// <summary>
        /// Duration options whose ID is a number of months; that ID goes to the price calculation,
        /// the validity calculation and the expansion request.
        /// </summary>
        private ObservableCollection<MBSDTO> _ContractDuration;
        private MBSDTO _SelectedContractDuration;
        /// <summary>
        /// User count options whose ID is a number of users, used as a divisor for the per-user
        /// costs.
        /// </summary>
        private ObservableCollection<MBSDTO> _UserCount;
        private MBSDTO _SelectedUserCount;
        /// <summary>
        /// Payment options are matched later by Title, not ID, so renaming "Invoice" or "Online
        /// Budget" changes which checks OnClick runs.
        /// </summary>
        private ObservableCollection<MBSDTO> _PaymentMethod;
        private MBSDTO _SelectedPaymentMethod;

        #endregion Fields

        #region Properties

        public Guid ToExpandUserGUID {
            get { return this._ToExpandUserGUID; }
            set { this._ToExpandUserGUID = value; }
        }

        public bool PlatformAgreement {
            get { return this._PlatformAgreement; }
            set { this._PlatformAgreement = value;
                  NotifyPropertyChanged("PlatformAgreement");
                }
        }
        public bool DevelopmentAgreement {
            get { return this._DevelopmentAgreement; }
            set { this._DevelopmentAgreement = value;
                  NotifyPropertyChanged("DevelopmentAgreement");
                }
        }

        public bool PrivacyPolicy {
            get { return this._PrivacyPolicy; }
            set { this._PrivacyPolicy = value;
                  NotifyPropertyChanged("PrivacyPolicy");
                }
        }

        public Double Summary {
            get { return this._Summary; }
            set { this._Summary = value;
                  NotifyPropertyChanged("Summary");
                }
        }
        public DateTime PaymentDate {
            get { return this._PaymentDate; }
            set { this._PaymentDate = value;
                  NotifyPropertyChanged("PaymentDate");
                }
        }

        public Double CostUserMonth
        {
            get { return this._CostUserMonth; }
            set
            {
                this._CostUserMonth = value;
                NotifyPropertyChanged("CostUserMonth");
            }
        }

        public Double CostUserYear
        {
            get { return this._CostUserYear; }
            set
            {
                this._CostUserYear = value;
                NotifyPropertyChanged("CostUserYear");
            }
        }

        public string CurrentUserValidity {
            get { return this._CurrentUserValidity; }
            set { this._CurrentUserValidity = value; }
        }

        public string NewUserValidity {
            get { return this._NewUserValidity; }
            set { this._NewUserValidity = value; }
        }

        public string CurrentUserName {
            get { return this._CurrentUserName; }
            set { this._CurrentUserName = value; }
        }
        
        #endregion Properties

        // Constructors
        public SeriesMarketplaceExpandUserLicenceContext(Guid principalGUID, Guid userGUID, Guid toExpandUserGUID) : 
                                                 base(principalGUID, userGUID) {
            
            this._PlatformAgreement = false;
            this._DevelopmentAgreement = false;
            this._PrivacyPolicy = false;

            this._Summary = 0;
            // Default payment date is one week after today; taking Date first drops the time part.
            this._PaymentDate = DateTime.Now.Date.AddDays(7);

            this._CostUserMonth = 0; this._CostUserYear = 0;

            this._CurrentUserValidity = String.Empty; this._NewUserValidity = String.Empty; this._CurrentUserName = String.Empty;

            this._InvoiceAddress = new MBSv6OnlineInvoiceAddress();

            this._LicenceCardItems = new ObservableCollection<string>();
            this._ContractDuration = new ObservableCollection<MBSDTO>();
            this._UserCount = new ObservableCollection<MBSDTO>();
            this._PaymentMethod = new ObservableCollection<MBSDTO>();
            // Assigned before any selection is made, because the duration setter calls
            // ValidateUserExpiration, which looks up this account.
            ToExpandUserGUID = toExpandUserGUID;

            // Subscribes to the application-wide button event; removing a newly created delegate
            // later works because delegates with the same target and method compare equal.
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(this.OnClick);

            this.ContractDurationItems.Clear();
            this.ContractDurationItems.Add(new MBSDTO() { Title = "1 month", ID = 1 });
            this.ContractDurationItems.Add(new MBSDTO() { Title = "3 month", ID = 3 });
            this.ContractDurationItems.Add(new MBSDTO() { Title = "6 month", ID = 6 });
            this.ContractDurationItems.Add(new MBSDTO() { Title = "1 year", ID = 12 });
            this.ContractDurationItems.Add(new MBSDTO() { Title = "2 years", ID = 24 });
            this.ContractDurationItems.Add(new MBSDTO() { Title = "3 years", ID = 36 });
            this.ContractDurationItems.Add(new MBSDTO() { Title = "5 years", ID = 60 });
            // Selecting "3 month" runs the setter: CalculateItemAmount returns early since no user
            // count is selected yet, while ValidateUserExpiration already loads the account data.
            this.SelectedContractDuration = this.ContractDurationItems[1];

            this.UserCountItems.Clear();
            this.UserCountItems.Add(new MBSDTO() { Title = "1 User", ID = 1 });
            // This is the first selection with both values set, so the initial price is calculated
            // here for 1 user and 3 months.
            this.SelectedUserCount = this.UserCountItems[0];

            this.PaymentMethodItems.Clear();
            this.PaymentMethodItems.Add(new MBSDTO() { Title = "Invoice", ID = 1 });
            this.PaymentMethodItems.Add(new MBSDTO() { Title = "Online Budget", ID = 2 });
            this.SelectedPaymentMethod = this.PaymentMethodItems[1];

            // Prefills the invoice address from the signed-in online account;
            // ConsiderPreCheckOutConditions later requires every one of these fields to be
            // non-empty.
            this.InvoiceAddress.Company = SeriesMarketplaceSingle.ME.OnlineAccount.PrincipalName;
            this.InvoiceAddress.Contact = SeriesMarketplaceSingle.ME.OnlineAccount.Name;
            this.InvoiceAddress.Street = SeriesMarketplaceSingle.ME.OnlineAccount.Street;
            this.InvoiceAddress.No = SeriesMarketplaceSingle.ME.OnlineAccount.No;
            this.InvoiceAddress.Code = SeriesMarketplaceSingle.ME.OnlineAccount.Code;
            this.InvoiceAddress.City = SeriesMarketplaceSingle.ME.OnlineAccount.City;
            this.InvoiceAddress.EMail = SeriesMarketplaceSingle.ME.OnlineAccount.EMail;
            this.InvoiceAddress.Phone = SeriesMarketplaceSingle.ME.OnlineAccount.Phone;

            // Repeats the validity lookup already done by the SelectedContractDuration setter, so
            // the web proxy is asked twice for the same values.
            ValidateUserExpiration();
        }

        /// <summary>
        /// Finalizer detaches the button handler the same way Dispose does.
        /// </summary>
        ~SeriesMarketplaceExpandUserLicenceContext()
        {
          SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(this.OnClick);
        }

        // New Properties
        public MBSv6OnlineInvoiceAddress InvoiceAddress {
            get { return this._InvoiceAddress; }
            set { this._InvoiceAddress = value;
                  NotifyPropertyChanged("InvoiceAddress");
                }
        }

        public ObservableCollection<string> LicenceCardItems
        {
            get { return this._LicenceCardItems; }
            set
            {
                this._LicenceCardItems = value;
                NotifyPropertyChanged("LicenceCardItems");
            }
        }

        public ObservableCollection<MBSDTO> ContractDurationItems
        {
            get { return this._ContractDuration; }
            set
            {
                this._ContractDuration = value;
            }
        }

        /// <summary>
        /// The price is recalculated and validity reloaded before the notification; both helpers
        /// call the web proxy, so each duration change costs several server round trips.
        /// </summary>
        public MBSDTO SelectedContractDuration
        {
            get { return this._SelectedContractDuration; }
            set
            {
                this._SelectedContractDuration = value;
                CalculateItemAmount();
                ValidateUserExpiration();
                NotifyPropertyChanged("SelectedContractDuration");
            }
        }

        public ObservableCollection<MBSDTO> UserCountItems
        {
            get { return this._UserCount; }
            set
            {
                this._UserCount = value;
            }
        }

        /// <summary>
        /// User count only changes the price; validity depends on the duration alone.
        /// </summary>
        public MBSDTO SelectedUserCount
        {
            get { return this._SelectedUserCount; }
            set
            {
                this._SelectedUserCount = value;
                CalculateItemAmount();
                NotifyPropertyChanged("SelectedUserCount");
            }
        }

        public ObservableCollection<MBSDTO> PaymentMethodItems
        {
            get { return this._PaymentMethod; }
            set
            {
                this._PaymentMethod = value;
            }
        }

        /// <summary>
        /// Only notifies; OnClick reads the Title at purchase time.
        /// </summary>
        public MBSDTO SelectedPaymentMethod
        {
            get { return this._SelectedPaymentMethod; }
            set
            {
                this._SelectedPaymentMethod = value;
                NotifyPropertyChanged("SelectedPaymentMethod");
            }
        }

        //Event processing
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
          // Skips events another subscriber has already consumed, so one click is processed at
          // most once.
          if (e.Handled == true) return;

          if (e.Command == "#PurchaseExpandUserLicenceNow")
          {
            // If the marketplace check fails, the command is consumed and nothing else happens.
            if (SeriesOnlineHelper.Check4Marketplace() == false)
            {
              e.Handled = true;
              return;
            }

            // The current user needs a BuyUser direct permission; without it the screen is cleared
            // and the command consumed.
            var p = (from item in GlobalSecurityConfiguration.Instance.DirectUserPermissions
                         where item.Permission == DirectUserPermission.BuyUser
                         select item).FirstOrDefault();
            if (p is null)
            {
              e.Handled = true;
              SeriesHelper.ClearCenter();
              SeriesHelper.ClearAction();
              return;
            }

            // A missing address field, payment method or agreement returns here without a message
            // and without marking the event handled.
            if (ConsiderPreCheckOutConditions() == false) return;

            var guid_user = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            var guid_principal = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;

            // Online Budget Validation: the budget of the online account
            if (this.SelectedPaymentMethod.Title == "Online Budget") {
              // The balance is compared as decimal against Summary cast from double; for example a
              // balance of 80 against a price of 90 shows the message and stops.
              var bankamount = SeriesOnlineHelper.WebProxy().GetBankAmountByAccount(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
              if (bankamount < (decimal)this.Summary)
              {
                MessageBox.Show("You do not have enough online budget to buy / expand this User Licence using Online Budget.", "Marketplace Online Budget",
                MessageBoxButton.OK, MessageBoxImage.Hand);
                e.Handled = true; return;
              }
            }
            
            // Check for invoice count
            int invoice_count;
            // Paying by invoice requires at least one earlier invoice on the server for this user
            // and mandant; a count of zero stops the purchase.
            if (this.SelectedPaymentMethod.Title == "Invoice")
            {
              invoice_count = SeriesOnlineHelper.WebProxy().GetInvoiceCountByUser(guid_user, guid_principal);
              if (invoice_count < 1)
              {
                    MessageBox.Show("Before you can buy / expand this User License by Invoice you need to buy and pay Online Budget.", "Marketplace Invoice",
                    MessageBoxButton.OK, MessageBoxImage.Hand);
                    e.Handled = true; return;
              }
            }

            // Friendly-User check of the current user
            var token = SeriesOnlineHelper.BuildToken(SeriesRequestAction.IsFriendlyUser);
            // Each server call gets a token built for its own action; a false answer here blocks
            // the purchase whatever payment method is chosen.
            var b = SeriesOnlineHelper.WebProxy().IsFriendlyUser(guid_user, guid_principal, token);
            if (b == false)
            {
              System.Windows.MessageBox.Show("You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.", 
                                             "Marketplace Invoice", 
                                              MessageBoxButton.OK, 
                                              MessageBoxImage.Asterisk);
              e.Handled = true; return;
            }

            // A new token is built for the expansion action; the request carries user count,
            // months, payment date, payment method title and the target account.
            token = SeriesOnlineHelper.BuildToken(SeriesRequestAction.ExpandUserAccount);
            var s = SeriesOnlineHelper.WebProxy().ExpandUserAccount(SeriesMarketplaceSingle.ME.OnlineAccount, 
                                                                                InvoiceAddress, 
                                                                                SelectedUserCount.ID, 
                                                                                SelectedContractDuration.ID, 
                                                                                PaymentDate, 
                                                                                SelectedPaymentMethod.Title, 
                                                                                ToExpandUserGUID,
                                          token);
            // An empty result string triggers a reload of the online invoices; any other string
            // skips the reload, yet the screen is still cleared below.
            if (s == String.Empty)
            {
              SeriesGlobalContext.ME.RunRefreshDirectly(this, "#ReloadOnlineInvoices4DeveloperAccount", "", null);

              var domainname = GlobalSecurityConfiguration.Instance.CurrentMandant.Domain;
            }

            // Center and action regions are cleared whether or not the request returned an empty
            // string.
            SeriesHelper.ClearCenter();
            SeriesHelper.ClearAction();

            e.Handled = true;
          }
          // Cancel only empties the center and leaves Handled unset, so other subscribers still
          // see this command.
          if (e.Command == "#CancelPurchase")
          {
              SeriesHelper.SetCenter(null);
          }
        }

        /// <summary>
        /// Both selections must be set; otherwise Summary and the per-user costs keep their
        /// previous values.
        /// </summary>
        private void CalculateItemAmount() {
          if (this.SelectedContractDuration == null) return;
          if (this.SelectedUserCount == null) return;

          Summary = SeriesOnlineHelper.WebProxy().CalculateItemAmount(SelectedUserCount.ID, SelectedContractDuration.ID);

          // Formatting with "0.00" and parsing in invariant culture rounds to two decimals
          // independent of the user's decimal separator; a price of 100 for 1 user and 3 months
          // gives 33.333… and then 33.33.
          CostUserMonth = Double.Parse((Summary / SelectedUserCount.ID / SelectedContractDuration.ID).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
          // The yearly figure starts from the unrounded monthly value: 33.333… times 12 is 400,
          // giving 400.00 rather than 33.33 times 12, which is 399.96.
          CostUserYear = Double.Parse((Summary / SelectedUserCount.ID / SelectedContractDuration.ID * 12).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Every check must pass; a null payment method or address, any empty address field or any
        /// unchecked agreement returns false, and the order only decides which check stops first.
        /// </summary>
        private bool ConsiderPreCheckOutConditions() {
          if (SelectedPaymentMethod == null) return false;
          if (InvoiceAddress == null) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.Company)) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.Contact)) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.Street)) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.No)) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.Code)) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.City)) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.EMail)) return false;
          if (String.IsNullOrEmpty(InvoiceAddress.Phone)) return false;
          if (PlatformAgreement == false) return false;
          if (DevelopmentAgreement == false) return false;
          if (PrivacyPolicy == false) return false;

          return true;
        }

        //Expiration validation
        private void ValidateUserExpiration() {
          // Nothing happens for a null duration, and month counts below one skip the server calls.
          if (SelectedContractDuration != null)
          {
            var months = SelectedContractDuration.ID;
            if (months < 1 ) return;

            // When the lookup returns null, the name and validity strings keep their earlier
            // values, which start as empty.
            var user = SeriesOnlineHelper.WebProxy().GetOnlineAccount(ToExpandUserGUID);

            if (user != null)
            {
              CurrentUserName = user.Name + " - (" + user.UserName + ")";
              // ToShortDateString formats with the current culture, so the shown range follows the
              // user's date settings.
              CurrentUserValidity = user.StartDate.ToShortDateString() + " - " + user.EndDate.ToShortDateString();
                                                                                      
              // The new validity text comes from the server, calculated for the target account and
              // current mandant with the chosen month count added.
              NewUserValidity = SeriesOnlineHelper.WebProxy().CalculateNewAccountValidity(ToExpandUserGUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, months, string.Empty);
            }
          }
        }

        /// <summary>
        /// Runs the base cleanup first, then detaches the global button handler so this context no
        /// longer answers purchase commands.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(this.OnClick);
        }

    }

    /// <summary>
    /// Screen control for the licence expansion; it holds only the target account and builds its
    /// context once the template is applied.
    /// </summary>
    public class SeriesMarketplaceExpandUserLicense : SeriesControlBase {
      #region Fields

        private SeriesMarketplaceExpandUserLicenceContext ctx;

        private Guid UserGUID;


      #endregion Fields

        //Constructor
        public SeriesMarketplaceExpandUserLicense(Guid userGUID) {
            UserGUID = userGUID;
            // The context listens to the global button event; it is disposed when the screen
            // leaves the center, or an older one would answer the next screen's buttons.
            Unloaded += delegate { Dispose(); };
        }

        /// <summary>
        /// Sets the default style key so WPF looks up a style keyed by this type to supply its
        /// template.
        /// </summary>
        static SeriesMarketplaceExpandUserLicense() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceExpandUserLicense),
                        new FrameworkPropertyMetadata(typeof(SeriesMarketplaceExpandUserLicense)));

        }

        /// Reference to System.Windows.Control.Control.OnApplyTemplate
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            // The context is built from the current mandant and user plus the target account; its
            // constructor calls the web proxy, so applying the template triggers server requests.
            ctx = new SeriesMarketplaceExpandUserLicenceContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                                                   GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                                                   UserGUID);

            if (ctx != null) this.DataContext = ctx;

        }

        public override void Dispose()
        {
            base.Dispose();
            // Forwards disposal to the context so its global button handler is removed together
            // with this control.
            if (ctx != null) ctx.Dispose();
        }

    }

    /// <summary>
    /// Notification control shown in the center or action region and closed through the
    /// "#CloseNotification" command.
    /// </summary>
    public class SeriesMarketplaceInvoiceNotification : SeriesControlBase {

        //Constructors
        public SeriesMarketplaceInvoiceNotification() {

          // Each instance subscribes on construction and keeps its handler until Dispose runs.
          SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(this.OnButtonClick);
        }

        static SeriesMarketplaceInvoiceNotification() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceInvoiceNotification),
                        new FrameworkPropertyMetadata(typeof(SeriesMarketplaceInvoiceNotification)));

        }

        /// <summary>
        /// Finalizer calls Dispose, which removes the button handler.
        /// </summary>
        ~SeriesMarketplaceInvoiceNotification()
        {
            Dispose();
        }

        //Event processing
        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
          if (e.Handled == true) return;

          if (e.Command == "#CloseNotification")
          {
              // Disposes first so this instance stops listening, then clears both regions wherever
              // the notification was shown.
              Dispose();

              SeriesHelper.ClearAction();
              SeriesHelper.ClearCenter();

              e.Handled = true;
          }
        }

        //Static
        public static void DisplayInCenter()
        {                        
            // Each call creates a new, separately subscribed instance; the center is cleared
            // before the new one is set.
            var item = new SeriesMarketplaceInvoiceNotification();

            SeriesHelper.ClearCenter();
            SeriesHelper.SetCenter(item);
        }

        public static void DisplayInAction()
        {
            // Same pattern for the action region: a new subscribed instance replaces whatever the
            // region held.
            var item = new SeriesMarketplaceInvoiceNotification();

            SeriesHelper.ClearAction();
            SeriesHelper.SetAction(item);
        }


        /// Reference to System.Windows.Control.Control.OnApplyTemplate
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
          
        }

        public override void Dispose() {

          base.Dispose();

          // Removes the handler added in the constructor; delegate equality lets the new delegate
          // match it.
          SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(this.OnButtonClick);

        }

    }
}
