using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Action panel for proposing a wishlist entry. Its look comes from the default style keyed to this
    /// type.
    /// </summary>
    public class SeriesMarketplaceStoreAddProposal : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMarketplaceStoreAddProposal()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreAddProposal), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreAddProposal)));
        }
    }
}
