/*
 * Styled control for the personal feedback list with no behaviour in code. The static constructor
 * keys its default style to this type.
 */
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMyFeedbacks : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalMyFeedbacks()
        {
        }

        static SeriesMarketplacePersonalMyFeedbacks()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMyFeedbacks), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMyFeedbacks)));
        }
    }
}
