/*
 * Shows three support buttons and, only while it is loaded, turns their commands from the global
 * button event into a support purchase of the matching level.
 */
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Start screen of marketplace support: one button per support level. While it is on screen it
    /// answers their commands ("#StartSupportRequest", "#Start2LevelSupport", "#Start3LevelSupport")
    /// itself, as the account context does on the account pages, so the Support dimension needs no
    /// marketplace page opened before.
    /// </summary>
    public class SeriesMarketplaceStartSupport : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        /// <summary>
        /// The SeriesButtonCommand values must match the strings OnClick compares, or a click
        /// reaches no branch.
        /// </summary>
        private const string Content =
            "<StackPanel Margin='5'>" +
                "<TextBlock Text='Marketplace Support' FontWeight='Bold' Margin='3' />" +
                "<el:SeriesButton Title='support request' SeriesButtonCommand='#StartSupportRequest' Margin='3' HorizontalAlignment='Left' />" +
                "<el:SeriesButton Title='second level support' SeriesButtonCommand='#Start2LevelSupport' Margin='3' HorizontalAlignment='Left' />" +
                "<el:SeriesButton Title='third level support' SeriesButtonCommand='#Start3LevelSupport' Margin='3' HorizontalAlignment='Left' />" +
            "</StackPanel>";

        public SeriesMarketplaceStartSupport()
        {
            // The control's look comes from this built template rather than from a default style.
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps a single subscription when Loaded fires again without an
            // Unloaded between, since delegates of the same method and target compare equal.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Without this the global context would still call a screen no longer shown.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }

        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Skips a command that another listener has already taken.
            if (e.Handled) return;

            if (e.Command == "#StartSupportRequest")
            {
                // Handled takes the call's result, so when DisplayBuySupport returns false the
                // command stays open for other listeners.
                e.Handled = SeriesMarketplaceAccountContext.DisplayBuySupport(MBSv6OnlineSupportRequestType.SingleSupport);
            }
            else if (e.Command == "#Start2LevelSupport")
            {
                e.Handled = SeriesMarketplaceAccountContext.DisplayBuySupport(MBSv6OnlineSupportRequestType.SecondLevelSupport);
            }
            else if (e.Command == "#Start3LevelSupport")
            {
                e.Handled = SeriesMarketplaceAccountContext.DisplayBuySupport(MBSv6OnlineSupportRequestType.ThirdLevelSupport);
            }
        }
    }
}
