using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
    /// Task panel with no behaviour of its own; its default style supplies the look.
    /// </summary>
    public class SeriesOrganizerTaskRelated : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        public SeriesOrganizerTaskRelated()
        {

        }

        static SeriesOrganizerTaskRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerTaskRelated),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerTaskRelated)));
        }
    }
}
