/*
 * Declares a plain WPF Control rather than a SeriesControlBase, whose only code points its default
 * style key at its own type, so its content comes from that style.
 */
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    using System.Windows;
    using System.Windows.Controls;

    public class SeriesOrganizerCreateAnnouncement : Control
    {
        static SeriesOrganizerCreateAnnouncement()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOrganizerCreateAnnouncement), new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateAnnouncement)));
        }

        public SeriesOrganizerCreateAnnouncement()
            : base()
        {
        }
    }
}
