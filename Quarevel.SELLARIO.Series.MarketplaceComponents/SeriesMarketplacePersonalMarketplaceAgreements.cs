/*
 * Opens the guidance, conditions or privacy policy text in a print-preview popup placed in the
 * centre of the page, when the global button dispatcher reports the matching command. The
 * constructor subscribes OnAgreementclick to SeriesGlobalContext.ME.RunButtonClick, and Dispose,
 * which the finalizer also calls, unsubscribes it.
 */
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMarketplaceAgreements : SeriesControlBase
    {
        public SeriesMarketplacePersonalMarketplaceAgreements()
        {
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnAgreementclick);
        }

        ~SeriesMarketplacePersonalMarketplaceAgreements()
        {
            this.Dispose();
        }

        static SeriesMarketplacePersonalMarketplaceAgreements()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMarketplaceAgreements), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMarketplaceAgreements)));
        }

        private void OnAgreementclick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;
            // Any other command leaves the event unhandled for other listeners.
            if (e.Command != "Guidance" && e.Command != "Conditions" && e.Command != "PrivacyPolicy")
                return;
            // Created only when the command is one of the three handled below.
            SeriesMarketplacePrintPreviewPopup popupContainer = new SeriesMarketplacePrintPreviewPopup();
            // The three if blocks are independent, but a command can match only one of them, so
            // each accepted click shows exactly one popup.
            if (e.Command == "Guidance")
            {
                popupContainer.Title = "Guidance";
                // The text is fetched from SeriesOnlineHelper at click time, so each click loads
                // it again into a new popup.
                popupContainer.Content = SeriesOnlineHelper.GetGuidance();
                SeriesHelper.SetCenter(popupContainer);
                e.Handled = true;
            }
            if (e.Command == "Conditions")
            {
                popupContainer.Title = "Conditions";
                popupContainer.Content = SeriesOnlineHelper.GetConditions();
                SeriesHelper.SetCenter(popupContainer);
                e.Handled = true;
            }
            if (e.Command == "PrivacyPolicy")
            {
                popupContainer.Title = "PrivacyPolicy";
                popupContainer.Content = SeriesOnlineHelper.GetPrivacyPolicy();
                SeriesHelper.SetCenter(popupContainer);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // This is the same handler the constructor subscribed; delegates built from the same
            // target and method compare equal, so this removes it.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnAgreementclick);
        }
    }
}
