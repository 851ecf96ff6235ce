/*
 * Declares a SeriesControlBase with no state of its own. The static constructor keys its default
 * style to this type, and OnApplyTemplate only forwards to the base class.
 */
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerCreateNote : SeriesControlBase
    {
        public SeriesOrganizerCreateNote()
        {

        }

        static SeriesOrganizerCreateNote()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateNote),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateNote)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
