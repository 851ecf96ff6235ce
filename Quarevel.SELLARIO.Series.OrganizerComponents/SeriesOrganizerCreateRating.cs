/*
 * An empty control. Its static constructor points the default style key at this type, so the style
 * written for it supplies the whole look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerCreateRating : Control
    {
        static SeriesOrganizerCreateRating()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateRating),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateRating)));
        }

        public SeriesOrganizerCreateRating()
        {
        }
    }
}
