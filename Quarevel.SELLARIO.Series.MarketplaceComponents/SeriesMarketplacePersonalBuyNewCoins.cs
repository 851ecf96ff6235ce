using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalBuyNewCoins : SeriesControlBase
    {
        public SeriesMarketplacePersonalBuyNewCoins()
        {
            // The global event keeps a reference to this instance until it unsubscribes in
            // Dispose, which also runs when the dialog holding it leaves the center (the stage
            // disposes only that dialog).
            Unloaded += delegate { Dispose(); };
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
        }

        static SeriesMarketplacePersonalBuyNewCoins()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalBuyNewCoins), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalBuyNewCoins)));
        }

        ~SeriesMarketplacePersonalBuyNewCoins()
        {
            // A fresh delegate for the same instance method still removes the earlier
            // subscription, because delegates compare by target and method.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }

        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Every subscribed control sees every button click; Handled stops a second control
            // acting on it.
            if (e.Handled)
                return;
            if (e.Command == "BuyNewCoins")
            {
                // Opens the payment host in the centre area of the page, for the same account, in
                // place of the dialog holding this control, which therefore stops listening.
                SeriesMarketplacePaymentHost inner = new SeriesMarketplacePaymentHost();
                inner.DataContext = DataContext;
                SeriesHelper.SetCenter(inner);
                Dispose();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }
    }
}
