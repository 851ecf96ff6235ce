/*
 * Shows a reminder-creation view. The constructor keeps the given SeriesAddReminderContext, and
 * once the template is applied the context becomes the DataContext, so the template's bindings
 * read from it. A null context leaves the DataContext as inherited from the parent.
 */
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerCreateReminder : SeriesControlBase
    {
        private SeriesAddReminderContext _ctx;

        public SeriesOrganizerCreateReminder(SeriesAddReminderContext ctx)
        {
            _ctx = ctx;
        }

        static SeriesOrganizerCreateReminder()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateReminder),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateReminder)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (_ctx != null)
                DataContext = _ctx;
        }
    }
}
