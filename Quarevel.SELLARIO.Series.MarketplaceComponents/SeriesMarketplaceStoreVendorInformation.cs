/*
 * Declares a templated control for vendor information with no behavior of its own. Its static
 * constructor overrides the default style key, so WPF applies the style defined for this exact
 * type.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceStoreVendorInformation : SeriesControlBase
    {
        public SeriesMarketplaceStoreVendorInformation()
		{
        }

        static SeriesMarketplaceStoreVendorInformation()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreVendorInformation), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreVendorInformation)));
        }
    }
}
