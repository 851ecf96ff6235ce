/*
 * Form for entering name, birthday and e-mail, pre-filled from the current user. On a valid
 * "CreateDeveloperAccount" submit it moves on to the marketplace entry chosen by the constructor's
 * command and clears the center content. It listens to the global button event from Loaded onward
 * and stops listening only after that successful submit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceCreateDeveloperAccount : SeriesControlBase
    {
        /// <summary>
        /// Passed unchanged to DisplayMarketplaceEntry after a successful submit.
        /// </summary>
        string command = string.Empty;


        public SeriesMarketplaceCreateDeveloperAccount(string cmd)
        {
            this.command = cmd;
            this.Loaded += OnLoaded;
        }

        static SeriesMarketplaceCreateDeveloperAccount()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceCreateDeveloperAccount),
                new FrameworkPropertyMetadata(typeof(SeriesMarketplaceCreateDeveloperAccount)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handler is added on every Loaded and removed only after a successful submit.
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
            SeriesEditControl editName = this.Template.FindName("editFullName", this) as SeriesEditControl;
            SeriesEditControl editBirthday = this.Template.FindName("editBirthday", this) as SeriesEditControl;
            SeriesEditControl editEMail = this.Template.FindName("editEMail", this) as SeriesEditControl;

            // Fields are looked up in the template by name, and if any is missing nothing is
            // pre-filled. First and last name are joined without a separator, and the birthday is
            // left empty.
            if (editName != null && editBirthday != null && editEMail != null)
            {
                editName.ToBindTextBox.Text = GlobalSecurityConfiguration.Instance.CurrentUser.FirstName + GlobalSecurityConfiguration.Instance.CurrentUser.LastName;
                editEMail.ToBindTextBox.Text = GlobalSecurityConfiguration.Instance.CurrentUser.EMail;
            }
        }

        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            // The handler does not look at e.Handled and reacts only to this command.
            if (e.Command == "CreateDeveloperAccount")
            {
                SeriesEditControl editName = this.Template.FindName("editFullName", this) as SeriesEditControl;
                SeriesEditControl editBirthday = this.Template.FindName("editBirthday", this) as SeriesEditControl;
                SeriesEditControl editEMail = this.Template.FindName("editEMail", this) as SeriesEditControl;

                if (editName != null && editBirthday != null && editEMail != null)
                {
                    // All three texts must be non-empty; otherwise the click stays unhandled and
                    // the form stays open.
                    if (!String.IsNullOrEmpty(editName.ToBindTextBox.Text) && !String.IsNullOrEmpty(editBirthday.ToBindTextBox.Text) && !String.IsNullOrEmpty(editEMail.ToBindTextBox.Text))
                    {

                        // Nothing is done if the birthday text is not a date in the current
                        // culture.
                        DateTime date;
                        if (!DateTime.TryParse(editBirthday.ToBindTextBox.Text, out date))
                            return;
                        string nickname = editName.ToBindTextBox.Text;
                        string mail = editEMail.ToBindTextBox.Text;

                        SeriesMarketplaceHelper.DisplayMarketplaceEntry(command);
                        e.Handled = true;
                        // Unsubscribing before clearing the center stops this form from reacting
                        // to later clicks.
                        SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
                        SeriesHelper.SetCenter(null);
                    }
                }
            }
        }
    }
}
