/*
 * Search control whose display comes from its template; its Loaded handler is empty, and its
 * OnApplyTemplate override only calls the base.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents {
    public class SeriesMarketplaceSearch : SeriesControlBase {

		public SeriesMarketplaceSearch() : 
			base() {
			Loaded += new System.Windows.RoutedEventHandler(OnLoaded);
			}
		static SeriesMarketplaceSearch() {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceSearch), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceSearch)));
        }
		/// <summary>
		/// Loaded can fire more than once during the control's life, so work added here must allow
		/// repeats.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e) {

		}
		/// <summary>
		/// WPF calls this each time a new template is applied; the base call keeps whatever
		/// template handling SeriesControlBase does.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
		}
	}
}
