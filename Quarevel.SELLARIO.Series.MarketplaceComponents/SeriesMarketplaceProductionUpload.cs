/*
 * Edit pane of the SolutionConstruction step page, shown with the solution's forms, columns,
 * associations, custom controls and custom events, where New and Delete are hidden.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
	public class SeriesMarketplaceProductionUpload : SeriesControlBase {


		public SeriesMarketplaceProductionUpload() : 
			base() {
			Loaded += new System.Windows.RoutedEventHandler(OnLoaded);
			}

        

		static SeriesMarketplaceProductionUpload() {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductionUpload), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductionUpload)));
        }

		/// <summary>
		/// Loaded fires again after each unload and reload, so work put here must allow repeats.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e) {
            
        }
    }
}
