/*
 * Styled control for the details of one order. It adds no logic, and its static constructor makes
 * WPF pick the default style registered for this type.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalMyOrderDetails : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalMyOrderDetails()
        {
        }

        static SeriesMarketplacePersonalMyOrderDetails()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalMyOrderDetails), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalMyOrderDetails)));
        }
    }
}
