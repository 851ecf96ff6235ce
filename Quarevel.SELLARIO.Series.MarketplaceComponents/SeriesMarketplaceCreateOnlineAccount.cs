/*
 * Sign-up form for an online marketplace account that pre-fills name and e-mail from the current
 * user. On "CreateOnlineAccount" it requires the three text fields, three agreement check boxes
 * and a parseable birthday, then moves on to the marketplace entry chosen by the constructor's
 * command and clears the center content. The global button handler is attached on Loaded and
 * detached after a submit, on Unloaded and in Dispose. The age test compares whole days between
 * today and the birth date against 18 years of 365 days.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceCreateOnlineAccount : SeriesControlBase
    {
        /// <summary>
        /// The command given to the constructor, forwarded to DisplayMarketplaceEntry on submit.
        /// </summary>
        string command = string.Empty;

        public SeriesMarketplaceCreateOnlineAccount(string cmd)
        {
            this.command = cmd;
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }

        static SeriesMarketplaceCreateOnlineAccount()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceCreateOnlineAccount),
                new FrameworkPropertyMetadata(typeof(SeriesMarketplaceCreateOnlineAccount)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Subscribed once on each Loaded, and removed after a successful submit, by Dispose
            // (Escape or a click beside the form) or when the form unloads (another control
            // takes the center).
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
            SeriesEditControl editName = this.Template.FindName("editFullName", this) as SeriesEditControl;
            SeriesEditControl editBirthday = this.Template.FindName("editBirthday", this) as SeriesEditControl;
            SeriesEditControl editEMail = this.Template.FindName("editEMail", this) as SeriesEditControl;

            // If any of the three fields is missing from the template, nothing is pre-filled.
            // First and last name are joined without a separator, and the birthday stays empty for
            // the user to type.
            if (editName != null && editBirthday != null && editEMail != null)
            {
                editName.ToBindTextBox.Text = GlobalSecurityConfiguration.Instance.CurrentUser.FirstName + GlobalSecurityConfiguration.Instance.CurrentUser.LastName;
                editEMail.ToBindTextBox.Text = GlobalSecurityConfiguration.Instance.CurrentUser.EMail;
            }
        }

        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            if(e.Command == "CreateOnlineAccount")
            {
                SeriesEditControl editName = this.Template.FindName("editFullName", this) as SeriesEditControl;
                SeriesEditControl editBirthday = this.Template.FindName("editBirthday", this) as SeriesEditControl;
                SeriesEditControl editEMail = this.Template.FindName("editEMail", this) as SeriesEditControl;
                SeriesEditControl checkBoxAgree1 = this.Template.FindName("PlatformAgreement", this) as SeriesEditControl;
                SeriesEditControl checkBoxAgree2 = this.Template.FindName("DevelopmentAgreement", this) as SeriesEditControl;
                SeriesEditControl checkBoxAgree3 = this.Template.FindName("PrivacyPolicy", this) as SeriesEditControl;

                // All six template parts must exist; if one is missing, the command does nothing
                // and the click stays unhandled.
                if (editName != null && editBirthday != null && editEMail != null && checkBoxAgree1 != null && checkBoxAgree2 != null && checkBoxAgree3 != null)
                {
                    // IsChecked is a nullable bool, so comparing it with true rejects both
                    // unchecked and indeterminate boxes.
                    if (!String.IsNullOrEmpty(editName.ToBindTextBox.Text) && !String.IsNullOrEmpty(editBirthday.ToBindTextBox.Text) && !String.IsNullOrEmpty(editEMail.ToBindTextBox.Text) && checkBoxAgree1._CheckBox.IsChecked == true && checkBoxAgree2._CheckBox.IsChecked == true && checkBoxAgree3._CheckBox.IsChecked == true)
                    {

                        // Nothing is done if the birthday text is not a date in the current
                        // culture.
                        DateTime date;
                        if (!DateTime.TryParse(editBirthday.ToBindTextBox.Text, out date))
                            return;
                        string mail;
                        string nickname;
                        bool nick = false;
                        // Both values are taken at midnight, so the difference is a whole number
                        // of days whatever the time of day.
                        TimeSpan tssince = (new TimeSpan(DateTime.Now.Date.Ticks)).Subtract(new TimeSpan(date.Date.Ticks));
                        // 365 * 18 = 6570 days. A birth date 6570 days before today passes, while
                        // one 6569 days before today takes the message branch.
                        if (tssince.TotalDays >= (365 * 18))
                        {
                            nickname = editName.ToBindTextBox.Text;
                            mail = editEMail.ToBindTextBox.Text;
                        }
                        else
                        {
                            string msg = "In order to use the online marketplace your must be older than 18 years.";
                            // Shows the text as an application message through the global worker,
                            // with the other arguments empty or zero.
                            SeriesGlobalContext.ME.RunWorker(WorkerType.AppMessage, this, msg, null, Guid.Empty, null, 0, "");
                        }
                        SeriesMarketplaceHelper.DisplayMarketplaceEntry(command);
                        e.Handled = true;
                        SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
                        SeriesHelper.SetCenter(null);
                    }
                }
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Removing a handler that is not attached has no effect, so this handler and Dispose
            // can both run safely after a submit has already unsubscribed.
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Detaches after the base cleanup so a disposed form no longer reacts to global button
            // clicks.
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
        }
    }
}
