/*
 * Edit pane of the SolutionPlan step page, shown with the Categories and Keywords lists; its
 * display comes only from its template.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
	public class SeriesMarketplaceProductionPlan : SeriesControlBase {


		public SeriesMarketplaceProductionPlan() : 
            base() {
        }

		static SeriesMarketplaceProductionPlan() {
            // Picks the style keyed by this type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionPlan), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionPlan)));
        }
    }
}
