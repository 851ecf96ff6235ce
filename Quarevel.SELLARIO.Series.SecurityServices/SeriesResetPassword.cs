/*
 * A control that changes the signed-in user's password. The constructor gives it a template parsed
 * from XAML once and shared by every instance. OnApplyTemplate wires the button, and the click
 * handler reads the three password boxes by name, checks them and passes the new password to the
 * user service.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Lets the signed-in user change the password: the current password must match, the new one
    /// must not be empty and must be typed twice alike.
    /// </summary>
    public class SeriesResetPassword : SeriesControlBase
    {
        /// <summary>
        /// Static, so the XAML is parsed only on the first construction.
        /// </summary>
        private static ControlTemplate _template;

        public SeriesResetPassword()
        {
            if (_template == null)
            {
                _template = (ControlTemplate)XamlReader.Parse(
                    "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' TargetType='Control'>" +
                    "<StackPanel Margin='5' MinWidth='200'>" +
                    "<TextBlock Text='Current Password' /><PasswordBox Name='pwdOld' />" +
                    "<TextBlock Text='New Password' /><PasswordBox Name='pwdNew' />" +
                    "<TextBlock Text='Repeat New Password' /><PasswordBox Name='pwdRepeat' />" +
                    "<Button Name='btnChange' Content='Change Password' Margin='0,5,0,0' HorizontalAlignment='Left' />" +
                    "</StackPanel></ControlTemplate>");
            }
            Template = _template;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Button change = this.Template.FindName("btnChange", this) as Button;
            if (change != null)
            {
                change.Click += new RoutedEventHandler(OnChange);
            }
        }

        private string Typed(string name)
        {
            PasswordBox box = this.Template.FindName(name, this) as PasswordBox;
            // A missing box reads as empty; for the new password that fails the check below.
            return box != null ? box.Password : string.Empty;
        }

        private void OnChange(object sender, RoutedEventArgs e)
        {
            SELLARIOUser user = GlobalSecurityConfiguration.Instance.CurrentUser;
            if (user == null)
            {
                // With no one signed in, the click does nothing and shows no message.
                return;
            }
            // The typed password is hashed and compared with the stored value on the current user
            // object.
            if (SELLARIOPasswordGenerator.HashPassword(Typed("pwdOld")) != user.Password)
            {
                MessageBox.Show("The current password is wrong.");
                return;
            }
            string newPassword = Typed("pwdNew");
            if (string.IsNullOrEmpty(newPassword) || newPassword != Typed("pwdRepeat"))
            {
                MessageBox.Show("Please type the new password twice.");
                return;
            }
            SELLARIOUser changed = SELLARIOUser.SetPassword(user.GUID, newPassword);
            if (changed != null)
            {
                // The signed-in user is replaced by the returned one, so a later change compares
                // against the new stored password; when the service returns null, no message is
                // shown.
                GlobalSecurityConfiguration.Instance.CurrentUser = changed;
                MessageBox.Show("Your password has been changed.");
            }
        }
    }
}
