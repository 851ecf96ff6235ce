/*
 * A WPF templated control that turns double-clicks in the lists of a faceted search result into
 * actions. The static constructor ties the control to its default style. OnApplyTemplate finds
 * named lists in that template, gives some of them an item template, and attaches a double-click
 * handler per result kind. Each handler climbs from the clicked element to the nearest
 * ListViewItem, casts that item's DataContext to the type it expects, and then opens a form, opens
 * a browser window, or shows the title in a message box. Nothing reacts to double-clicks until
 * OnApplyTemplate has run, because the handlers are only attached there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Business.Services;

namespace Quarevel.SELLARIO.Series.SearchComponents
{
	/// <summary>
	/// Vorlage für den Ergebnis-Bereich eines facettierten Suche. Beinhaltet Suche in Inhalten, Dokumenten, Personen, Blogs, Büchern, Prozessen und Organisationsplan
	/// </summary>
	public class SeriesFacettedSearchResult : SeriesControlBase
	{
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		public SeriesFacettedSearchResult()
			: base()
		{
		}

		/// <summary>
		/// Runs once per type, before any instance is created. Overriding the default style key
		/// makes WPF look up a theme style keyed by this class, so the template with the named
		/// lists used by OnApplyTemplate can be found. Without it the base class style would be
		/// used.
		/// </summary>
		static SeriesFacettedSearchResult()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFacettedSearchResult), new FrameworkPropertyMetadata(typeof(SeriesFacettedSearchResult)));
		}

		/// <summary>
		/// Handles double-clicks on internal content results. The matching form and module are
		/// looked up, and the form is opened through the global worker; if either lookup fails,
		/// nothing happens.
		/// </summary>
		private void OnContentItemClick(object sender, MouseButtonEventArgs e)
		{
			// The direct cast expects the original source to be a DependencyObject. The walk
			// starts at the element actually hit, such as a text block inside the item template,
			// and not at the list that raised the event.
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				// The exact type comparison matches only ListViewItem itself. A container of a
				// derived type would not stop the loop, and the walk would carry on toward the
				// root.
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						// The item is recognised but may carry no data, or data of another type.
						// In those cases the casts below produce null and the click is ignored.
						if(v_item.DataContext != null)
						{
							MBSv6DynamicSearch v_search = v_item.DataContext as MBSv6DynamicSearch;
							if(v_search != null)
							{
								// Both GUIDs come from the search hit, so the form is resolved in
								// the context of the hit's own mandant.
								MBSv6Form v_form = MBSv6Form.GetItem(v_search.ContentTypeGUID, v_search.MandantGUID);
								if(v_form != null)
								{
									SeriesApplication v_app = SeriesHelper.GetApplication();
									// The module lookup also takes the application's hierarchical
									// configuration GUIDs. A form that no configured module
									// contains therefore yields null, and nothing is opened.
									MBSv6Modul v_modul = MBSv6Modul.GetModulByForm(v_search.ContentTypeGUID, v_search.MandantGUID, v_app.HierarchicalAppConfigGUIDS);
									if(v_modul != null)
									{
										// The module and form are stored on the shared app-host
										// instance before RunWorker is called, so both are already
										// set when the worker starts. Swapping the order would
										// start the worker while the previous values are still
										// stored.
										MBSv6AppHostServicesInstance.ME.Modul = v_modul;
										MBSv6AppHostServicesInstance.ME.Form = v_form;
										// The caption is the title prefixed with "Search:". For
										// example, a hit titled "Budget" gives "Search:Budget".
										// The form is passed both as an object and by its GUID.
										SeriesGlobalContext.ME.RunWorker(WorkerType.Display_Form, this, "Search:" + v_search.Title, v_form, v_form.GUID, null, 0, "");
									}
								}
							}
						}
					}
					// The loop stops at the first ListViewItem, whether or not its data matched.
					// With nested lists, only the innermost item is considered.
					break;
				}
				// Climbs one visual level per pass. At the root GetParent yields null and the loop
				// ends, so a double-click outside any item, such as on the list's empty area, does
				// nothing.
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles double-clicks on file results. The same walk finds the item, and for a
		/// SELLARIOFile only its title is shown in a message box.
		/// </summary>
		private void OnFileItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							SELLARIOFile v_file = v_item.DataContext as SELLARIOFile;
							if(v_file != null)
							{
								MessageBox.Show(v_file.Title);
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles double-clicks in the people list. It uses the same walk and shows the title of a
		/// SELLARIOUser in a message box.
		/// </summary>
		private void OnPeopleItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							SELLARIOUser v_user = v_item.DataContext as SELLARIOUser;
							if(v_user != null)
							{
								MessageBox.Show(v_user.Title);
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Shared by the global, local and related web result lists. For a GoogleResult it opens a
		/// browser window showing the result's URL, title and description.
		/// </summary>
		private void OnInternetItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							GoogleResult v_result = v_item.DataContext as GoogleResult;
							if(v_result != null)
							{
								// A new window is created on every double-click, so opening
								// several results gives several windows. The standard layout is
								// assigned before the content properties are set.
								SeriesWebBrowserWindow v_browser = new SeriesWebBrowserWindow();
								v_browser.AssignStandardLayout();
								v_browser.NavigationPath = v_result.Url;
								v_browser.LinkTitle = v_result.Title;
								v_browser.TextContent = v_result.Description;
								// The window is shown only after all its properties have been set.
								v_browser.DisplayInMasterPageCenter();
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the three news lists. Its body matches the internet handler and passes the
		/// result's Url, Title and Description.
		/// </summary>
		private void OnNewsItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							GoogleResult v_result = v_item.DataContext as GoogleResult;
							if(v_result != null)
							{
								SeriesWebBrowserWindow v_browser = new SeriesWebBrowserWindow();
								v_browser.AssignStandardLayout();
								v_browser.NavigationPath = v_result.Url;
								v_browser.LinkTitle = v_result.Title;
								v_browser.TextContent = v_result.Description;
								v_browser.DisplayInMasterPageCenter();
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the image lists. Unlike the web handler, it navigates to PlayUrl and passes Url
		/// as the image to display.
		/// </summary>
		private void OnImageItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							GoogleResult v_result = v_item.DataContext as GoogleResult;
							if(v_result != null)
							{
								SeriesWebBrowserWindow v_browser = new SeriesWebBrowserWindow();
								v_browser.AssignStandardLayout();
								// For images the page to open comes from PlayUrl, while Url below
								// supplies the picture itself.
								v_browser.NavigationPath = v_result.PlayUrl;
								v_browser.ImageUrl = v_result.Url;
								v_browser.LinkTitle = v_result.Title;
								v_browser.TextContent = v_result.Description;
								v_browser.DisplayInMasterPageCenter();
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the video lists. It navigates to PlayUrl and sets no ImageUrl, so only the
		/// playable address, title and description reach the window.
		/// </summary>
		private void OnVideoItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							GoogleResult v_result = v_item.DataContext as GoogleResult;
							if(v_result != null)
							{
								SeriesWebBrowserWindow v_browser = new SeriesWebBrowserWindow();
								v_browser.AssignStandardLayout();
								v_browser.NavigationPath = v_result.PlayUrl;
								v_browser.LinkTitle = v_result.Title;
								v_browser.TextContent = v_result.Description;
								v_browser.DisplayInMasterPageCenter();
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the wiki lists. It expects a WikipediaResult instead of a GoogleResult, so other
		/// data types in these lists are ignored.
		/// </summary>
		private void OnWikiItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							WikipediaResult v_result = v_item.DataContext as WikipediaResult;
							if(v_result != null)
							{
								SeriesWebBrowserWindow v_browser = new SeriesWebBrowserWindow();
								v_browser.AssignStandardLayout();
								// Here Url is a Uri object, and AbsoluteUri converts it to the
								// string that NavigationPath takes.
								v_browser.NavigationPath = v_result.Url.AbsoluteUri;
								v_browser.LinkTitle = v_result.Title;
								v_browser.TextContent = v_result.Description;
								v_browser.DisplayInMasterPageCenter();
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the blog list. It opens the result's URL and title but sets no TextContent, so
		/// no description is passed to the window.
		/// </summary>
		private void OnBlogItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							GoogleResult v_result = v_item.DataContext as GoogleResult;
							if(v_result != null)
							{
								SeriesWebBrowserWindow v_browser = new SeriesWebBrowserWindow();
								v_browser.AssignStandardLayout();
								v_browser.NavigationPath = v_result.Url;
								v_browser.LinkTitle = v_result.Title;
								v_browser.DisplayInMasterPageCenter();
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the book list. It behaves like the blog handler: URL and title only, with no
		/// description.
		/// </summary>
		private void OnBookItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							GoogleResult v_result = v_item.DataContext as GoogleResult;
							if(v_result != null)
							{
								SeriesWebBrowserWindow v_browser = new SeriesWebBrowserWindow();
								v_browser.AssignStandardLayout();
								v_browser.NavigationPath = v_result.Url;
								v_browser.LinkTitle = v_result.Title;
								v_browser.DisplayInMasterPageCenter();
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the process result lists. For an MBSv6ProcessItem it shows only the title in a
		/// message box.
		/// </summary>
		private void OnProcessItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							MBSv6ProcessItem v_process = v_item.DataContext as MBSv6ProcessItem;
							if(v_process != null)
							{
								MessageBox.Show(v_process.Title);
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the hierarchy result lists. For an MBSv6BusinessHierarchy it shows the title in
		/// a message box.
		/// </summary>
		private void OnHierarchyItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							MBSv6BusinessHierarchy v_hierarchy = v_item.DataContext as MBSv6BusinessHierarchy;
							if(v_hierarchy != null)
							{
								MessageBox.Show(v_hierarchy.Title);
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Handles the organizer list. A separate variable name keeps the cast data apart from the
		/// ListViewItem found by the walk.
		/// </summary>
		private void OnOrganizerItemClick(object sender, MouseButtonEventArgs e)
		{
			DependencyObject v_aufruf = (DependencyObject)e.OriginalSource;
			while(v_aufruf != null)
			{
				if(v_aufruf.GetType() == typeof(ListViewItem))
				{
					ListViewItem v_item = v_aufruf as ListViewItem;
					if(v_item != null)
					{
						if(v_item.DataContext != null)
						{
							SELLARIOOrganizerItem v_item2 = v_item.DataContext as SELLARIOOrganizerItem;
							if(v_item2 != null)
							{
								MessageBox.Show(v_item2.Title);
							}
						}
					}
					break;
				}
				v_aufruf = VisualTreeHelper.GetParent(v_aufruf);
			}
		}

		/// <summary>
		/// Runs when WPF applies the control template, the first point at which the named parts
		/// exist. Each lookup combines FindName with an as-cast, so a missing part or a part of
		/// another type yields null and is skipped.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// The base call comes first so that the base class finishes its own template setup
			// before the parts are wired.
			base.OnApplyTemplate();

			// The three content lists all share one handler; the other groups of three below
			// follow the same pattern.
			SeriesListView v_list1 = this.Template.FindName("resultList1", this) as SeriesListView;
			if(v_list1 != null)
			{
				v_list1.MouseDoubleClick += new MouseButtonEventHandler(OnContentItemClick);
			}

			SeriesListView v_list2 = this.Template.FindName("resultList2", this) as SeriesListView;
			if(v_list2 != null)
			{
				v_list2.MouseDoubleClick += new MouseButtonEventHandler(OnContentItemClick);
			}

			SeriesListView v_list3 = this.Template.FindName("resultList3", this) as SeriesListView;
			if(v_list3 != null)
			{
				v_list3.MouseDoubleClick += new MouseButtonEventHandler(OnContentItemClick);
			}

			SeriesListView v_files1 = this.Template.FindName("fileResult1", this) as SeriesListView;
			if(v_files1 != null)
			{
				v_files1.MouseDoubleClick += new MouseButtonEventHandler(OnFileItemClick);
			}

			SeriesListView v_files2 = this.Template.FindName("fileResult2", this) as SeriesListView;
			if(v_files2 != null)
			{
				v_files2.MouseDoubleClick += new MouseButtonEventHandler(OnFileItemClick);
			}

			SeriesListView v_files3 = this.Template.FindName("fileResult3", this) as SeriesListView;
			if(v_files3 != null)
			{
				v_files3.MouseDoubleClick += new MouseButtonEventHandler(OnFileItemClick);
			}

			// The people list is a SeriesWrappingList, not a SeriesListView. A part of the wrong
			// type under this name would be skipped by the cast.
			SeriesWrappingList v_people = this.Template.FindName("people", this) as SeriesWrappingList;
			if(v_people != null)
			{
				// The item template is built at runtime from a template string that
				// MBSv6DynamicSearch supplies. The same string is used for the people, blog, book
				// and organizer lists.
				v_people.ItemTemplate = SeriesHelper.GetDataTemplateByString(MBSv6DynamicSearch.GetListTemplate());
				v_people.MouseDoubleClick += new MouseButtonEventHandler(OnPeopleItemClick);
			}

			// The global, local and related web lists all go to OnInternetItemClick, so their
			// items open the same way.
			SeriesListView v_internet = this.Template.FindName("_globalSearchResult", this) as SeriesListView;
			if(v_internet != null)
			{
				v_internet.MouseDoubleClick += new MouseButtonEventHandler(OnInternetItemClick);
			}
			SeriesListView v_intranet = this.Template.FindName("_localSearchResult", this) as SeriesListView;
			if(v_intranet != null)
			{
				v_intranet.MouseDoubleClick += new MouseButtonEventHandler(OnInternetItemClick);
			}

			SeriesListView v_related = this.Template.FindName("_relatedSearchResult", this) as SeriesListView;
			if(v_related != null)
			{
				v_related.MouseDoubleClick += new MouseButtonEventHandler(OnInternetItemClick);
			}

			// The three news lists share OnNewsItemClick.
			SeriesListView v_newsIternet = this.Template.FindName("_globalNewsResult", this) as SeriesListView;
			if(v_newsIternet != null)
			{
				v_newsIternet.MouseDoubleClick += new MouseButtonEventHandler(OnNewsItemClick);
			}

			SeriesListView v_newsIntranet = this.Template.FindName("_localNewsResult", this) as SeriesListView;
			if(v_newsIntranet != null)
			{
				v_newsIntranet.MouseDoubleClick += new MouseButtonEventHandler(OnNewsItemClick);
			}

			SeriesListView v_newsTopic = this.Template.FindName("_topicNewsResult", this) as SeriesListView;
			if(v_newsTopic != null)
			{
				v_newsTopic.MouseDoubleClick += new MouseButtonEventHandler(OnNewsItemClick);
			}

			// The wiki lists are wired to the handler that expects WikipediaResult data.
			SeriesListView v_wiki1 = this.Template.FindName("wikiResult1", this) as SeriesListView;
			if(v_wiki1 != null)
			{
				v_wiki1.MouseDoubleClick += new MouseButtonEventHandler(OnWikiItemClick);
			}

			SeriesListView v_wiki2 = this.Template.FindName("wikiResult2", this) as SeriesListView;
			if(v_wiki2 != null)
			{
				v_wiki2.MouseDoubleClick += new MouseButtonEventHandler(OnWikiItemClick);
			}

			SeriesListView v_wiki3 = this.Template.FindName("wikiResult3", this) as SeriesListView;
			if(v_wiki3 != null)
			{
				v_wiki3.MouseDoubleClick += new MouseButtonEventHandler(OnWikiItemClick);
			}

			// Blogs and books each get the runtime item template and their own handler. Their data
			// must be GoogleResult for a double-click to open anything.
			SeriesListView v_blog = this.Template.FindName("blogs", this) as SeriesListView;
			if(v_blog != null)
			{
				v_blog.ItemTemplate = SeriesHelper.GetDataTemplateByString(MBSv6DynamicSearch.GetListTemplate());
				v_blog.MouseDoubleClick += new MouseButtonEventHandler(OnBlogItemClick);
			}

			SeriesListView v_book = this.Template.FindName("books", this) as SeriesListView;
			if(v_book != null)
			{
				v_book.ItemTemplate = SeriesHelper.GetDataTemplateByString(MBSv6DynamicSearch.GetListTemplate());
				v_book.MouseDoubleClick += new MouseButtonEventHandler(OnBookItemClick);
			}

			// Process, hierarchy, image and video results each come in three lists, and each
			// triple shares one handler.
			SeriesListView v_processes1 = this.Template.FindName("processResult1", this) as SeriesListView;
			if(v_processes1 != null)
			{
				v_processes1.MouseDoubleClick += new MouseButtonEventHandler(OnProcessItemClick);
			}

			SeriesListView v_processes2 = this.Template.FindName("processResult2", this) as SeriesListView;
			if(v_processes2 != null)
			{
				v_processes2.MouseDoubleClick += new MouseButtonEventHandler(OnProcessItemClick);
			}

			SeriesListView v_processes3 = this.Template.FindName("processResult3", this) as SeriesListView;
			if(v_processes3 != null)
			{
				v_processes3.MouseDoubleClick += new MouseButtonEventHandler(OnProcessItemClick);
			}


			SeriesListView v_hierarchy1 = this.Template.FindName("hierarchyResult1", this) as SeriesListView;
			if(v_hierarchy1 != null)
			{
				v_hierarchy1.MouseDoubleClick += new MouseButtonEventHandler(OnHierarchyItemClick);
			}

			SeriesListView v_hierarchy2 = this.Template.FindName("hierarchyResult2", this) as SeriesListView;
			if(v_hierarchy2 != null)
			{
				v_hierarchy2.MouseDoubleClick += new MouseButtonEventHandler(OnHierarchyItemClick);
			}

			SeriesListView v_hierarchy3 = this.Template.FindName("hierarchyResult3", this) as SeriesListView;
			if(v_hierarchy3 != null)
			{
				v_hierarchy3.MouseDoubleClick += new MouseButtonEventHandler(OnHierarchyItemClick);
			}

			// The image lists use the handler that passes both PlayUrl and Url to the browser
			// window.
			SeriesListView v_images1 = this.Template.FindName("images1", this) as SeriesListView;
			if(v_images1 != null)
			{
				v_images1.MouseDoubleClick += new MouseButtonEventHandler(OnImageItemClick);
			}

			SeriesListView v_images2 = this.Template.FindName("images2", this) as SeriesListView;
			if(v_images2 != null)
			{
				v_images2.MouseDoubleClick += new MouseButtonEventHandler(OnImageItemClick);
			}

			SeriesListView v_images3 = this.Template.FindName("images3", this) as SeriesListView;
			if(v_images3 != null)
			{
				v_images3.MouseDoubleClick += new MouseButtonEventHandler(OnImageItemClick);
			}


			SeriesListView v_videos1 = this.Template.FindName("videos1", this) as SeriesListView;
			if(v_videos1 != null)
			{
				v_videos1.MouseDoubleClick += new MouseButtonEventHandler(OnVideoItemClick);
			}

			SeriesListView v_videos2 = this.Template.FindName("videos2", this) as SeriesListView;
			if(v_videos2 != null)
			{
				v_videos2.MouseDoubleClick += new MouseButtonEventHandler(OnVideoItemClick);
			}

			SeriesListView v_videos3 = this.Template.FindName("videos3", this) as SeriesListView;
			if(v_videos3 != null)
			{
				v_videos3.MouseDoubleClick += new MouseButtonEventHandler(OnVideoItemClick);
			}


			// Like the people list, the organizer is a SeriesWrappingList with the runtime item
			// template. It is the last part wired.
			SeriesWrappingList v_organizer = this.Template.FindName("organizer", this) as SeriesWrappingList;
			if(v_organizer != null)
			{
				v_organizer.ItemTemplate = SeriesHelper.GetDataTemplateByString(MBSv6DynamicSearch.GetListTemplate());
				v_organizer.MouseDoubleClick += new MouseButtonEventHandler(OnOrganizerItemClick);
			}

		}
	}
}
