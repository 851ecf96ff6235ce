/*
 * Declares a control with no logic or state. The static constructor keys its default style to this
 * type, so WPF takes its template from the theme style written for it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerCreateConversation : Control
    {
        static SeriesOrganizerCreateConversation()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateConversation),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateConversation)));
        }

        public SeriesOrganizerCreateConversation()
        {
        }
    }
}
