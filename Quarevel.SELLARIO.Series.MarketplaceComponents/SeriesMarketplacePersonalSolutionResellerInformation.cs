/*
 * Styled control for reseller information on a solution. It adds no behaviour, and the static
 * constructor makes the default template resolve by this type rather than by SeriesControlBase.
 */
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplacePersonalSolutionResellerInformation : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplacePersonalSolutionResellerInformation()
        {
        }

        static SeriesMarketplacePersonalSolutionResellerInformation()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePersonalSolutionResellerInformation), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePersonalSolutionResellerInformation)));
        }
    }
}
