/*
 * Defines a WPF control with no members, for the note preview list.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public class SELLARIOOutlookNotePreviewList : System.Windows.Controls.Control
    {
        static SELLARIOOutlookNotePreviewList()
        {
            // Keys the default style by this type rather than Control, so WPF applies a style made
            // for it.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOOutlookNotePreviewList), new System.Windows.FrameworkPropertyMetadata(typeof(SELLARIOOutlookNotePreviewList)));

        }
    }
}
