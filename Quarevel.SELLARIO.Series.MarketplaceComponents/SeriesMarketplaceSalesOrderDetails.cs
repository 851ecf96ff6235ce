using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Edit part of the orders tab, bound to the selected order of the account context. Its look comes
    /// from the default style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceSalesOrderDetails : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMarketplaceSalesOrderDetails()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceSalesOrderDetails), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceSalesOrderDetails)));
        }
    }
}
