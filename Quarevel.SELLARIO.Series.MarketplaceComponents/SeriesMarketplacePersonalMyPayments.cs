/*
 * Styled control for the personal payments view. Its look comes entirely from the default style
 * that the static constructor keys to this type.
 */
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMyPayments : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalMyPayments()
        {

        }

        static SeriesMarketplacePersonalMyPayments()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMyPayments), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMyPayments)));
        }

    }
}
