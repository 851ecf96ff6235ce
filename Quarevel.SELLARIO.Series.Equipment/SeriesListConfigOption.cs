/*
 * Builds an app configuration context for the current mandant and user each time the control is
 * loaded, picks the entry whose GUID equals the running host's app configuration, and binds the
 * control to it only when such an entry exists. Save commands routed to the control are answered
 * by saving that context.
 */
using System.Linq;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Controls.Primitives;


namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesListConfigOption : SeriesControlBase
    {

        private MBSv6AppConfigContext ctx = null;

        public SeriesListConfigOption()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesListConfigOption()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesListConfigOption), new FrameworkPropertyMetadata(typeof(SeriesListConfigOption)));
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        #region constructor initialize services

        private void InitializeComponents()
        {
            RegisterCommands();
            RegisterContext();
        }

        private void RegisterContext()
        {
            ctx = new MBSv6AppConfigContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, true);
            ctx.LoadOptionsConfiguration();
            // FirstOrDefault gives null when no loaded entry matches the host's GUID; the check
            // below then leaves DataContext untouched.
            ctx.SelectedAppConfig = ctx.AppConfigItems.Where(item => item.GUID == MBSv6AppHostServicesInstance.ME.AppConfig.GUID).FirstOrDefault();

            if (ctx != null && ctx.SelectedAppConfig != null)
            {
                this.DataContext = ctx;
            }
        }

        private void RegisterCommands()
        {
            // Clearing first means a repeated Loaded replaces the Save binding instead of adding a
            // second one.
            this.CommandBindings.Clear();

            // save
            CommandBinding saveBinding = new CommandBinding(SeriesCommands.Save);
            saveBinding.Executed += new ExecutedRoutedEventHandler(OnSave);
            this.CommandBindings.Add(saveBinding);
        }

        #endregion


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// ctx is assigned in the same Loaded pass that adds this binding.
        /// </summary>
        private void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            ctx.Save();
        }
    }

}
