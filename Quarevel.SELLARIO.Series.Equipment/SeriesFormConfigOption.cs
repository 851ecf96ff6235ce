using System.Windows;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.AppHostServices;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// Options panel of the form that is currently shown (page layout, list type, columns), with a
    /// Save command; the form counterpart of SeriesListConfigOption.
    /// </summary>
    public class SeriesFormConfigOption : SeriesControlBase
    {
        private MBSv6FormConfigContext ctx = null;

        public SeriesFormConfigOption()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesFormConfigOption()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFormConfigOption), new FrameworkPropertyMetadata(typeof(SeriesFormConfigOption)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can run more than once; clearing first keeps a second Save binding from being
            // added.
            this.CommandBindings.Clear();
            CommandBinding saveBinding = new CommandBinding(SeriesCommands.Save);
            saveBinding.Executed += new ExecutedRoutedEventHandler(OnSave);
            this.CommandBindings.Add(saveBinding);
            CommandBinding designerBinding = new CommandBinding(SeriesCommands.AssignPageControl);
            designerBinding.Executed += new ExecutedRoutedEventHandler(OnAssignPageControl);
            this.CommandBindings.Add(designerBinding);

            if (ctx == null)
            {
                // The context reads the current form of the host itself.
                ctx = new MBSv6FormConfigContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                this.DataContext = ctx;
            }
        }

        private void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            ctx.Save();
        }

        /// <summary>
        /// Opens the page designer of the form shown; its Back returns to the form.
        /// </summary>
        private void OnAssignPageControl(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesHelper.ClearCenter();
            SeriesHelper.SetContent(new SeriesAdminPageDesigner(MBSv6AppHostServicesInstance.ME.Form));
        }

        public override void Dispose()
        {
            base.Dispose();
            if (ctx != null)
            {
                ctx.Dispose();
            }
        }
    }
}
