/*
 * Edit pane of the SolutionDefinition step page; with no logic of its own, everything it shows
 * comes from its template.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Equipment;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
    public class SeriesMarketplaceProductionDefine : SeriesControlBase {

		public SeriesMarketplaceProductionDefine() : 
            base() {
        }

		static SeriesMarketplaceProductionDefine() {
            // Without this override, the base class's default style would apply.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionDefine), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionDefine)));
        }
	}
}
