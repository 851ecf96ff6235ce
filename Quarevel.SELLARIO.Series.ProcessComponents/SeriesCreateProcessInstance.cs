/*
 * Provides the form for starting a new process instance. Each template application creates a fresh
 * SeriesAddProcessInstanceContext for the current mandant and user, loads its processes, and binds
 * it as the DataContext. Unloading the control disposes whatever context is current.
 */
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure.Plugins;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesCreateProcessInstance : SeriesControlBase
    {
        private SeriesAddProcessInstanceContext ctx = null;

        public SeriesCreateProcessInstance()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        static SeriesCreateProcessInstance()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesCreateProcessInstance), new FrameworkPropertyMetadata(typeof(SeriesCreateProcessInstance)));
        }

        /// <summary>
        /// Loading needs no work, because all setup happens in OnApplyTemplate.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Once the form leaves the center its context is detached, so it cannot start its instance
        /// again for a later form's click.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.ctx != null)
            {
                this.ctx.Dispose();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A new context replaces any earlier one each time the template is applied; only the
            // latest context is disposed on unload.
            this.ctx = new SeriesAddProcessInstanceContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            this.ctx.LoadProcesss();

            if (this.Template != null && this.ctx != null)
            {
                // The context becomes the DataContext only once a template exists, so bindings in
                // the template see the loaded processes.
                this.DataContext = ctx;
            }
        }
    }
}
