/*
 * Defines a WPF control with no members, for the mail preview list.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public class SELLARIOOutlookMailPreviewList : System.Windows.Controls.Control
    {
        static SELLARIOOutlookMailPreviewList()
        {
            // Keys the default style by this type rather than Control, so WPF applies a style made
            // for it.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOOutlookMailPreviewList), new System.Windows.FrameworkPropertyMetadata(typeof(SELLARIOOutlookMailPreviewList)));

        }
    }
}
