using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;

using System.Text.RegularExpressions;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a Web Browser
    /// </summary>
    public class SeriesWebBrowserWindow : SeriesControlBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesWebBrowserWindow"/> class.
        /// </summary>
        public SeriesWebBrowserWindow()
        {
            // Receives every button click raised through the global context; OnNavigate picks out
            // the "_Browser..." commands and marks them handled.
            SeriesGlobalContext.ME.RunButtonClick += OnNavigate;
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        /// <summary>
        /// Start page used when nothing else is set, and also the fallback in OnNavigate when
        /// NavigationPath is not recognised as a link.
        /// </summary>
        public static readonly DependencyProperty NavigationPathProperty =
            DependencyProperty.Register("NavigationPath",
            typeof(string), typeof(SeriesWebBrowserWindow),
            new UIPropertyMetadata("http://www.google.de"));

        /// <summary>
        /// Gets or sets the navigation path.
        /// </summary>
        /// <value>The navigation path.</value>
        public string NavigationPath
        {
            get { return (string)GetValue(NavigationPathProperty); }
            set { SetValue(NavigationPathProperty, value); }
        }

        /// <summary>
        /// ImageUrlProperty
        /// </summary>
        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(SeriesWebBrowserWindow), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the ImageUrl.
        /// </summary>
        /// <value>The image url.</value>
        public string ImageUrl
        {
            get { return (string)GetValue(ImageUrlProperty); }
            set { SetValue(ImageUrlProperty, value); }
        }

        /// <summary>
        /// LinkTitleProperty
        /// </summary>
        public static readonly DependencyProperty LinkTitleProperty = DependencyProperty.Register("LinkTitle", typeof(string), typeof(SeriesWebBrowserWindow), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the LinkTitle.
        /// </summary>
        /// <value>The link title.</value>
        public string LinkTitle
        {
            get { return (string)GetValue(LinkTitleProperty); }
            set { SetValue(LinkTitleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for LinkTags.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LinkTagsProperty = DependencyProperty.Register("LinkTags", typeof(string), typeof(SeriesWebBrowserWindow), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the LinkTags.
        /// </summary>
        /// <value>The link tags.</value>
        public string LinkTags
        {
            get { return (string)GetValue(LinkTagsProperty); }
            set { SetValue(LinkTagsProperty, value); }
        }

        // Using a DependencyProperty as the backing store for FormItems.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FormItemsProperty = DependencyProperty.Register("FormItems", typeof(ObservableCollection<MBSv6Form>), typeof(SeriesWebBrowserWindow), new UIPropertyMetadata(new ObservableCollection<MBSv6Form>()));

        /// <summary>
        /// Gets or sets the FormItems.
        /// </summary>
        /// <value>The form items.</value>
        public ObservableCollection<MBSv6Form> FormItems
        {
            // Unless FormItems is set, this returns the single collection given as the default in
            // the metadata, and that one instance is shared by every browser window.
            get { return (ObservableCollection<MBSv6Form>)GetValue(FormItemsProperty); }
            set { SetValue(FormItemsProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectedForm.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedFormProperty = DependencyProperty.Register("SelectedForm", typeof(MBSv6Form), typeof(SeriesWebBrowserWindow), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the SelectedForm.
        /// </summary>
        /// <value>The selected form.</value>
        public MBSv6Form SelectedForm
        {
            get { return (MBSv6Form)GetValue(SelectedFormProperty); }
            set { SetValue(SelectedFormProperty, value); }
        }

        /// <summary>
        /// Plain CLR property with no change notification; its text is appended below the title
        /// when an item is created from the page.
        /// </summary>
        private string _Content = string.Empty;
        public string TextContent
        {
            get
            {
                return _Content;
            }
            set
            {
                _Content = value;
            }
        }

        /// <summary>
        /// Initializes the <see cref="SeriesWebBrowserWindow"/> class.
        /// </summary>
        static SeriesWebBrowserWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesWebBrowserWindow), new FrameworkPropertyMetadata(typeof(SeriesWebBrowserWindow)));

        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SeriesWebBrowserWindow"/> class.
        /// </summary>
        ~SeriesWebBrowserWindow()
        {
            SeriesGlobalContext.ME.RunButtonClick -= OnNavigate;
        }

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The page is only opened when the path passes the link check; otherwise the browser
            // keeps whatever it shows.
            if (CheckForHyperlink(NavigationPath))
            {
                browser.Navigate(NavigationPath.StartsWith("http") ? NavigationPath : "http://" + NavigationPath);
            }

            LoadForms();
        }

        /// <summary>
        /// Called when [browser navigate].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Quarevel.SELLARIO.Series.Infrastructure.SeriesButtonWorkerArgs"/> instance containing the event data.</param>
        private void OnNavigate(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;

            // Each command branch sets Handled, so later listeners on the global event skip it.
            if (e.Command == "_BrowserNavigateTo")
            {
                // Navigation errors are swallowed; the command still counts as handled.
                try
                {
                    if (CheckForHyperlink(NavigationPath))
                    {
                        browser.Navigate(NavigationPath.StartsWith("http") ? NavigationPath : "http://" + NavigationPath);
                    }
                    else
                    {
                        browser.Navigate("http://www.google.de");
                    }
                }
                catch (Exception)
                {
                }
                e.Handled = true;
            }

            if (e.Command == "_BrowserAddLinkToOrganizer")
            {
                SeriesHelper.AddLinkToOrganizer(LinkTitle, NavigationPath, LinkTags);

                // Collapses the expander after saving, so its input area closes once the link is
                // stored.
                SeriesExpander item = Template.FindName("expander", this) as SeriesExpander;
                if (item != null)
                {
                    item.IsExpanded = false;
                }

                e.Handled = true;
            }

            if (e.Command == "_BrowserAddTaskToOrganizer")
            {
                SeriesHelper.AddTaskToOrganizer(LinkTitle, NavigationPath);

                SeriesExpander item = Template.FindName("expander_Task", this) as SeriesExpander;
                if (item != null)
                {
                    item.IsExpanded = false;
                }

                e.Handled = true;
            }

            // Handled is only set once a form has been picked in the combo box; without a
            // selection the command stays unhandled and nothing is saved.
            if (e.Command == "_BrowserCreateItemWithLink")
            {
                var combobox = Template.FindName("cboContentType", this) as SeriesComboBox;
                if (combobox != null)
                {
                    if (combobox.SelectedItem != null)
                    {
                        if (combobox.SelectedItem is MBSv6Form)
                        {
                            SelectedForm = combobox.SelectedItem as MBSv6Form;
                            if (SelectedForm != null)
                            {
                                // Item text is the title, a blank line, then the content, e.g.
                                // "Title" + "\r\n\r\n" + "Body".
                                string possibleLink = LinkTitle + Environment.NewLine + Environment.NewLine + TextContent;

                                SeriesHelper.AddItemToContent(possibleLink, NavigationPath, SelectedForm.GUID);

                                SeriesExpander item = Template.FindName("expander_Item", this) as SeriesExpander;
                                if (item != null)
                                {
                                    item.IsExpanded = false;
                                }

                                e.Handled = true;
                            }
                        }
                    }
                }
            }

            if (e.Command == "_BrowserSaveImageInOrganizer")
            {
                SeriesHelper.SaveImageToOrganizer(LinkTitle, ImageUrl);

                SeriesExpander item = Template.FindName("expander_Image", this) as SeriesExpander;
                if (item != null)
                {
                    item.IsExpanded = false;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Called when [browser navigated].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.NavigationEventArgs"/> instance containing the event data.</param>
        private void OnBrowserNavigated(object sender, NavigationEventArgs e)
        {
            // Runs after every navigation, because each page can raise its own script error
            // dialogs.
            HideScriptErrors(browser, true);
        }

        /// <summary>
        /// Hides the script errors.
        /// </summary>
        /// <param name="wb">The wb.</param>
        /// <param name="Hide">if set to <c>true</c> [hide].</param>
        public void HideScriptErrors(WebBrowser wb, bool Hide)
        {
            try
            {
                // Reflection into the WebBrowser's non-public ActiveX field; setting "Silent" on
                // that COM object suppresses script error dialogs. If the field is not found or
                // not yet created the call does nothing, and any exception is swallowed.
                var fld = typeof(WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                if (fld == null)
                    return;

                object objComWebBrowser = fld.GetValue(wb);
                if (objComWebBrowser == null)
                    return;
                objComWebBrowser.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, objComWebBrowser, new object[] { Hide });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the forms.
        /// </summary>
        public void LoadForms()
        {
            // Refills the collection in place rather than replacing it, so bindings to the
            // existing instance see the new forms.
            FormItems.Clear();
            foreach (var item in MBSv6Form.GetAllFormItems(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID))
            {
                FormItems.Add(item);
            }
        }

        /// <summary>
        /// Checks the for hyperlink.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <returns></returns>
        public static bool CheckForHyperlink(string link)
        {
            try
            {
                // Text containing none of "http", "www" or "//" is never a link. A null link
                // throws here and is reported as false.
                if (link.Contains("http") || link.Contains("www") || link.Contains("//"))
                {
                    if (!link.StartsWith("http"))
                    {
                        // Text starting with "https" already starts with "http" and keeps its
                        // scheme.
                        link = "http://" + link;
                    }

                    if (link.EndsWith("/"))
                    {
                        link = link.Substring(0, link.Length - 1);
                    }

                    // The normalised text is used only for this test; callers add the scheme
                    // themselves when they navigate.
                    Regex reg = new Regex(@"^http(s)?://([\w-]+.)+[\w-]+(/[\w- ./?%&=])?$");

                    if (reg.IsMatch(link))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Extracts the hyperlink.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <returns></returns>
        public static string ExtractHyperlink(string link)
        {
            try
            {
                if (link.Contains("http") || link.Contains("www") || link.Contains("//"))
                {
                    if (!link.StartsWith("http"))
                    {
                        link = "http://" + link;
                    }

                    if (link.EndsWith("/"))
                    {
                        link = link.Substring(0, link.Length - 1);
                    }

                    Regex reg = new Regex(@"^http(s)?://([\w-]+.)+[\w-]+(/[\w- ./?%&=])?$");

                    // The pattern is anchored at both ends, so any match is the whole normalised
                    // string.
                    MatchCollection matches = reg.Matches(link);
                    if (!(matches.Count < 1))
                    {
                        Match match = matches[0];
                        return match.Value;
                    }
                    return link;
                }
            }
            catch (Exception)
            {
                return link;
            }

            return link;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The browser exists only after the template is applied; until then it is null.
            browser = Template.FindName("browser", this) as WebBrowser;
            if (browser != null)
            {
                browser.Navigated += OnBrowserNavigated;
            }

            // Decided once when the template is applied; setting ImageUrl later does not show the
            // image expander again.
            if (string.IsNullOrEmpty(ImageUrl))
            {
                SeriesExpander item = Template.FindName("expander_Image", this) as SeriesExpander;
                if (item != null)
                {
                    item.Visibility = Visibility.Collapsed;
                }
            }
        }

        WebBrowser browser;

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // The global event holds a reference to this control; removing the handler stops it
            // reacting to clicks after disposal.
            SeriesGlobalContext.ME.RunButtonClick -= OnNavigate;
            Loaded -= OnLoaded;

            if (browser != null)
            {
                browser.NavigateToString("now i am finished.");
                browser.Dispose();
                browser = null;
            }
        }
    }
}
