using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
    /// Note panel defined only through its default style.
    /// </summary>
    public class SeriesOrganizerNoteRelated : SeriesControlBase
    {
        public SeriesOrganizerNoteRelated()
        {

        }

        static SeriesOrganizerNoteRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerNoteRelated),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerNoteRelated)));
        }
    }
}
