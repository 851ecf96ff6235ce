using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Store page with the newest products of the result context. Its look comes from the default style
    /// keyed to this type.
    /// </summary>
    public class SeriesMarketplaceStoreNewReleases : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesMarketplaceStoreNewReleases(SeriesMarketplaceResultContext context)
        {
            DataContext = context;
        }

        static SeriesMarketplaceStoreNewReleases()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreNewReleases), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreNewReleases)));
        }
    }
}
