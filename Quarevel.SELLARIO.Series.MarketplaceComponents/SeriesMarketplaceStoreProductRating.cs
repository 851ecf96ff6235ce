using System;
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Dialog for rating the product ProductGUID. Its look comes from the default style keyed to this
    /// type.
    /// </summary>
    public class SeriesMarketplaceStoreProductRating : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private Guid _ProductGUID;
        public Guid ProductGUID
        {
            get { return _ProductGUID; }
            set { _ProductGUID = value; }
        }

        static SeriesMarketplaceStoreProductRating()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreProductRating), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreProductRating)));
        }
    }
}
