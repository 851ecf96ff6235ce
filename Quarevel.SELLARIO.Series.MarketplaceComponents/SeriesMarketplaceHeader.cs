/*
 * Marketplace header control that turns global button commands into calls on the marketplace
 * navigation helpers, and hides header buttons the current user has no permission for. It is
 * subscribed to the shared button event only between Loaded and Unloaded, so only a header on
 * screen reacts. A command already marked handled by another listener is ignored. Most branches
 * mark the command handled themselves, while the account views pass on the helper's result. Button
 * visibility is set each time the template is applied, from the direct user permissions.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.v6.Security.Services;


namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
	public class SeriesMarketplaceHeader : SeriesControlBase
	{
        /// <summary>
        /// Listens to the global button event only while the header is on screen: every page builds
        /// its own header, and an older one would answer first ("#DisplaySearch" with its own,
        /// empty text box).
        /// </summary>
        public SeriesMarketplaceHeader()
		{
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
		}

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription if Loaded fires twice without
            // Unloaded. Removal finds the earlier delegate because delegates with the same target
            // and method compare equal, and removing one that is not attached does nothing.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
        }

        static SeriesMarketplaceHeader()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceHeader), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceHeader)));
        }

        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Another listener on the shared event has already acted on this command, so the
            // header stays out of it.
            if (e.Handled)
                return;

            if (e.Command == "#DisplayProduction")
            {
                SeriesMarketplaceHelper.DisplayProduction();
                e.Handled=true;
            }
            if (e.Command == "#DisplayAccount")
            {
               // Handled takes the helper's return value, so when the view cannot be shown, the
               // command stays open for later listeners.
               e.Handled= SeriesMarketplaceHelper.DisplayOnlineAccountView();
            }
            if (e.Command == "#DisplayBuyerAccount")
            {
                e.Handled = SeriesMarketplaceHelper.DisplayBuyerView();
            }
            if (e.Command == "#DisplaySellerAccount")
            {
                e.Handled = SeriesMarketplaceHelper.DisplaySellerView();
            }
            if (e.Command == "#DisplayCard")
            {
                SeriesMarketplaceHelper.DisplayCard();
                e.Handled = true;
            }
            // The store and the wishlist are opened by their marketplace entry commands.
            if (e.Command == "MPStore" || e.Command == "MPWishList")
            {
                SeriesMarketplaceHelper.DisplayMarketplaceEntry(e.Command);
                e.Handled = true;
            }
            if (e.Command == "#DisplaySearch")
            {
                // The search text comes from the template part named "txt". If the template has no
                // such SeriesTextBox, the command is left unhandled.
                SeriesTextBox txt = Template.FindName("txt", this) as SeriesTextBox;
                if (txt != null)
                {
                    SeriesMarketplaceHelper.DisplaySearchResult(txt.Text);
                    e.Handled=true;
                }
            }
        }

        /// <summary>
        /// Each button is looked up by name in the template and skipped if absent. Permissions are
        /// matched by numeric value, which is why both sides are cast to int.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            SeriesButton myAccountButton = Template.FindName("btnAccount", this) as SeriesButton;
            if (myAccountButton != null)
            {
                // The account button follows the online account permission (BuyProducts) alone, as the
                // buyer account button does.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == (int)DirectUserPermission.BuyProducts).FirstOrDefault() == null)
                {
                    myAccountButton.Visibility = Visibility.Collapsed;
                }
                // This is the only button that is also made Visible. The others are only ever
                // collapsed and otherwise keep the visibility their template gives them.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == (int)DirectUserPermission.BuyProducts).FirstOrDefault() != null)
                {
                    myAccountButton.Visibility = Visibility.Visible;
                }
            }

            SeriesButton myCardButton = Template.FindName("myCardButton", this) as SeriesButton;
            if (myCardButton != null)
            {
                // Example: a user holding only BuyProducts keeps the account, card and buyer
                // buttons, but loses the products and seller buttons.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == (int)DirectUserPermission.BuyProducts).FirstOrDefault() == null)
                {
                    myCardButton.Visibility = Visibility.Collapsed;
                }
            }

            SeriesButton myProductsButton = Template.FindName("myProductsButton", this) as SeriesButton;
            if (myProductsButton != null)
            {

                // Products follow BuildProducts, not the buying permission used by the other
                // buttons.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == (int)DirectUserPermission.BuildProducts).FirstOrDefault() == null)
                {
                    myProductsButton.Visibility = Visibility.Collapsed;
                }
            }

            SeriesButton myBuyerAccountButton = Template.FindName("myBuyerAccountButton", this) as SeriesButton;
            if (myBuyerAccountButton != null)
            {
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == (int)DirectUserPermission.BuyProducts).FirstOrDefault() == null)
                {
                    myBuyerAccountButton.Visibility = Visibility.Collapsed;
                }
            }

            SeriesButton mySellerAccountButton = Template.FindName("mySellerAccountButton", this) as SeriesButton;
            if (mySellerAccountButton != null)
            {
                // The seller button depends on SellProducts alone, so a user who may sell but not
                // buy sees it without the buyer and card buttons.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => (int)item.Permission == (int)DirectUserPermission.SellProducts).FirstOrDefault() == null)
                {
                    mySellerAccountButton.Visibility = Visibility.Collapsed;
                }
            }
            
        }
    }
}
