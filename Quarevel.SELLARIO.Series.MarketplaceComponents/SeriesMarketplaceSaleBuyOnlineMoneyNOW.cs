using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Dialog for buying online credit points, placed in the center by the account context. Its look
    /// comes from the default style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceSaleBuyOnlineMoneyNOW : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMarketplaceSaleBuyOnlineMoneyNOW()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceSaleBuyOnlineMoneyNOW), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceSaleBuyOnlineMoneyNOW)));
        }
    }
}
