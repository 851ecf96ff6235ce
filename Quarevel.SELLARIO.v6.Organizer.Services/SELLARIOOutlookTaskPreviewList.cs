/*
 * Defines a WPF control with no members, for the task preview list.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public class SELLARIOOutlookTaskPreviewList : System.Windows.Controls.Control
    {
        static SELLARIOOutlookTaskPreviewList()
        {
            // Keys the default style by this type rather than Control, so WPF applies a style made
            // for it.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOOutlookTaskPreviewList), new System.Windows.FrameworkPropertyMetadata(typeof(SELLARIOOutlookTaskPreviewList)));

        }
    }
}
