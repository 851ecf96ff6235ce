using System.Linq;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// Process search whose create-process button is hidden unless the user holds the CreateProcess
    /// direct permission.
    /// </summary>
    public class SeriesBusinessProcessSearch: SeriesControlBase
    {

        private static ControlTemplate _template;

        /// <summary>
        /// The template lists the processes of the frame's SeriesProcessContext; its buttons send
        /// "NewProcess", "BusinessProcessOverview" (the overview of the selected process) and
        /// "BusinessProcessDesigner" (the designer page).
        /// </summary>
        public SeriesBusinessProcessSearch()
        {
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<DockPanel Margin='65,25,35,25'>" +
                    "<TextBlock DockPanel.Dock='Top' Text='Processes' FontSize='24' Margin='0,0,0,10' />" +
                    "<StackPanel DockPanel.Dock='Top' Orientation='Horizontal' Margin='0,0,0,10'>" +
                    "<el:SeriesFunctionButton x:Name='btnCreateProcess' Title='new Process' SeriesButtonCommand='NewProcess' Margin='0,0,5,0' />" +
                    "<el:SeriesFunctionButton Title='open' SeriesButtonCommand='BusinessProcessOverview' Margin='0,0,5,0' />" +
                    "<el:SeriesFunctionButton Title='designer' SeriesButtonCommand='BusinessProcessDesigner' />" +
                    "</StackPanel>" +
                    "<ListBox ItemsSource='{Binding ProcessItems}' SelectedItem='{Binding SelectedProcess}' DisplayMemberPath='Title' />" +
                    "</DockPanel>");
            }
            this.Template = _template;
        }

        static SeriesBusinessProcessSearch()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessProcessSearch),
                new FrameworkPropertyMetadata(typeof(SeriesBusinessProcessSearch)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Controls.Base.SeriesButtonBase btn = (this.Template.FindName("btnCreateProcess", this) as Controls.Base.SeriesButtonBase);
            if (btn != null)
            {
                // Checked once when the template is applied; later permission changes neither show
                // nor hide the button.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(p => p.Permission == DirectUserPermission.Create_Process).FirstOrDefault() == null)
                {
                    btn.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
