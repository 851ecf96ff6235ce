/*
 * Declares a templated control whose only code makes WPF look up a default style keyed by its own
 * type, so its template and look come entirely from that style.
 */
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    using System.Windows;
    using System.Windows.Controls;
    using Quarevel.SELLARIO.Series.Controls.Base;

    public class SeriesOrganizerContactRelated : SeriesControlBase
    {
        public SeriesOrganizerContactRelated()
            : base()
        {
        }

        static SeriesOrganizerContactRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOrganizerContactRelated), new FrameworkPropertyMetadata(typeof(SeriesOrganizerContactRelated)));
        }


    }
}
