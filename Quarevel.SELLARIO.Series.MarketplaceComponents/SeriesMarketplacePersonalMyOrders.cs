/*
 * Styled control for the personal order list with no code of its own. The static constructor keys
 * its default template to this class.
 */
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMyOrders : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalMyOrders()
        {
        }

        static SeriesMarketplacePersonalMyOrders()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMyOrders), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMyOrders)));
        }
    }
}
