using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Related part of the orders tab: the items of the selected order. Its look comes from the default
    /// style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceSalesOrderItems : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMarketplaceSalesOrderItems()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceSalesOrderItems), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceSalesOrderItems)));
        }
    }
}
