/*
 * Styled control that hosts the payment view and closes itself when the global button dispatcher
 * reports the "ClosePaymentHost" command. The instance constructor subscribes OnClick to
 * SeriesGlobalContext.ME.RunButtonClick, and Dispose or the finalizer removes it again. OnClick
 * ignores events that another listener has already marked handled.
 */
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Show the SELLARIO-Payment
    /// </summary>
    public class SeriesMarketplacePaymentHost : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePaymentHost()
        {
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
        }

        static SeriesMarketplacePaymentHost()
        {
            // Runs once per type, before the first instance exists, so WPF takes the default
            // template from the style keyed to this class rather than to SeriesControlBase.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePaymentHost), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePaymentHost)));
        }

        ~SeriesMarketplacePaymentHost()
        {
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }

        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;

            if (e.Command == "ClosePaymentHost")
            {
                // Closing removes whatever is in the centre area, not only this host, which then
                // stops listening.
                SeriesHelper.ClearCenter();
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
            // Removal works with a freshly built delegate because delegates with the same target
            // and method compare equal.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }
    }
}
