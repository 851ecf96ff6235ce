using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Store page with the spotlight products of the result context. Its look comes from the default
    /// style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceStoreSpotlights : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplaceStoreSpotlights(SeriesMarketplaceResultContext context)
        {
            DataContext = context;
        }

        static SeriesMarketplaceStoreSpotlights()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreSpotlights), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreSpotlights)));
        }
    }
}
