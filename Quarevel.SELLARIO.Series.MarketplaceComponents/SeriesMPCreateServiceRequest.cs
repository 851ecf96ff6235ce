using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Dialog for a new service request, placed in the center by the account context. Its look comes
    /// from the default style keyed to this type.
    /// </summary>
    public class SeriesMPCreateServiceRequest : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        static SeriesMPCreateServiceRequest()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMPCreateServiceRequest), new FrameworkPropertyMetadata(typeof(SeriesMPCreateServiceRequest)));
        }
    }
}
