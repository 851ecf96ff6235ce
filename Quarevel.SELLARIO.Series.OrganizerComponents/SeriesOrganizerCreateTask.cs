/*
 * Hosts a templated control built around an add-task context passed to its constructor; applying
 * the template sets that context as DataContext so the template's bindings read and write it.
 */
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    using System.Windows;
    using System.Windows.Controls;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.v6.Storage.Services;
    using Quarevel.SELLARIO.v6.Security.Services;

    public class SeriesOrganizerCreateTask : SeriesControlBase
    {
        private SeriesAddTaskContext _ctx;
        public SeriesOrganizerCreateTask(SeriesAddTaskContext ctx)
            : base()
        {
            _ctx = ctx;

        }

        static SeriesOrganizerCreateTask()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOrganizerCreateTask), new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateTask)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Skipped for a null context, which leaves an inherited DataContext in effect.
            if (this._ctx != null) this.DataContext = this._ctx;
        }


    }
}
