/*
 * Holds no behavior of its own. Its look comes from the default style, which the static
 * constructor keys to this type instead of to Control.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerCreateTaxonomy : Control
    {
        static SeriesOrganizerCreateTaxonomy()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateTaxonomy),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateTaxonomy)));
        }

        public SeriesOrganizerCreateTaxonomy()
        {
        }
    }
}
