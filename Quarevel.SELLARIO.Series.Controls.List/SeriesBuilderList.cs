/*
 * Builds list hosts and list controls for the Series UI, and defines a paging bar, a tree view, an
 * org chart control and a sliding-direction flag set. The static factory creates a
 * SeriesListContainer or list view and fills in its binding paths, list type, title and optional
 * template or group style, so callers only pass names and options. SeriesPagingView looks up an
 * IContextMinimal, first from its own surroundings and then from the frame, and subscribes to that
 * context's PropertyChanged. It then rebuilds its page-number buttons whenever the page count,
 * page size or current page changes. Its previous, next and page buttons hand the action to
 * SeriesGlobalContext.ME.RunWorker. SeriesPeopleOrgChart shows the current user's image in its
 * template once the dispatcher is idle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Content.Components;

namespace Quarevel.SELLARIO.Series.Controls.List
{
    /// <summary>
    /// Factory methods that only construct and configure controls; none of them adds the result to
    /// a visual tree or binds data itself.
    /// </summary>
    public static class SeriesBuilderList
    {
        /// <summary>
        /// Uses the form's GUID for the container and copies the group style only when its key is
        /// non-empty, so a default KeyValuePair leaves GroupStyleDefinition untouched. The title
        /// comes from the form and is set only when displayTitle is true.
        /// </summary>
        public static SeriesListContainer BuildListHost(SeriesListType type, string ItemsSourceBinding, string SelectedItemBinding, MBSv6Form form, KeyValuePair<string,string> groupStyle, bool displayTitle = true, bool useGroupStyle = false)
        {
           SeriesListContainer sh = new SeriesListContainer(form.GUID);
            if(!string.IsNullOrEmpty(groupStyle.Key))
            {
            sh.GroupStyleDefinition = groupStyle;
            }
            if (displayTitle)
           {
                sh.Title = form.Title;
           }
           sh.ListType = type;
           sh.ItemsSourceBinding = ItemsSourceBinding;
           sh.SelectedItemBinding = SelectedItemBinding;
           return sh;
        }

        /// <summary>
        /// Same as the group-style overload but never sets GroupStyleDefinition.
        /// </summary>
        public static SeriesListContainer BuildListHost(SeriesListType type, string ItemsSourceBinding, string SelectedItemBinding, MBSv6Form form, bool displayTitle = true, bool useGroupStyle = false)
        {
           SeriesListContainer sh = new SeriesListContainer(form.GUID);
           if (displayTitle)
           {
                sh.Title = form.Title;
           }
           sh.ListType = type;
           sh.ItemsSourceBinding = ItemsSourceBinding;
           sh.SelectedItemBinding = SelectedItemBinding;
           return sh;
        }

        /// <summary>
        /// Attaches the given DataTemplate as the list's item template before setting the title,
        /// type and bindings.
        /// </summary>
        public static SeriesListContainer BuildListHost(SeriesListType type, string ItemsSourceBinding, string SelectedItemBinding, MBSv6Form form, DataTemplate dt, bool displayTitle = true, bool useGroupStyle = false)
        {
            SeriesListContainer sh = new SeriesListContainer(form.GUID);
            sh.ListDataTemplate = dt;
            if (displayTitle)
            {
                sh.Title = form.Title;
            }
            sh.ListType = type;
            sh.ItemsSourceBinding = ItemsSourceBinding;
            sh.SelectedItemBinding = SelectedItemBinding;
            return sh;
        }

        /// <summary>
        /// Form-less overload that uses the parameterless container constructor and takes the title
        /// as a plain string, applied only when displayTitle is true.
        /// </summary>
        public static SeriesListContainer BuildListHost(SeriesListType type, string ItemsSourceBinding, string SelectedItemBinding, string title = "", bool displayTitle = true, bool useGroupStyle = false)
        {
            SeriesListContainer sh = new SeriesListContainer();
            if(displayTitle)
            {
                sh.Title = title;
            }
            sh.ListType = type;
            sh.ItemsSourceBinding = ItemsSourceBinding;
            sh.SelectedItemBinding = SelectedItemBinding;
            return sh;
        }

        /// <summary>
        /// Each view builder below sets only the two binding paths on a new control, leaving
        /// type-specific settings to the control's defaults.
        /// </summary>
        public static SeriesListView BuildListView(string ItemsSourceBinding, string SelectedItemBinding)
        {
            SeriesListView clv = new SeriesListView();
            clv.ItemsSourceBinding = ItemsSourceBinding;
            clv.SelectedItemBinding = SelectedItemBinding;
            return clv;
        }

        public static SeriesWrappingList BuildWrappingListView(string ItemsSourceBinding, string SelectedItemBinding)
        {
            SeriesWrappingList wp = new SeriesWrappingList();
            wp.ItemsSourceBinding = ItemsSourceBinding;
            wp.SelectedItemBinding = SelectedItemBinding;
            return wp;
        }

        public static SeriesPortfolioView BuildPortfolioListView(string ItemsSourceBinding, string SelectedItemBinding)
        {
            SeriesPortfolioView pv = new SeriesPortfolioView();
            pv.ItemsSourceBinding = ItemsSourceBinding;
            pv.SelectedItemBinding = SelectedItemBinding;
            return pv;
        }

        public static SeriesSlidingList BuildSlidingListView(string ItemsSourceBinding, string SelectedItemBinding)
        {
            SeriesSlidingList pv = new SeriesSlidingList();
            pv.ItemsSourceBinding = ItemsSourceBinding;
            pv.SelectedItemBinding = SelectedItemBinding;
            return pv;
        }

        public static SeriesTreeView BuildTreeView(string ItemsSourceBinding, string SelectedItemBinding)
        {
            SeriesTreeView tv= new SeriesTreeView();
            tv.ItemsSourceBinding = ItemsSourceBinding;
            tv.SelectedItemBinding = SelectedItemBinding;
            return tv;
        }

        /// <summary>
        /// Builds a related-list container keyed to the child form's GUID with a caller-supplied
        /// menu control; SelectedItemBinding is left unset here.
        /// </summary>
        public static SeriesListContainer BuildRelatedListHost(SeriesListType type, string ItemsSourceBinding, string Title, Control menu, Guid childFormGUID )
        {
            SeriesListContainer sh = new SeriesListContainer(childFormGUID);
            sh.Title = Title;
            sh.ListType = type;
            sh.ItemsSourceBinding = ItemsSourceBinding;
            sh.Menu = menu;
            return sh;
        }

        /// <summary>
        /// SelectedItemBinding stays unset unless the special case below applies.
        /// </summary>
        public static SeriesListContainer BuildRelatedListHost(SeriesListType type, string ItemsSourceBinding, string Title)
        {
            SeriesListContainer sh = new SeriesListContainer();
            sh.Title = Title;
            sh.ListType = type;
            sh.ItemsSourceBinding = ItemsSourceBinding;
            // Only when the items come from "ColumnItems" and the app host's current form title is
            // exactly "Form" is selection bound to "RelatedColumn".
            if (ItemsSourceBinding == "ColumnItems" && MBSv6AppHostServicesInstance.ME.Form.Title == "Form")
            {
                sh.SelectedItemBinding = "RelatedColumn";
            }
            return sh;
        }

        /// <summary>
        /// Creates its own related-content context for the current mandant, user and child form,
        /// and makes it the container's DataContext. The list then binds to that context's fixed
        /// "Items" and "SelectedItem" paths. appConfigGUIDS is passed on by ref, so any
        /// reassignment made by the context constructor reaches the caller.
        /// </summary>
        public static SeriesListContainer BuildRelatedListHost(SeriesListType type, MBSv6Form childForm, ref List<Guid> appConfigGUIDS)
        {
            MBSv6ContentRelatedContext dc = new MBSv6ContentRelatedContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, childForm.GUID, ref appConfigGUIDS);
  
            SeriesListContainer sh = new SeriesListContainer(childForm.GUID);

            sh.DataContext = dc;
            sh.IsRelatedList = true;
            // The item template is resolved from the template name or markup string stored on the
            // child form.
            sh.ListDataTemplate = SeriesHelper.GetDataTemplateByString(childForm.DataTemplate);
            sh.ListType = type;
            sh.ItemsSourceBinding = "Items";
            sh.SelectedItemBinding = "SelectedItem";
            return sh;
        }
        
    }

    /// <summary>
    /// Paging bar whose template is expected to provide a "stpPaging" panel and "PreBtn"/"PostBtn"
    /// buttons; page buttons are created in code and added to that panel.
    /// </summary>
    public class SeriesPagingView : SeriesControlBase
    {
        ~SeriesPagingView()
        {
            // Removes the Loaded handler added in the constructor.
            this.Loaded -= new RoutedEventHandler(OnLoaded);
        }

        public static readonly DependencyProperty stpPagingProperty =
            DependencyProperty.Register("stpPaging", typeof(Panel), typeof(SeriesPagingView));

        public static readonly DependencyProperty PreButtonProperty =
            DependencyProperty.Register("PreButton", typeof(Button), typeof(SeriesPagingView));

        public static readonly DependencyProperty NextButtonProperty =
            DependencyProperty.Register("NextButton", typeof(Button), typeof(SeriesPagingView));

        /// <summary>
        /// Context supplying PageCount, CurrentPage and ItemCount; once found it is kept, and the
        /// handlers below skip the lookup while it is non-null.
        /// </summary>
        IContextMinimal _ctx;

        static SeriesPagingView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesPagingView), new FrameworkPropertyMetadata(typeof(SeriesPagingView)));
        }

        public Panel stpPaging
        {
            get
            {
                return ((Panel)GetValue(stpPagingProperty));
            }
            set
            {
                SetValue(stpPagingProperty, value);
            }
        }
        public Button PreButton
        {
            get
            {
                return ((Button)GetValue(PreButtonProperty));
            }
            set
            {
                SetValue(PreButtonProperty, value);
            }
        }

        public Button NextButton
        {
            get
            {
                return ((Button)GetValue(NextButtonProperty));
            }
            set
            {
                SetValue(NextButtonProperty, value);
            }
        }

        public SeriesPagingView()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        /// <summary>
        /// Performs the same context lookup as OnApplyTemplate; the _ctx null check ensures that
        /// whichever runs first subscribes to PropertyChanged, and the other does not subscribe a
        /// second time.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_ctx == null)
            {
                _ctx = SeriesHelper.TryFindIContextMinimal(this);

                if (_ctx == null)
                {
                    _ctx = SeriesHelper.GetFrameContext() as IContextMinimal;
                }

                if (_ctx != null)
                {
                    _ctx.PropertyChanged += new PropertyChangedEventHandler(OnContextPropertyChanged);
                    BuildPaging(_ctx.PageCount, _ctx.CurrentPage);
                    SetVisibility();
                }
            }
        }

        private void OnContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender replaces the stored context, so later reads use whichever context raised
            // the event.
            _ctx = sender as IContextMinimal;

            if (_ctx != null)
            {
                if (stpPaging == null)
                {
                    // The panel is looked up lazily in case this event fires before
                    // OnApplyTemplate has stored it.
                    stpPaging = Template.FindName("stpPaging", this) as Panel;
                }
                if (stpPaging != null)
                {
                    if (e.PropertyName == "PageCount")
                    {
                        // Children are cleared before each rebuild because BuildPagingButton only
                        // appends; without this the buttons would pile up.
                        stpPaging.Children.Clear();
                        BuildPaging(_ctx.PageCount, _ctx.CurrentPage);
                        System.Diagnostics.Debug.WriteLine("Buttons build by PageCount");
                        // Visibility is refreshed only on a PageCount change, not on PageSize or
                        // CurrentPage changes.
                        SetVisibility();
                    }
                    if (e.PropertyName == "PageSize")
                    {
                        stpPaging.Children.Clear();
                        BuildPaging(_ctx.PageCount, _ctx.CurrentPage);
                        System.Diagnostics.Debug.WriteLine("Buttons build by PageSize");
                    }
                    if (e.PropertyName == "CurrentPage")
                    {
                        stpPaging.Children.Clear();
                        BuildPaging(_ctx.PageCount, _ctx.CurrentPage);
                        System.Diagnostics.Debug.WriteLine("Buttons build by CurrentPage");
                    }
                }
            }
        }

        private void SetVisibility()
        {
            // Hidden, unlike Collapsed, keeps the bar's layout space, so the surrounding layout
            // does not shift when the list becomes empty.
            if (_ctx.ItemCount == 0)
            {
                this.Visibility = Visibility.Hidden;
            }
            else
            {
                this.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Previous and next only dispatch a worker; any change to CurrentPage comes back through
        /// the context's PropertyChanged.
        /// </summary>
        private void OnPreviews(object sender, RoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.LogicPrePage, this,"PrePage");
        }

        private void OnNext(object sender, RoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.LogicNextPage, this, "NextPage");
        }

        private void OnPageChoose(object sender, RoutedEventArgs e)
        {
            // Only numbered buttons have this handler; their Tag holds the page number as an int.
            SeriesFunctionButton button = sender as SeriesFunctionButton;
            if (button != null)
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.LogicClickPage, this, "ClickPageButton", null, new Guid(),null,(int)button.Tag,"");
                if (_ctx != null)
                {
                    // Setting CurrentPage on the context leads to a rebuild here if the context
                    // raises PropertyChanged for "CurrentPage".
                    _ctx.CurrentPage = (int) button.Tag; 
                }
            }
        }

        /// <summary>
        /// With five pages or fewer every page gets a button; a pagecount of 0 or less builds
        /// nothing. Otherwise it shows the first and last pages, the current page and its
        /// neighbours, plus an ellipsis two pages away on each side. For example, pagecount 10 and
        /// currentPage 5 give 1 … 4 5 6 … 10, and currentPage 1 gives 1 2 … 10.
        /// </summary>
        private void BuildPaging(int pagecount, int currentPage)
        {
            for (int count = 1; count <= pagecount; count++)
            {
                if (pagecount <= 5)
                {
                   BuildPagingButton(count);
                    System.Diagnostics.Debug.WriteLine("Build MenuGUID Button: " + count);
                }
                else
                {
                    if (count == 1 || count == currentPage || count == currentPage - 1 || count == currentPage + 1 || count == pagecount)
                    {
                        BuildPagingButton(count);
                        System.Diagnostics.Debug.WriteLine("Build MenuGUID configured Button: " + count);
                    }
                    else
                    {

                        if (count == currentPage - 2 || count == currentPage + 2)
                        {
                            // Page 0 is the marker BuildPagingButton turns into a "..."
                            // placeholder.
                            BuildPagingButton(0);
                            System.Diagnostics.Debug.WriteLine("Build MenuGUID NULL Button: " + count);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// A page number of 0 yields a "..." button with no click handler and no margin or padding,
        /// so its Tag of 1 is never read by OnPageChoose.
        /// </summary>
        private void BuildPagingButton(int page)
        {
            SeriesFunctionButton button = new SeriesFunctionButton();

            if (page != 0)
            {
                button.Title = page.ToString();
                button.Tag = page;
                button.Click += new RoutedEventHandler(OnPageChoose);
                button.Margin = new Thickness(2);
            }
            else
            {
                button.Title = "...";
                button.Tag = 1;
                button.Margin = new Thickness(0);
                button.Padding = new Thickness(0);
            }

            // If the template has not been applied yet, the panel is not found and the new button
            // is dropped.
            if (stpPaging == null)
            {
                stpPaging = Template.FindName("stpPaging", this) as Panel;
            }

         
            if (stpPaging != null)
            {
                stpPaging.Children.Add(button);
            }
        }

        /// <summary>
        /// Wires the previous and next buttons and stores the paging panel before the first
        /// BuildPaging call, so the initial buttons have a panel to land in.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PreButton = Template.FindName("PreBtn", this) as Button;
            if (PreButton != null)
            {
                PreButton.Click += new RoutedEventHandler(OnPreviews);
            }
            NextButton = Template.FindName("PostBtn", this) as Button;
            if (NextButton != null)
            {
                NextButton.Click += new RoutedEventHandler(OnNext);
            }
            stpPaging = Template.FindName("stpPaging", this) as Panel;
            if (_ctx == null)
            {
                _ctx = SeriesHelper.TryFindIContextMinimal(this);

                if (_ctx == null)
                {
                    _ctx = SeriesHelper.GetFrameContext() as IContextMinimal;
                }

                if (_ctx != null)
                {
                    _ctx.PropertyChanged += new PropertyChangedEventHandler(OnContextPropertyChanged);
                    BuildPaging(_ctx.PageCount, _ctx.CurrentPage);
                    SetVisibility();

                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removal works because a new delegate for the same instance method compares equal to
            // the one added in the constructor.
            this.Loaded -= new RoutedEventHandler(OnLoaded);
        }

    }

    /// <summary>
    /// Adds nothing to SeriesTreeViewBase beyond pointing the default style key at this type, so
    /// the theme style for SeriesTreeView is applied.
    /// </summary>
    public class SeriesTreeView : SeriesTreeViewBase
    {
        public SeriesTreeView()
        {
        }

        static SeriesTreeView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTreeView), new FrameworkPropertyMetadata(typeof(SeriesTreeView)));
        }
    }

    public class SeriesPeopleOrgChart : SeriesControlBase
    {
        public SeriesPeopleOrgChart()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesPeopleOrgChart()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesPeopleOrgChart), new FrameworkPropertyMetadata(typeof(SeriesPeopleOrgChart)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Loading the user image is queued at SystemIdle priority, so it runs after pending layout
        /// and rendering work instead of during template application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new Action(delegate()
                    {
                        try
                        {
                            // The image always belongs to the currently signed-in user, not to any
                            // bound data.
                            Guid ownerGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;

                            Border brd = Template.FindName("brd", this)  as Border;

                            if (brd != null)
                            {
                                // If no image bytes are returned, the border keeps whatever child
                                // the template gave it.
                                byte[] image = SELLARIOUser.GetUserImageByUser(ownerGUID);

                                if (image != null)
                                {
                                    Image img = new Image();
                                    img.Stretch = Stretch.Uniform;
                                    img.Source = SeriesImageBase.LoadImageAsBitmap(image) as ImageSource;
                                    brd.Child = img;
                                }
                            }
                        }
                        catch
                        {
                            // Failures inside the deferred work are logged through the
                            // AppHostWriteLog worker instead of being shown, since they happen
                            // outside this try/catch.
                            string stepInfo = "Error while loading the image.";
                            SeriesGlobalContext.ME.RunWorker(WorkerType.AppHostWriteLog, this, stepInfo);
                        }
                    }));
            }
            catch (Exception e)
            {
                // This catch covers only exceptions thrown while queuing the work on the
                // dispatcher.
                MessageBox.Show(e.Message);
            }
        }
    }

    

    /// <summary>
    /// Both equals Vertical | Horizontal (1 | 2), so a flag test for either direction succeeds on
    /// Both.
    /// </summary>
    [Flags]
    public enum SELLARIOSlidingDirection
    {
        Both = 3,
        Vertical = 1,
        Horizontal = 2
    }
}
