/*
 * Declares a templated control for a product's screenshots whose look comes from the default style
 * keyed to its own type. The code itself only attaches an empty Loaded handler.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceStoreProductScreenShots : SeriesControlBase
    {
        public SeriesMarketplaceStoreProductScreenShots()
		{
            this.Loaded += new RoutedEventHandler(OnLoaded);
		}

        static SeriesMarketplaceStoreProductScreenShots()
        {
            // Overriding the default style key makes WPF look up a style for this type instead of
            // the base control's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreProductScreenShots), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreProductScreenShots)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
