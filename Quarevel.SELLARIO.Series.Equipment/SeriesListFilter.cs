/*
 * Shows the content items of one content type as a filter and hides itself while that list is
 * empty. The context starts loading asynchronously in its constructor; on completion it appends
 * the items and runs a ListLoaded worker with command "#ContentItemListLoaded", which OnListLoaded
 * matches to recheck visibility. Selecting an item, or clearing it through the template's btnClear
 * button, runs a ListFiltering worker carrying the content type GUID and the selected item's GUID,
 * or Guid.Empty for none. The control binds the context as its DataContext when its template is
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows.Controls;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Globalization.Services;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Controls.Elementary;


namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesListFilter : SeriesControlBase
    {
        /// <summary>
        /// Created in both constructors and never set to null afterwards, so SetVisibility reads it
        /// without a check.
        /// </summary>
        SeriesListFilterContext ctx = null;
        SeriesFunctionButton btn = null;

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(SeriesListFilter), new UIPropertyMetadata("Filter"));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Passed to the context as its content type GUID only at construction; setting it later
        /// does not reload the items.
        /// </summary>
        private Guid _ParentTableFilterGUID;
        public Guid ParentTableFilterGUID
        {
            get { return _ParentTableFilterGUID; }
            set { _ParentTableFilterGUID = value; }
        }

        public SeriesListFilter(Guid parentTableGUID)
        {
            ParentTableFilterGUID = parentTableGUID;

            this.Loaded += new RoutedEventHandler(OnLoaded);
            SeriesGlobalContext.ME.ListLoaded += new SeriesListWorker(OnListLoaded);
            // The context constructor starts the asynchronous load, so items may arrive before or
            // after Loaded; OnLoaded and OnListLoaded both call SetVisibility to cover either
            // order.
            ctx = new SeriesListFilterContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, ParentTableFilterGUID);

        }

        public SeriesListFilter(Guid parentTableGUID, string title)
        {
            Title = title;
            ParentTableFilterGUID = parentTableGUID;

            this.Loaded += new RoutedEventHandler(OnLoaded);
            SeriesGlobalContext.ME.ListLoaded += new SeriesListWorker(OnListLoaded);
            ctx = new SeriesListFilterContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, ParentTableFilterGUID);
        }

        static SeriesListFilter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesListFilter), new FrameworkPropertyMetadata(typeof(SeriesListFilter)));
        }

        ~SeriesListFilter()
        {
            this.Loaded -= new RoutedEventHandler(OnLoaded);
            SeriesGlobalContext.ME.ListLoaded -= new SeriesListWorker(OnListLoaded);

            if (ctx != null)
            {
                ctx.Dispose();
            }

        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetVisibility();
        }

        void OnListLoaded(object sender, SeriesListWorkerArgs e)
        {
            // Args already marked handled by an earlier subscriber are ignored.
            if (e.Handled) return;

            // Any context's completion triggers this, not just this control's own; SetVisibility
            // reads only this control's ctx, so the result matches its own list whichever context
            // sent the notification.
            if (e.Command == "#ContentItemListLoaded")
            {
                SetVisibility();
            }
        }

        void SetVisibility()
        {
            // An empty list, which is also the state while the first load is still running,
            // collapses the filter so it takes no layout space.
            if (ctx.ContentItems.Count == 0)
            {
                Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                Visibility = System.Windows.Visibility.Visible;
            }
        }

        void OnFilterClear(object sender, RoutedEventArgs e)
        {
            if (ctx != null)
            {
                // Goes through the property setter rather than the field, so clearing also runs a
                // ListFiltering worker with Guid.Empty.
                ctx.SelectedContentItem = null;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The button is optional: if the template has none, or it is not a
            // SeriesFunctionButton, btn stays null and no clear action is wired.
            btn = this.Template.FindName("btnClear", this) as SeriesFunctionButton;

            if (btn != null)
            {
                btn.Click += new RoutedEventHandler(OnFilterClear);
            }

            // Both constructors set ctx, so the context becomes DataContext each time a template
            // is applied.
            if ((ctx != null) && (Template != null))
            {
                DataContext = ctx;
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            if (ctx != null)
            {
                ctx.Dispose();
            }

            this.Loaded -= new RoutedEventHandler(OnLoaded);
            SeriesGlobalContext.ME.ListLoaded -= new SeriesListWorker(OnListLoaded);
        }

    }

    public class SeriesListFilterContext : SeriesBaseContext
    {

        private Guid _ContentTypeGUID;
        public Guid ContentTypeGUID
        {
            get { return _ContentTypeGUID; }
            set { _ContentTypeGUID = value; }
        }

        /// <summary>
        /// One instance is kept and refilled; Load clears it and OnLoadCompleted appends to it, so
        /// bindings to it see the changes.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> _ContentItems =
            new System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent>();

        private SeriesListFilterContext(Guid principalGUID, Guid userGUID): base (principalGUID, userGUID)
        {
            
        }

        public SeriesListFilterContext(Guid principalGUID, Guid userGUID, Guid ctGUID)
            : base(principalGUID, userGUID)
        {
            ContentTypeGUID = ctGUID;
            Load();
        }

        /// <summary>
        /// Clears the base Items and ContentItems, collects the polymorphy app configs for the host
        /// configuration and current mandant, then starts the asynchronous fetch; it returns before
        /// any items arrive.
        /// </summary>
        public override void Load()
        {
            // parent class
            base.Load();

            // clear collection
            Items.Clear();

            // polymorphy meta infos
            List<KeyValuePair<int, string>> polymorphyDimensions = new List<KeyValuePair<int, string>>();
            List<Guid> appConfigGUIDS = new List<Guid>();
            // Fills appConfigGUIDS through the ref parameter; the list is then handed on to the
            // fetch.
            MBSv6AppHostServicesInstance.ME.GetPolymorphyAppConfigs(MBSv6AppHostServicesInstance.ME.AppConfig.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, ref appConfigGUIDS);
            ContentItems.Clear();

            // key filters
            List<KeyValuePair<Guid, Guid>> keyFilters4procedence = new List<KeyValuePair<Guid, Guid>>();

            // content items async
            MBSv6DynamicContentAsyncWorker dynamicContentAsyncWorker = new MBSv6DynamicContentAsyncWorker();
            dynamicContentAsyncWorker.OnCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnLoadCompleted);
            dynamicContentAsyncWorker.GetItemsAsync(UserGUID.Value, 300, string.Empty, PrincipalGUID.Value, ContentTypeGUID, Guid.Empty, appConfigGUIDS, polymorphyDimensions, keyFilters4procedence, 10, 1, true);
        }

        void OnLoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The completed worker is the sender; its Items are appended in the order it returned
            // them, and the completion args are not inspected.
            MBSv6DynamicContentAsyncWorker dynamicContentAsyncWorker = sender as MBSv6DynamicContentAsyncWorker;

            foreach (MBSv6DynamicContent contentItem in dynamicContentAsyncWorker.Items)
            {
                ContentItems.Add(contentItem);
            }
            // The filters shown check their visibility again now that these items have arrived.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", ContentItems.Count, ContentTypeGUID);
        }

        public System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> ContentItems
        {
            get { return _ContentItems; }
            // Replacing the collection notifies bindings; Load and OnLoadCompleted then work on
            // the new instance.
            set { _ContentItems = value; NotifyPropertyChanged("ContentItems"); }
        }

        private MBSv6DynamicContent _SelectedContentItem;
        public MBSv6DynamicContent SelectedContentItem
        {
            get
            {
                return _SelectedContentItem;
            }

            // Every assignment, including null or the same item again, runs a filter worker, so
            // clearing and reselecting both send a request.
            set
            {
                _SelectedContentItem = value;
                NotifyPropertyChanged("SelectedContentItem");

                // filter the list selection
                Guid selectedContentItemGUID = Guid.Empty;

                if (value != null)
                {
                    selectedContentItemGUID = value.GUID;
                }

                SeriesGlobalContext.ME.RunWorker(WorkerType.ListBusinessRunner, this, "ListFiltering", ContentTypeGUID, selectedContentItemGUID);
            }
        }

    }
}
