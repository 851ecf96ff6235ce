/*
 * Shows a product's ratings and comments in a sliding list from the control template. When the
 * template is applied, the element named "list" gets an item template. SeriesMarketplaceHelper
 * supplies the template text, and SeriesHelper builds the template from that string.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceStoreProductRatingsComments : SeriesControlBase
    {
        public SeriesMarketplaceStoreProductRatingsComments()
		{
            this.Loaded += new RoutedEventHandler(OnLoaded);
		}

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        static SeriesMarketplaceStoreProductRatingsComments()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreProductRatingsComments), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreProductRatingsComments)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no SeriesSlidingList named "list", the cast gives null and the
            // list's item template is not set.
            SeriesSlidingList list = base.Template.FindName("list", this) as SeriesSlidingList;
            if (list != null)
            {
                list.ItemTemplate = SeriesHelper.GetDataTemplateByString(SeriesMarketplaceHelper.GetRatingTemplate());
            }
        }
    }
}
