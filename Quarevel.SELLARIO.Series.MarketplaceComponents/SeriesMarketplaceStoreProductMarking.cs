using System;
using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Dialog for marking the image of the product ProductGUID as incorrect. Its look comes from the
    /// default style keyed to this type.
    /// </summary>
    public class SeriesMarketplaceStoreProductMarking : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private Guid _ProductGUID;
        public Guid ProductGUID
        {
            get { return _ProductGUID; }
            set { _ProductGUID = value; }
        }

        static SeriesMarketplaceStoreProductMarking()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreProductMarking), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreProductMarking)));
        }
    }
}
