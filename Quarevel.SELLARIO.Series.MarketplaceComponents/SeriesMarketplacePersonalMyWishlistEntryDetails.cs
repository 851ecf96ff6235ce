/*
 * Styled control for a single wishlist entry. It holds no logic, and the static constructor points
 * WPF's default style lookup at this type instead of at the base class.
 */
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMyWishlistEntryDetails : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalMyWishlistEntryDetails()
        {
        }

        static SeriesMarketplacePersonalMyWishlistEntryDetails()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMyWishlistEntryDetails), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMyWishlistEntryDetails)));
        }
    }
}
