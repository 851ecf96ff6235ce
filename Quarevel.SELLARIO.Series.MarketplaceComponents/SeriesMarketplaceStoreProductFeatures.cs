using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Feature part of the product page, bound to the selected product of the result context. Its look
    /// comes from the default style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceStoreProductFeatures : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMarketplaceStoreProductFeatures()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreProductFeatures), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreProductFeatures)));
        }
    }
}
