/*
 * Product publishing screen built around a production context handed in by the caller. It becomes
 * the data source once the template is applied. It answers the global "CancelPublish" command by
 * leaving the center area, and stops listening either then or on Dispose. When the template is
 * applied, it fills the template panel "MarketplaceLists" with one expander per related list. Each
 * expander holds a list container bound by property name to the items and selection it shows.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

// Custom
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;

using Quarevel.SELLARIO.Series.Controls.List;

using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
	public class SeriesMarketplaceProductPublish : SeriesControlBase
	{
        private SeriesMarketplaceProductionContext _ctx;
        private Quarevel.SELLARIO.Series.Infrastructure.OnlineServices.MBSv6MPSolution _Solution;
        public Quarevel.SELLARIO.Series.Infrastructure.OnlineServices.MBSv6MPSolution Solution
        {
            get { return _Solution; }
            set { _Solution = value; }
        }

        /// <summary>
        /// The handler is attached to the global button event here and detached when
        /// "CancelPublish" is handled or the screen is disposed (Escape or a click beside it).
        /// </summary>
        public SeriesMarketplaceProductPublish(SeriesMarketplaceProductionContext ctx)
        {
            _ctx = ctx;
            SeriesGlobalContext.ME.RunButtonClick +=new SeriesButtonWorker(OnClick);
        }

        static SeriesMarketplaceProductPublish()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceProductPublish), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceProductPublish)));
        }

        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;
            // Handled is set before the center is cleared, so later listeners on the shared event
            // skip this cancel.
            if (e.Command == "CancelPublish")
            {
                SeriesGlobalContext.ME.RunButtonClick-=new SeriesButtonWorker(OnClick);
                e.Handled = true;
                SeriesHelper.ClearCenter();
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Detaching again after "CancelPublish" already did is harmless, because removing a
            // delegate that is not attached does nothing.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // With a null context, DataContext is left alone and keeps whatever the element tree
            // passes down.
            if (this._ctx != null)
            {
                DataContext = _ctx;
            }

            // Container
            Panel MarketplaceLists = Template.FindName("MarketplaceLists", this) as Panel;
            // If the template has no panel with this name, no related lists are built.
            if (MarketplaceLists != null)
            {
                List<MBSv6RelatedList> ListCollection = new List<MBSv6RelatedList> {
					new MBSv6RelatedList(){ Title="Features", ItemsSource="FeatureItems", SelectedItem="SelectedFeature", ItemType="feature", AddType=null, IsNewVisible=false, IsDeleteVisible=false},
					new MBSv6RelatedList(){ Title="Product Images", ItemsSource="ImageItems", SelectedItem="SelectedImage", ItemType="image", AddType=null, IsNewVisible=false, IsDeleteVisible=false},
					new MBSv6RelatedList(){ Title="Categories", ItemsSource="CategoryItems", SelectedItem="SelectedCategory", ItemType="category", AddType=null, IsNewVisible=false, IsDeleteVisible=false},
					new MBSv6RelatedList(){ Title="Keywords", ItemsSource="KeywordItems", SelectedItem="SelectedKeyword", ItemType="keyword", AddType=null, IsNewVisible=false, IsDeleteVisible=false},
					new MBSv6RelatedList(){ Title="Linked Products", ItemsSource="RelatedProductItems", SelectedItem="SelectedRelatedProduct", ItemType="linkedproduct", AddType=null, IsNewVisible=false, IsDeleteVisible=false},
					new MBSv6RelatedList(){ Title="Wishlist Assignments", ItemsSource="WishlistItems", SelectedItem="SelectedWishlist", ItemType="wishlist", AddType=null, IsNewVisible=false, IsDeleteVisible=false}
				};

                // Each entry becomes an expanded section separated by a 5-unit bottom margin. For
                // example, "Features" gets that header and a list view bound to "FeatureItems",
                // with its selection bound to "SelectedFeature".
                foreach (MBSv6RelatedList item in ListCollection)
                {
                    SeriesExpanderBase e = new SeriesExpanderBase();
                    e.Margin = new Thickness(0, 0, 0, 5);
                    e.IsExpanded = true;
                    e.Header = item.Title;
                    SeriesListContainer slc = new SeriesListContainer();
                    slc.IsRelatedList = true;
                    // The title is left empty because the expander header already shows it.
                    slc.Title = string.Empty;
                    slc.ListType = SeriesListType.ListView;
                    // Only the two binding names reach the container; the entry's Title goes to
                    // the expander header.
                    slc.ItemsSourceBinding = item.ItemsSource;
                    slc.SelectedItemBinding = item.SelectedItem;
                    e.Content = slc;
                    MarketplaceLists.Children.Add(e);
                }

            }
        }
    }
}
