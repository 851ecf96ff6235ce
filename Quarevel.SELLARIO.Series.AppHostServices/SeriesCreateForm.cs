/*
 * Lets the user add a form for the current mandant and, optionally, link it to a modul through an
 * app package. OnApplyTemplate finds the combo boxes and text boxes in the shared template. It
 * loads the mandant's app configurations and moduls into two pickers and the SeriesFormType names
 * into the third, then hooks the Create button. OnCreate reads those same controls and stores the
 * form first, because the package needs the new form's GUID. It creates the package only when both
 * a modul and a configuration are picked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// App host screen that adds a form of one of the SeriesFormType kinds and, when a modul and
    /// an app configuration are chosen, the package that shows it in that modul.
    /// </summary>
    public class SeriesCreateForm : SeriesControlBase
    {
        private static ControlTemplate _template;

        private ComboBox cboAppConfig, cboModul, cboType;
        private TextBox txtTitle, txtDescription;

        public SeriesCreateForm()
        {
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<StackPanel Margin='10'>" +
                    "<TextBlock Text='Create Form' FontSize='20' Margin='0,0,0,10' />" +
                    "<TextBlock Text='App Configuration' /><ComboBox x:Name='cboAppConfig' DisplayMemberPath='Title' />" +
                    "<TextBlock Text='Modul' /><ComboBox x:Name='cboModul' DisplayMemberPath='Title' />" +
                    "<TextBlock Text='Type' /><ComboBox x:Name='cboType' />" +
                    "<TextBlock Text='Title' /><TextBox x:Name='txtTitle' />" +
                    "<TextBlock Text='Description' /><TextBox x:Name='txtDescription' AcceptsReturn='True' MinHeight='60' />" +
                    "<Button x:Name='btnCreate' Content='Create' HorizontalAlignment='Left' Margin='0,10,0,0' Padding='10,3' />" +
                    "</StackPanel>");
            }
            this.Template = _template;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Guid mandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;

            cboAppConfig = Template.FindName("cboAppConfig", this) as ComboBox;
            cboModul = Template.FindName("cboModul", this) as ComboBox;
            cboType = Template.FindName("cboType", this) as ComboBox;
            txtTitle = Template.FindName("txtTitle", this) as TextBox;
            txtDescription = Template.FindName("txtDescription", this) as TextBox;

            if (cboAppConfig != null)
            {
                // The items are MBSv6AppConfig objects shown by Title, so OnCreate can cast the
                // selection back and read its GUID; the modul picker works the same way.
                cboAppConfig.ItemsSource = MBSv6AppConfig.GetAllItems(mandantGUID);
            }
            if (cboModul != null)
            {
                cboModul.ItemsSource = MBSv6Modul.GetFullAllItems(mandantGUID);
            }
            if (cboType != null)
            {
                cboType.ItemsSource = Enum.GetNames(typeof(SeriesFormType));
                // Preselects the Form entry. A defined enum value's ToString gives its name, which
                // matches one of the strings from GetNames.
                cboType.SelectedItem = SeriesFormType.Form.ToString();
            }

            Button btnCreate = Template.FindName("btnCreate", this) as Button;
            if (btnCreate != null)
            {
                btnCreate.Click += new RoutedEventHandler(OnCreate);
            }
        }

        /// <summary>
        /// A form needs a title and a type. It gets the page layout and list type the setup gives
        /// its first form.
        /// </summary>
        private void OnCreate(object sender, RoutedEventArgs e)
        {
            string type = cboType.SelectedItem as string;
            // A title of only spaces passes, since only null or empty text is refused. When the
            // check fails nothing is stored and no message is shown.
            if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(txtTitle.Text)) return;

            Guid mandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            MBSv6Form form = MBSv6Form.CreateItem(txtTitle.Text, txtDescription.Text, type, mandantGUID, "Columns", "ListView", "");
            // On a null result the method stops and leaves the typed text in place for another
            // try.
            if (form == null) return;

            MBSv6Modul modul = cboModul.SelectedItem as MBSv6Modul;
            MBSv6AppConfig config = cboAppConfig.SelectedItem as MBSv6AppConfig;
            // Without a modul or a configuration the form is still kept, just not linked. The
            // package takes the form's Title and GUID.
            if (modul != null && config != null)
            {
                MBSv6AppPackage.CreateItem(form.Title, config.GUID, modul.GUID, form.GUID, mandantGUID, "Columns", "ListView");
            }

            // The text fields are emptied once the form exists, whether or not a package was made.
            // The three pickers keep their selection for the next form.
            txtTitle.Text = string.Empty;
            txtDescription.Text = string.Empty;
        }
    }
}
