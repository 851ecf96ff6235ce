/*
 * Fills the Related slot of the SolutionPricing step page, beside the pricing edit pane; its
 * template alone defines what it shows.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
	public class SeriesMarketplaceProductionPricingCostsCalc : SeriesControlBase {


		public SeriesMarketplaceProductionPricingCostsCalc() : 
            base() {
        }

		static SeriesMarketplaceProductionPricingCostsCalc() {
            // Style lookup uses this type, not the base class.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionPricingCostsCalc), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionPricingCostsCalc)));
        }
    }
}
