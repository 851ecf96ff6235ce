/*
 * Styled control listing the personal wishlist entries, without logic in code. The static
 * constructor sets this type as its default style key.
 */
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMyWishlistEntries : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalMyWishlistEntries()
        {
        }

        static SeriesMarketplacePersonalMyWishlistEntries()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMyWishlistEntries), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMyWishlistEntries)));
        }
    }
}
