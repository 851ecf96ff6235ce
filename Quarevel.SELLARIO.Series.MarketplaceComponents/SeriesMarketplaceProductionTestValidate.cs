/*
 * Edit pane of the SolutionTestValidation step page, paired with a test result control in the
 * Related slot; its template supplies all content.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
	public class SeriesMarketplaceProductionTestValidate : SeriesControlBase {
		public SeriesMarketplaceProductionTestValidate() : 
			base() {
		}

		static SeriesMarketplaceProductionTestValidate() {
            // Registers this type as its own style key.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionTestValidate), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionTestValidate)));
        }

    }
}
