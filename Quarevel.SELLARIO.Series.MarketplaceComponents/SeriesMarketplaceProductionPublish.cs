/*
 * Edit pane of the SolutionPublish step page, which shows only the solution list beside it; its
 * template defines its content.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
	public class SeriesMarketplaceProductionPublish : SeriesControlBase {

		public SeriesMarketplaceProductionPublish() : 
			base() {
        }

		static SeriesMarketplaceProductionPublish() {
            // Ties the default style to this type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionPublish), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionPublish)));
        }

    }
}
