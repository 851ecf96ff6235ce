/*
 * Defines a WPF control with no members of its own, for the calendar preview list.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public class SELLARIOOutlookCalendarPreviewList : System.Windows.Controls.Control
    {
        static SELLARIOOutlookCalendarPreviewList()
        {
            // Keys the default style by this type rather than Control, so WPF applies a style made
            // for it.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOOutlookCalendarPreviewList), new System.Windows.FrameworkPropertyMetadata(typeof(SELLARIOOutlookCalendarPreviewList)));

        }
    }
}
