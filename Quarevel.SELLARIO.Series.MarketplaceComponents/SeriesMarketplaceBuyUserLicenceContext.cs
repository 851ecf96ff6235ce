/*
 * Drives the marketplace form for buying user licences. It offers fixed lists of contract
 * durations, user counts and payment methods, prices the current choice through the online
 * service, and runs the purchase when a global button command arrives. Changing the selected
 * duration or user count recalculates the total and the per-user monthly and yearly cost. The
 * constructor subscribes OnClick to the global RunButtonClick event, and Dispose removes that
 * subscription. A purchase first passes a chain of checks: marketplace access, the BuyUser
 * permission, a filled address and accepted agreements, budget or invoice history, and payment
 * standing. It then calls the checkout service and registers the returned accounts as local users.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.v6.Security.Services;
using MBSDTO = Quarevel.SELLARIO.General.Infrastructure.MBSDTO;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// View-model for the purchase form; the scalar and selection setters raise PropertyChanged
    /// under their own property name so bindings refresh.
    /// </summary>
    public class SeriesMarketplaceBuyUserLicenceContext : SeriesBaseContext, IContextMinimal, IContext, System.ComponentModel.INotifyPropertyChanged
    {
        #region private data

        /// <summary>
        /// The three agreement flags start false, and the user must set all of them before
        /// ConsiderPreCheckOutConditions lets a purchase go ahead.
        /// </summary>
        private bool _PlatformAgreement;
        private bool _DevelopmentAgreement;
        private bool _PrivacyPolicy;
        /// <summary>
        /// Total price returned by the online service for the selected user count and duration; the
        /// budget check compares it with the online budget.
        /// </summary>
        private double _Summary;
        private DateTime _PaymentDate;
        /// <summary>
        /// Per-user costs derived from _Summary in CalculateItemAmount, formatted to two decimals.
        /// </summary>
        private double _CostUserMonth;
        private double _CostUserYear;

        /// <summary>
        /// Filled from the marketplace online account in the constructor and sent with the checkout
        /// request.
        /// </summary>
        private MBSv6OnlineInvoiceAddress _InvoiceAddress;
        private ObservableCollection<string> _LicenceCardItems;
        /// <summary>
        /// In each option list, ID holds the number sent to the service: months for durations and
        /// users for counts.
        /// </summary>
        private ObservableCollection<MBSDTO> _ContractDuration;
        private MBSDTO _SelectedContractDuration;
        private ObservableCollection<MBSDTO> _UserCount;
        private MBSDTO _SelectedUserCount;
        private ObservableCollection<MBSDTO> _PaymentMethod;
        private MBSDTO _SelectedPaymentMethod;
        #endregion

        #region public properties

        public bool PlatformAgreement
        {
            get { return _PlatformAgreement; }
            set
            {
                _PlatformAgreement = value;
                NotifyPropertyChanged("PlatformAgreement");
            }
        }

        public bool DevelopmentAgreement
        {
            get { return _DevelopmentAgreement; }
            set
            {
                _DevelopmentAgreement = value;
                NotifyPropertyChanged("DevelopmentAgreement");
            }
        }

        public bool PrivacyPolicy
        {
            get { return _PrivacyPolicy; }
            set
            {
                _PrivacyPolicy = value;
                NotifyPropertyChanged("PrivacyPolicy");
            }
        }

        public double Summary
        {
            get { return _Summary; }
            set
            {
                _Summary = value;
                NotifyPropertyChanged("Summary");
            }
        }

        public DateTime PaymentDate
        {
            get { return _PaymentDate; }
            set
            {
                _PaymentDate = value;
                NotifyPropertyChanged("PaymentDate");
            }
        }

        public double CostUserMonth
        {
            get { return _CostUserMonth; }
            set
            {
                _CostUserMonth = value;
                NotifyPropertyChanged("CostUserMonth");
            }
        }

        public double CostUserYear
        {
            get { return _CostUserYear; }
            set
            {
                _CostUserYear = value;
                NotifyPropertyChanged("CostUserYear");
            }
        }
        #endregion

        /// <summary>
        /// The collections must exist before the option lists are filled. The lists must be filled
        /// before a selection is made, because the Selected setters read from them and price at
        /// once.
        /// </summary>
        public SeriesMarketplaceBuyUserLicenceContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            _PlatformAgreement = false;
            _DevelopmentAgreement = false;
            _PrivacyPolicy = false;
            _Summary = 0.0;
            // The default payment date is seven days after today, with the time part dropped.
            _PaymentDate = DateTime.Now.Date.AddDays(7);
            _CostUserMonth = 0.0;
            _CostUserYear = 0.0;

            _InvoiceAddress = new MBSv6OnlineInvoiceAddress();
            _LicenceCardItems = new ObservableCollection<string>();
            _ContractDuration = new ObservableCollection<MBSDTO>();
            _UserCount = new ObservableCollection<MBSDTO>();
            _PaymentMethod = new ObservableCollection<MBSDTO>();

            // From here on every button command in the application reaches OnClick, until Dispose
            // unsubscribes it.
            SeriesGlobalContext.ME.RunButtonClick += OnClick;

            // Duration
            ContractDurationItems.Clear();
            ContractDurationItems.Add(new MBSDTO() { Title = "1 month", ID = 1 });
            ContractDurationItems.Add(new MBSDTO() { Title = "3 month", ID = 3 });
            ContractDurationItems.Add(new MBSDTO() { Title = "6 month", ID = 6 });
            ContractDurationItems.Add(new MBSDTO() { Title = "1 year", ID = 12 });
            ContractDurationItems.Add(new MBSDTO() { Title = "2 years", ID = 24 });
            ContractDurationItems.Add(new MBSDTO() { Title = "3 years", ID = 36 });
            // Index 1 picks "3 month" (ID 3). SelectedUserCount is still null at this point, so
            // CalculateItemAmount returns early without calling the service.
            SelectedContractDuration = ContractDurationItems[1];

            // UserCount
            UserCountItems.Clear();
            UserCountItems.Add(new MBSDTO() { Title = "1 User", ID = 1 });
            UserCountItems.Add(new MBSDTO() { Title = "2 User", ID = 2 });
            UserCountItems.Add(new MBSDTO() { Title = "3 User", ID = 3 });
            UserCountItems.Add(new MBSDTO() { Title = "5 User", ID = 5 });
            UserCountItems.Add(new MBSDTO() { Title = "10 User", ID = 10 });
            UserCountItems.Add(new MBSDTO() { Title = "25 User", ID = 25 });
            UserCountItems.Add(new MBSDTO() { Title = "33 User", ID = 33 });
            UserCountItems.Add(new MBSDTO() { Title = "50 User", ID = 50 });
            UserCountItems.Add(new MBSDTO() { Title = "75 User", ID = 75 });
            UserCountItems.Add(new MBSDTO() { Title = "100 User", ID = 100 });
            UserCountItems.Add(new MBSDTO() { Title = "250 User", ID = 250 });
            // Index 2 picks "3 User" (ID 3). Both selections are now set, so this assignment makes
            // the first pricing call, for 3 users over 3 months.
            SelectedUserCount = UserCountItems[2];

            // Payment
            PaymentMethodItems.Clear();
            PaymentMethodItems.Add(new MBSDTO() { Title = "Invoice", ID = 1 });
            PaymentMethodItems.Add(new MBSDTO() { Title = "Online Budget", ID = 2 });
            // Index 1 selects "Online Budget". OnClick branches on these exact titles and sends
            // the title to checkout, so renaming one changes which checks a purchase runs.
            SelectedPaymentMethod = PaymentMethodItems[1];

            // InvoiceAddress
            InvoiceAddress.Company = SeriesMarketplaceSingle.ME.OnlineAccount.PrincipalName;
            // Every address field copied from the account must be non-empty for
            // ConsiderPreCheckOutConditions to pass.
            InvoiceAddress.Contact = SeriesMarketplaceSingle.ME.OnlineAccount.Name;
            InvoiceAddress.Street = SeriesMarketplaceSingle.ME.OnlineAccount.Street;
            InvoiceAddress.No = SeriesMarketplaceSingle.ME.OnlineAccount.No;
            InvoiceAddress.Code = SeriesMarketplaceSingle.ME.OnlineAccount.Code;
            InvoiceAddress.City = SeriesMarketplaceSingle.ME.OnlineAccount.City;
            InvoiceAddress.EMail = SeriesMarketplaceSingle.ME.OnlineAccount.EMail;
            InvoiceAddress.Phone = SeriesMarketplaceSingle.ME.OnlineAccount.Phone;
        }

        /// <summary>
        /// Also removes OnClick from RunButtonClick when the instance is finalized.
        /// </summary>
        ~SeriesMarketplaceBuyUserLicenceContext()
        {
            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
        }

        #region public auto implemented properties

        public MBSv6OnlineInvoiceAddress InvoiceAddress
        {
            get { return _InvoiceAddress; }
            set
            {
                _InvoiceAddress = value;
                NotifyPropertyChanged("InvoiceAddress");
            }
        }

        public ObservableCollection<string> LicenceCardItems
        {
            get { return _LicenceCardItems; }
            set
            {
                _LicenceCardItems = value;
                NotifyPropertyChanged("LicenceCardItems");
            }
        }

        public ObservableCollection<MBSDTO> ContractDurationItems
        {
            get { return _ContractDuration; }
            set { _ContractDuration = value; }
        }

        public MBSDTO SelectedContractDuration
        {
            get { return _SelectedContractDuration; }
            set
            {
                _SelectedContractDuration = value;
                // Pricing is recalculated on every change of selection, and each recalculation
                // calls the online service.
                CalculateItemAmount();
                NotifyPropertyChanged("SelectedContractDuration");
            }
        }

        public ObservableCollection<MBSDTO> UserCountItems
        {
            get { return _UserCount; }
            set { _UserCount = value; }
        }

        public MBSDTO SelectedUserCount
        {
            get { return _SelectedUserCount; }
            set
            {
                _SelectedUserCount = value;
                CalculateItemAmount();
                NotifyPropertyChanged("SelectedUserCount");
            }
        }

        public ObservableCollection<MBSDTO> PaymentMethodItems
        {
            get { return _PaymentMethod; }
            set { _PaymentMethod = value; }
        }

        public MBSDTO SelectedPaymentMethod
        {
            get { return _SelectedPaymentMethod; }
            set
            {
                _SelectedPaymentMethod = value;
                NotifyPropertyChanged("SelectedPaymentMethod");
            }
        }
        #endregion
        #region runtime methods

        /// <summary>
        /// Shared handler for global button commands. A command that another subscriber has already
        /// marked Handled is ignored, and each branch compares the command string exactly.
        /// </summary>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled) return;

            // This command is only marked handled here; nothing else happens.
            if (e.Command == "#AddUserLicenceToCard")
            {
                e.Handled = true;
            }

            if (e.Command == "#PurchaseUserLicenceNow")
            {
                #region Check User Licence

                // Marketplace access check. A false result ends the purchase without a message,
                // with the event marked handled.
                bool ci = SeriesOnlineHelper.Check4Marketplace();
                if (ci == false)
                {
                    e.Handled = true;
                    return;
                }

                Guid user = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid mandant = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                // The current user needs a BuyUser direct permission. Without it the center and
                // action areas are cleared and nothing is bought.
                var pp = GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => item.Permission == DirectUserPermission.BuyUser).FirstOrDefault();
                if (pp == null)
                {
                    e.Handled = true;

                    SeriesHelper.ClearCenter();
                    SeriesHelper.ClearAction();
                    return;
                }

                // An incomplete address or an unaccepted agreement stops here, before any budget
                // or service call.
                if (ConsiderPreCheckOutConditions() == false) return;

                var user1 = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                var mandant1 = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                Decimal bk;

                // The budget of the online account must cover the total. Summary is a double and is
                // converted to Decimal for the comparison.
                if (SelectedPaymentMethod.Title == "Online Budget")
                {
                    bk = SeriesOnlineHelper.WebProxy().GetBankAmountByAccount(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
                    // The budget must be at least the total. For example, a budget of 80 against a
                    // Summary of 90 shows the error and stops, while a budget equal to Summary
                    // passes.
                    if (bk < (Decimal)Summary)
                    {
                        MessageBox.Show("Your do not have enouph online budget to buy this User Licence using Online Budget.", "Marketplace Online Budget", MessageBoxButton.OK, MessageBoxImage.Error);
                        e.Handled = true;
                        return;
                    }
                }
                Int32 icc;

                if (SelectedPaymentMethod.Title == "Invoice")
                {
                    icc = SeriesOnlineHelper.WebProxy().GetInvoiceCountByUser(user1, mandant1);
                    // Paying by invoice requires at least one earlier invoice for this user and
                    // mandant, so a count of 0 stops the purchase.
                    if (icc < 1)
                    {
                        MessageBox.Show("Before you can buy User License by Invoice you need to buy and pay Online Budget.", "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Error);
                        e.Handled = true;
                        return;
                    }
                }

                // The payment-standing check uses a token built for the CreateDomainForReseller
                // action, while checkout below uses a DoCheckout token. A false answer stops the
                // purchase.
                SeriesResponseToken oldToken = SeriesOnlineHelper.BuildToken(SeriesRequestAction.CreateDomainForReseller);
                if (SeriesOnlineHelper.WebProxy().IsFriendlyUser(user, mandant, oldToken) == false)
                {
                    MessageBox.Show("You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.", "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    e.Handled = true;
                    return;
                }
                #endregion

                SeriesResponseToken nowToken = SeriesOnlineHelper.BuildToken(SeriesRequestAction.DoCheckout);
                // The selected IDs are passed as the user count and the duration in months, and
                // the payment method is passed by its title. A null result means nothing was
                // bought.
                Quarevel.SELLARIO.Series.Infrastructure.OnlineServices.MBSDTO[] dp = SeriesOnlineHelper.WebProxy().BuyUserAccount(SeriesMarketplaceSingle.ME.OnlineAccount, InvoiceAddress, SelectedUserCount.ID, SelectedContractDuration.ID, PaymentDate, SelectedPaymentMethod.Title, nowToken);

                if (dp != null)
                {
                    // On success the online invoice list is refreshed and a purchase mail is sent
                    // before the new accounts are stored locally.
                    SeriesGlobalContext.ME.RunRefreshDirectly(this, "#ReloadOnlineInvoices4DeveloperAccount", "", null, null, 0);
                    SELLARIOMail.SendMarketplaceMail("Purchase: User Account", "you bought online accounts", "buyer@marketplace.example", "127.0.0.1", "SampleUser", "PASSWORD_PLACEHOLDER");

                    String mandantDomain;
                    mandantDomain = GlobalSecurityConfiguration.Instance.CurrentMandant.Domain;

                    foreach (Quarevel.SELLARIO.Series.Infrastructure.OnlineServices.MBSDTO account in dp)
                    {
                        Guid? userGUID = account.UserGUID;
                        // Each returned account is inserted as a local user in the current
                        // mandant's domain, and its Account value fills all four text arguments.
                        SELLARIOUser.InsertLocalUser((Guid)userGUID, mandantDomain, account.Account, account.Account, account.Account, account.Account, false, true);
                    }
                }

                // The center and action areas are cleared whether or not checkout returned
                // accounts; the invoice notification appears only after a success.
                SeriesHelper.ClearCenter();
                SeriesHelper.ClearAction();

                if (dp != null)
                {
                    SeriesMarketplaceInvoiceNotification.DisplayInCenter();
                }

                e.Handled = true;
            }

            if (e.Command == "#CancelPurchase")
            {
                // Cancelling clears the center area.
                SeriesHelper.SetCenter(null);
            }
        }

        private void CalculateItemAmount()
        {
            // Both selections are needed. If either is null, Summary and the per-user costs keep
            // their previous values.
            if (SelectedContractDuration == null) return;
            if (SelectedUserCount == null) return;

            Summary = SeriesOnlineHelper.WebProxy().CalculateItemAmount(SelectedUserCount.ID, SelectedContractDuration.ID);

            // The monthly cost per user is the total divided by users and then by months,
            // formatted to two decimals with the invariant culture and parsed back. For example, a
            // Summary of 90 for 3 users over 3 months gives 10.00.
            CostUserMonth = Double.Parse((Summary / SelectedUserCount.ID / SelectedContractDuration.ID).ToString("0.00", CultureInfo.InvariantCulture));
            // The yearly figure multiplies the monthly value by 12 before formatting, so the
            // example above gives 120.00.
            CostUserYear = Double.Parse((Summary / SelectedUserCount.ID / SelectedContractDuration.ID * 12.0).ToString("0.00", CultureInfo.InvariantCulture));
        }

        private Boolean ConsiderPreCheckOutConditions()
        {
            // Returns true only when a payment method is chosen, an invoice address exists with
            // every field non-empty, and all three agreements are accepted. The first failing test
            // returns false.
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

            if (!PlatformAgreement) return false;
            if (!DevelopmentAgreement) return false;
            if (!PrivacyPolicy) return false;

            return true;
        }

        public override void Dispose()
        {
            // Base disposal runs first, then OnClick is removed from the global event so this
            // context stops reacting to button commands.
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
        }

        #endregion
    }
}
