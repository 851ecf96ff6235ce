using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Tab page of the developer account for buying online credit points. Its look comes from the
    /// default style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceSaleBuyOnlineMoney : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMarketplaceSaleBuyOnlineMoney()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceSaleBuyOnlineMoney), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceSaleBuyOnlineMoney)));
        }
    }
}
