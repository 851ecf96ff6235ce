using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
    /// Overview shown in the organizer page list; its template defines all content.
    /// </summary>
    public class SeriesOrganizerRoutingOverview : SeriesControlBase
    {
        public SeriesOrganizerRoutingOverview()
        {

        }

        static SeriesOrganizerRoutingOverview()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerRoutingOverview),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerRoutingOverview)));
        }
    }
}
