using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Store page with the announcements loaded by the result context. Its look comes from the default
    /// style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceStoreAnnouncements : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMarketplaceStoreAnnouncements()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreAnnouncements), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreAnnouncements)));
        }
    }
}
