/*
 * Hosts a templated control that receives an add-appointment context at construction and, once its
 * template is applied, makes that context its DataContext so template bindings resolve against it.
 */
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    using System.Windows;
    using System.Windows.Controls;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.v6.Storage.Services;
    using Quarevel.SELLARIO.v6.Security.Services;

    public class SeriesOrganizerCreateAppointment : SeriesControlBase
    {
        private SeriesAddAppointmentContext _ctx;
        public SeriesOrganizerCreateAppointment(SeriesAddAppointmentContext ctx)
            : base()
        {
            _ctx = ctx;

        }

        static SeriesOrganizerCreateAppointment()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOrganizerCreateAppointment), new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateAppointment)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A null context leaves any inherited DataContext in place.
            if (this._ctx != null) this.DataContext = this._ctx;


        }
    }
}
