/*
 * Shows the current user's marketplace account name and a cart summary, and turns global button
 * commands into marketplace actions. Each instance subscribes in its constructor to the global
 * button-click event and to property changes on the marketplace singleton. On Loaded it fills
 * UserName and, when an invoice exists, InvoiceCard. The static SetAccount returns the account
 * cached on the singleton, or fetches it through the web proxy and caches it, so later calls
 * return the name without a request.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;


using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceAccountPicker : SeriesControlBase
    {
        /// <summary>
        /// Both properties default to an empty string, so the template shows nothing until OnLoaded
        /// or a singleton change assigns them.
        /// </summary>
        public static readonly DependencyProperty UserNameProperty = DependencyProperty.Register("UserName", typeof(string), typeof(SeriesMarketplaceAccountPicker), new UIPropertyMetadata(string.Empty));

        public string UserName
        {
            get { return (string)GetValue(UserNameProperty); }
            set { SetValue(UserNameProperty, value); }
        }

        public static readonly DependencyProperty InvoiceCardProperty = DependencyProperty.Register("InvoiceCard", typeof(string), typeof(SeriesMarketplaceAccountPicker), new UIPropertyMetadata(string.Empty));

        public string InvoiceCard
        {
            get { return (string)GetValue(InvoiceCardProperty); }
            set { SetValue(InvoiceCardProperty, value); }
        }

        public SeriesMarketplaceAccountPicker()
        {
            SeriesGlobalContext.ME.RunButtonClick += OnChooseClick;
            SeriesMarketplaceSingle.ME.PropertyChanged += OnSingletonChanged;
            this.Loaded += OnLoaded;
        }

        static SeriesMarketplaceAccountPicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceAccountPicker),
                new FrameworkPropertyMetadata(typeof(SeriesMarketplaceAccountPicker)));
        }

        private void OnSingletonChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every singleton property change calls SetAccount, which may query the web proxy
            // while no account is cached. Its returned name is discarded here, so UserName is set
            // only in OnLoaded.
            string name = e.PropertyName;
            SetAccount();

            if (e.PropertyName == "Invoice")
            {
                if (SeriesMarketplaceSingle.ME.Invoice != null)
                {
                    // When the change is "Invoice", the next block also matches and overwrites
                    // this value at once.
                    InvoiceCard = "Card (0)";
                }
            }

            if (e.PropertyName == "CardItems" || e.PropertyName == "Invoice")
            {
                // Example: two card entries with sums 10.50 and 4.50 give "Card (2) / (15.00
                // EUR)", with the sum formatted in the current culture.
                decimal Sum = SeriesMarketplaceSingle.ME.CardEntries.Sum(item => item.Sum);
                InvoiceCard = "Card (" + SeriesMarketplaceSingle.ME.CardEntries.Count + ") / (" + Sum + " EUR)";
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Without an invoice, InvoiceCard keeps its previous value, which starts out empty.
            if (SeriesMarketplaceSingle.ME.Invoice != null)
            {
                decimal Sum = SeriesMarketplaceSingle.ME.CardEntries.Sum(item => item.Sum);
                InvoiceCard = "Card (" + SeriesMarketplaceSingle.ME.CardEntries.Count + ") / (" + Sum + " EUR)";
            }            
            UserName = SetAccount();
        }

        private void OnChooseClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Another subscriber already handled the click, so nothing here runs.
            if (e.Handled)
                return;

            if (e.Command == "ShowInvoiceCard")
            {
                SeriesApplication app = SeriesHelper.GetApplication();
                // Each of these checks returns without marking the click handled, so the card is
                // shown only while the frame's context is a marketplace result context.
                if (app == null)
                    return;

                SeriesMasterPageBase master = app.GetMasterPage() as SeriesMasterPageBase;
                if (master == null)
                    return;

                SeriesMarketplaceResultContext context = master.GetFrame().GetContext() as SeriesMarketplaceResultContext;
                if (context == null)
                    return;

                SeriesMarketplaceHelper.DisplayCard();

                e.Handled = true;
            }

            // This test runs after the invoice-card branch, so a ShowInvoiceCard click also
            // reaches the else branch below, where it matches neither account command.
            if (e.Command == "ShowMenu")
            {
                if (this.Template != null)
                {

                    // The popup part must be named "picker" in the control template, or the
                    // command is ignored. ShowMenu toggles the popup and leaves the click
                    // unhandled.
                    SeriesPicker elemHost = this.Template.FindName("picker", this) as SeriesPicker;

                    if (elemHost == null)
                        return;

                    if (elemHost.IsPopupOpen)
                    {
                        elemHost.Hide();
                    }
                    else
                    {
                        elemHost.Display();
                    }
                }
            }
            else
            {             
                if (e.Command == "DisplayOnlineAccount")
                {
                    // Both account commands open the same view, and the click counts as handled
                    // only when the helper returns true.
                    e.Handled = SeriesMarketplaceHelper.DisplayOnlineAccountView();
                }
                if (e.Command == "DisplayDeveloperAccount")
                {
                    e.Handled = SeriesMarketplaceHelper.DisplayOnlineAccountView();
                }       
            }
        }

        /// <summary>
        /// Returns the stored or just fetched account name, or empty when
        /// none exists and creation was offered.
        /// </summary>
        public static string SetAccount()
        {
            // A cached account skips the web request.
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                // The lookup key is the current user's GUID plus the current mandant's GUID and
                // domain.
                MBSv6OnlineAccount account = SeriesOnlineHelper.WebProxy().GetOnlineAccountByParameter(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.Domain);
                if (account == null)
                {
                    // The command name passed here is the same one the create-online-account form
                    // reacts to.
                    SeriesMarketplaceHelper.CheckOnlineAccountDisplayCreation("CreateOnlineAccount");
                    return string.Empty;
                }

                if (account != null)
                {
                    // Caching the account here makes later calls, including those from
                    // OnSingletonChanged, return without a request.
                    SeriesMarketplaceSingle.ME.OnlineAccount = account;
                }
            }
            else
            {               
                return SeriesMarketplaceSingle.ME.OnlineAccount.Name;
            }
            // Reached only on the fetch that first stores the account; returns its
            // name.
            return SeriesMarketplaceSingle.ME.OnlineAccount.Name;
        }
    }
}
