/*
 * Styled control for the personal credit balance with no code of its own. Its static constructor
 * makes WPF resolve its default style by this type instead of by the base type.
 */
using System.Windows;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalCreditBalance : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalCreditBalance()
        {
        }

        static SeriesMarketplacePersonalCreditBalance()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalCreditBalance), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalCreditBalance)));
        }
    }
}
