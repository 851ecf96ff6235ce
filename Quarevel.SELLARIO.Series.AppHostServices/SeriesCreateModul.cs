/*
 * Lets the user add a modul under one of the current mandant's applications. OnApplyTemplate finds
 * the picker and the three text boxes in the shared template, fills the picker with the mandant's
 * applications and hooks the Create button. OnCreate reads those fields, stores the modul and, if
 * storing succeeds, empties the text for the next entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// App host screen that adds a modul to one of the principal's applications.
    /// </summary>
    public class SeriesCreateModul : SeriesControlBase
    {
        private static ControlTemplate _template;

        private ComboBox cboApplication;
        private TextBox txtTitle, txtShortName, txtDescription;

        public SeriesCreateModul()
        {
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<StackPanel Margin='10'>" +
                    "<TextBlock Text='Create Modul' FontSize='20' Margin='0,0,0,10' />" +
                    "<TextBlock Text='Application' /><ComboBox x:Name='cboApplication' DisplayMemberPath='Title' />" +
                    "<TextBlock Text='Title' /><TextBox x:Name='txtTitle' />" +
                    "<TextBlock Text='Short Name' /><TextBox x:Name='txtShortName' />" +
                    "<TextBlock Text='Description' /><TextBox x:Name='txtDescription' AcceptsReturn='True' MinHeight='60' />" +
                    "<Button x:Name='btnCreate' Content='Create' HorizontalAlignment='Left' Margin='0,10,0,0' Padding='10,3' />" +
                    "</StackPanel>");
            }
            this.Template = _template;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            cboApplication = Template.FindName("cboApplication", this) as ComboBox;
            txtTitle = Template.FindName("txtTitle", this) as TextBox;
            txtShortName = Template.FindName("txtShortName", this) as TextBox;
            txtDescription = Template.FindName("txtDescription", this) as TextBox;

            if (cboApplication != null)
            {
                // The items are MBSv6Application objects shown by Title, so OnCreate can cast the
                // selection back and pass its GUID.
                cboApplication.ItemsSource = MBSv6Application.GetAllItems(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            }

            Button btnCreate = Template.FindName("btnCreate", this) as Button;
            if (btnCreate != null)
            {
                btnCreate.Click += new RoutedEventHandler(OnCreate);
            }
        }

        /// <summary>
        /// A modul needs an application and a title; the fields are emptied once it is stored.
        /// </summary>
        private void OnCreate(object sender, RoutedEventArgs e)
        {
            MBSv6Application app = cboApplication.SelectedItem as MBSv6Application;
            // Only the application and the title are required. An empty short name or description
            // is passed on as empty text, and a title of only spaces passes.
            if (app == null || string.IsNullOrEmpty(txtTitle.Text)) return;

            MBSv6Modul modul = MBSv6Modul.CreateItem(txtTitle.Text, txtDescription.Text, txtShortName.Text, app.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            // On a null result the fields keep their text so the entry can be retried. The
            // application stays selected either way, so several moduls can be added to it in a
            // row.
            if (modul != null)
            {
                txtTitle.Text = string.Empty;
                txtShortName.Text = string.Empty;
                txtDescription.Text = string.Empty;
            }
        }
    }
}
