using System.Windows;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Dialog for a support request of the level given to the constructor, placed in the center by
    /// the account context. Its look comes from the default style keyed to this type.
    /// </summary>
    public class SeriesMPCreateSupportRequest : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private MBSv6OnlineSupportRequestType _RequestType;
        public MBSv6OnlineSupportRequestType RequestType
        {
            get { return _RequestType; }
        }

        public SeriesMPCreateSupportRequest(MBSv6OnlineSupportRequestType requestType)
        {
            _RequestType = requestType;
        }

        static SeriesMPCreateSupportRequest()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMPCreateSupportRequest), new FrameworkPropertyMetadata(typeof(SeriesMPCreateSupportRequest)));
        }
    }
}
