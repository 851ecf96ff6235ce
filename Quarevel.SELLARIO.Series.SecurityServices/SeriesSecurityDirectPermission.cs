/*
 * An action panel with a combo box of every DirectUserPermission value and an assign button. The
 * template is parsed once into a static field. OnApplyTemplate fills the combo and wires the
 * button, and the click handler takes the selected user from the panel's DataContext and asks the
 * user service to grant the chosen permission.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Action panel of the page "User Management": grants the selected user one of the direct
    /// permissions (create processes, use the marketplace ...). It works on the page context, a
    /// SeriesUserContext.
    /// </summary>
    public class SeriesSecurityDirectPermission : SeriesControlBase
    {
        private static ControlTemplate _template;
        /// <summary>
        /// Kept from OnApplyTemplate so the click handler can read the chosen value.
        /// </summary>
        private ComboBox _permissions;

        public SeriesSecurityDirectPermission()
        {
            if (_template == null)
            {
                _template = (ControlTemplate)XamlReader.Parse(
                    "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' TargetType='Control'>" +
                    "<StackPanel Margin='5'>" +
                    "<TextBlock Text='Direct Permission' FontWeight='Bold' />" +
                    "<ComboBox Name='cmbPermission' Margin='0,3,0,3' />" +
                    "<Button Name='btnAssign' Content='Assign to User' HorizontalAlignment='Left' />" +
                    "</StackPanel></ControlTemplate>");
            }
            Template = _template;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _permissions = this.Template.FindName("cmbPermission", this) as ComboBox;
            if (_permissions != null)
            {
                // Enum.GetValues supplies the items, so the selected item can be cast back to the
                // enum type on assign.
                _permissions.ItemsSource = Enum.GetValues(typeof(DirectUserPermission));
            }
            Button assign = this.Template.FindName("btnAssign", this) as Button;
            if (assign != null)
            {
                assign.Click += new RoutedEventHandler(OnAssign);
            }
        }

        private void OnAssign(object sender, RoutedEventArgs e)
        {
            SeriesUserContext ctx = DataContext as SeriesUserContext;
            // Any missing piece, such as a data context of another type, no user selected or
            // nothing chosen, ends the click silently.
            if (ctx == null || ctx.SelectedUser == null || _permissions == null || _permissions.SelectedItem == null)
            {
                return;
            }
            SELLARIOUser.AssignUserDirectPermission(ctx.SelectedUser.GUID, (DirectUserPermission)_permissions.SelectedItem);
        }
    }
}
