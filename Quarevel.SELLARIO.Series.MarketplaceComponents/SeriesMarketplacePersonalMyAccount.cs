/*
 * Styled control for the personal account view. Its constructor hooks the Loaded event to
 * OnLoaded, and OnSingletonChanged forwards property-change arguments to LoadAccount.
 */
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.ComponentModel;
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMyAccount : SeriesControlBase
    {
        public SeriesMarketplacePersonalMyAccount()
        {
            // Loaded can fire more than once, for example each time the control re-enters the
            // visual tree, so OnLoaded must tolerate repeated calls.
            Loaded += OnLoaded;
        }

        static SeriesMarketplacePersonalMyAccount()
        {
            // Runs once per type; WPF then looks up the default template by this class, not by
            // SeriesControlBase.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMyAccount), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMyAccount)));
        }

        private void OnSingletonChanged(object sender, PropertyChangedEventArgs e)
        {
            LoadAccount(e);
        }

        /// <summary>
        /// Manage the load event of the user control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void LoadAccount(PropertyChangedEventArgs e)
        {
        }

    }
}
