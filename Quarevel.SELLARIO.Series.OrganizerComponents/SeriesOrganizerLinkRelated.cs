using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
	/// This is the code behind of SeriesOrganizerLinkRelated.
    /// </summary>
    public class SeriesOrganizerLinkRelated : SeriesControlBase
    {
		#region privates 
			
		WebBrowser browser = null;

		SeriesGlobalOrganizerContext _ctx = null;

		#endregion
		
        public SeriesOrganizerLinkRelated()
        {

        }

        static SeriesOrganizerLinkRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerLinkRelated),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerLinkRelated)));
        }

        public static bool CheckForHyperlink(string link)
        {
            try
            {
                if (link.Contains("http") || link.Contains("www") || link.Contains("//"))
                {
                    if (link.StartsWith("http") == false)
                    {
                        link = "http://" + link;
                    }
                    if (link.EndsWith("/"))
                    {
                        link = link.TrimEnd(new char[] { '/' });
                    }

                    Regex regex = new Regex(@"^http(s)?://([\w-]+.)+[\w-]+(/[\w- ./?%&=])?$");

                    if (regex.IsMatch(link))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            browser = Template.FindName("Browser", this) as WebBrowser;

            // The context is subscribed only when the browser part exists.
            if (browser != null)
            {
                // Without a master page no frame is looked up.
                ISeriesMasterPage masterpage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;

                ISeriesFrame f = masterpage != null ? masterpage.GetFrame() : null;
                if (f != null)
                {
                    _ctx = f.GetContext() as SeriesGlobalOrganizerContext;

                    if (_ctx != null)
                    {
                        _ctx.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
                    }
                }
            }
        }

        private void OnPropertyChanged(object sender,
                                PropertyChangedEventArgs e)
        {
            // Other property changes of the shared context are ignored.
            if (e.PropertyName == "SelectedLink")
            {
                if (_ctx != null)
                {
                    if (_ctx.SelectedLink != null)
                    {
                        string link = _ctx.SelectedLink.Prop2;

                        if (browser != null)
                        {
                            if (CheckForHyperlink(link))
                            {
                                // The scheme is added when the text has none, as in the check.
                                browser.Navigate(link.StartsWith("http") ? link : "http://" + link);
                                return;
                            }                            
                        }
                    }
                }

                // Reached when the context or the selected link is missing or the text fails the
                // check. Loading an empty document keeps the previous page from staying visible.
                browser.NavigateToString(string.Empty);
            }
        }
    }
}
