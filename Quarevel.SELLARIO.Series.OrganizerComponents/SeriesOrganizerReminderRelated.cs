using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
    /// Reminder panel whose content comes only from its default style.
    /// </summary>
    public class SeriesOrganizerReminderRelated : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesOrganizerReminderRelated()
        {

        }

        static SeriesOrganizerReminderRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerReminderRelated),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerReminderRelated)));
        }
    }
}
