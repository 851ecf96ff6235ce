/*
 * Defines a WPF control with no members of its own, for the contact preview list.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public class SELLARIOOutlookContactPreviewList : System.Windows.Controls.Control
    {
        static SELLARIOOutlookContactPreviewList()
        {
            // Keys the default style by this type rather than Control, so WPF applies a style made
            // for it.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOOutlookContactPreviewList), new System.Windows.FrameworkPropertyMetadata(typeof(SELLARIOOutlookContactPreviewList)));

        }
    }
}
