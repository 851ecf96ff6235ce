/*
 * A logic-free control whose static constructor keys the default style to this type, so its
 * template comes from the style defined for it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerCreateJournal : Control
    {
        static SeriesOrganizerCreateJournal()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateJournal),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateJournal)));
        }

        public SeriesOrganizerCreateJournal()
        {
        }
    }
}
