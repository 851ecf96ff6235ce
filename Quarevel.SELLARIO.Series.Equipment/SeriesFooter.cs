/*
 * Shows the current date and time, the signed-in user's full name and the current Mandant's title
 * as dependency properties for the control's template, and creates organizer entries for that
 * user. The constructor creates a timer, but the timer starts only once the control has loaded.
 * After that, each tick rewrites CurrentDate, while OnApplyTemplate fills all three properties
 * once. AssignLink, AssignTask and SaveImage build their records from
 * GlobalSecurityConfiguration's current user and Mandant, and AssignItem forwards to the content
 * context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Content.Components;
using System.Windows.Threading;
using Quarevel.SELLARIO.Series.Controls.Elementary;

namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesFooter : SeriesControlBase, IOrganizerHelper
    {
        /// <summary>
        /// Created in the constructor but configured and started only from InitializeComponents, so
        /// the clock stays idle until Loaded fires.
        /// </summary>
        DispatcherTimer timer;
        /// <summary>
        /// Bound by the template; holds the long date, a comma and the short time, both formatted
        /// by the current culture.
        /// </summary>
        public static readonly DependencyProperty CurrentDateProperty = DependencyProperty.Register("CurrentDate", typeof(string), typeof(SeriesFooter));
        public static readonly DependencyProperty PrincipalProperty = DependencyProperty.Register("Principal", typeof(string), typeof(SeriesFooter));
        public static readonly DependencyProperty UserProperty = DependencyProperty.Register("User", typeof(string), typeof(SeriesFooter));

        public string CurrentDate
        {
            get { return (string)GetValue(CurrentDateProperty); }
            set { SetValue(CurrentDateProperty, value); }
        }

        public string Principal
        {
            get { return (string)GetValue(PrincipalProperty); }
            set { SetValue(PrincipalProperty, value); }
        }

        public string User
        {
            get { return (string)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        public SeriesFooter()
        {
            timer = new DispatcherTimer();
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesFooter()
        {
            // Makes the control take its look from the default style keyed on SeriesFooter rather
            // than the style of its base type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFooter), new FrameworkPropertyMetadata(typeof(SeriesFooter)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        public void InitializeComponents()
        {
            timer.Tick += OnTick;
            // One-second ticks keep the shown time within a second of the real minute change,
            // though the text itself only changes once a minute.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.IsEnabled = true;
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            // Reads DateTime.Now twice, so the date part and the time part come from separate
            // calls.
            CurrentDate = DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToShortTimeString();
        }

        public override void OnApplyTemplate()
        {
            // Both must be set: if either is null, none of the three properties is filled here,
            // and only the timer later sets CurrentDate.
            if (GlobalSecurityConfiguration.Instance.CurrentUser != null && GlobalSecurityConfiguration.Instance.CurrentMandant != null)
            {
                User = GlobalSecurityConfiguration.Instance.CurrentUser.FullName;
                Principal = GlobalSecurityConfiguration.Instance.CurrentMandant.Title;
                // Set here so the date shows right away instead of after the first tick.
                CurrentDate = DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToShortTimeString();
            }
            base.OnApplyTemplate();
        }

        public void AssignLink(string url, string title, string tags)
        {
            // Requires a current Mandant and user, because their GUIDs are read directly; if
            // either is null this throws NullReferenceException.
            SELLARIOOrganizerItem item = SELLARIOOrganizerItem.CreateItem(title, tags, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Hyperlink.ToString(), title, url, string.Empty, string.Empty, tags, null, null, null, null, null, null, null, null, null, null);
        }

        public void AssignTask(string url, string title)
        {
            // The due value is five days from now as a short date string, the current user's GUID
            // is passed as text, and title and url are each reused for several fields.
            SELLARIOOrganizerItem item = SELLARIOOrganizerItem.CreateItem(title, url, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Task.ToString(), title, url, (DateTime.Now.AddDays(5.0)).ToShortDateString(), GlobalSecurityConfiguration.Instance.CurrentUser.GUID.ToString(), "3", null, null, null, url, null, null, null, null, null, null);
        }

        public void SaveImage(string url, string title)
        {
            try
            {
                // The request and its closed response only probe the address: an unreachable url
                // throws here, which skips the download and upload and reaches the message box.
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                //For Response
                System.Net.WebResponse response = request.GetResponse();
                response.Close();
                // The downloaded bytes are stored as an Image item owned by the current Mandant
                // and user, with the source url kept on the record.
                byte[] array = SELLARIOFileIO.DownloadFile(url);
                SELLARIOFile file = SELLARIOFile.UploadFile(array, title, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Image.ToString(), string.Empty, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, null, url, null, null, null, null, null);
            }
            catch (Exception)
            {
                // Any failure, from the probe through the upload, ends here without a rethrow, so
                // callers never see the exception.
                MessageBox.Show("Error at image upload.");
            }
        }

        public void AssignItem(string url, string title, Guid contentType)
        {
            MBSv6ContentContext.AssignNewDynamicContentItem(url, title, contentType);
        }

    }
}
