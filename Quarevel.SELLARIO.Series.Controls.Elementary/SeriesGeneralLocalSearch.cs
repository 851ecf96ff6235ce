/*
 * A search panel control that shows or hides itself from its DisplaySearch property and, on load,
 * from the item count of an IContextMinimal found by SeriesHelper.TryFindIContextMinimal. It also
 * listens to SeriesGlobalContext.ME.RunButtonClick and marks the "Local_Search_Dummy" command as
 * handled. That subscription is made in the constructor, renewed on each Loaded and dropped on
 * Unloaded.
 */
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;


namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesGeneralLocalSearch : SeriesControlBase
    {
       
        #region private member
        /// <summary>
        /// Set on each load while DisplaySearch is true. It can be null when no context is found,
        /// and this file reads it only inside OnLoaded.
        /// </summary>
        private IContextMinimal ctx;
        #endregion private member

        #region public property
        /// <summary>
        /// False hides the search panel; true shows it, and loading then hides it again while the
        /// context holds no items.
        /// </summary>
        public static readonly DependencyProperty DisplaySearchProperty =
            DependencyProperty.Register("DisplaySearch", typeof(bool), typeof(SeriesGeneralLocalSearch), new UIPropertyMetadata(true, OnDisplaySearchChanges));

        public bool DisplaySearch
        {
            get { return (bool)GetValue(DisplaySearchProperty); }
            set { SetValue(DisplaySearchProperty, value); }
        }

        /// <summary>
        /// Turning DisplaySearch off gives Collapsed, which frees layout space, whereas an empty
        /// context on load gives Hidden, which keeps the space. The default is true, so the
        /// callback runs only once a value actually changes it.
        /// </summary>
        private static void OnDisplaySearchChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesGeneralLocalSearch search = d as SeriesGeneralLocalSearch;
            if (search != null)
            {
                search.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion public property
       
        #region ctor

        public SeriesGeneralLocalSearch()
        {
            Loaded += OnLoaded;
            Unloaded += new RoutedEventHandler(OnUnload);
            // The global event keeps this control reachable until OnUnload detaches it; OnLoaded
            // attaches it again when the control is shown once more. A control that is
            // constructed but never unloaded stays subscribed.
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
        }

        static SeriesGeneralLocalSearch()
        {
            // 오버라이드 함수

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesGeneralLocalSearch),
              new FrameworkPropertyMetadata(typeof(SeriesGeneralLocalSearch)));
        }
        #endregion ctor

        #region event handler
        //이벤트 핸들러
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each new SeriesButtonWorker built over the same instance method compares equal, so
            // this removal drops the constructor's subscription and the add leaves exactly one.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
            // With DisplaySearch false, the change callback has already collapsed the control, and
            // ctx keeps its previous value.
            if (!DisplaySearch)
                return;

            ctx = SeriesHelper.TryFindIContextMinimal(this);
            // When no context is found, the visibility is left as it was.
            if (ctx != null)
            {
                // The count is read once per load, so a context that gains or loses items later
                // does not change visibility here. For example, ItemCount 0 gives Hidden and
                // ItemCount 3 gives Visible.
                if (ctx.ItemCount == 0)
                {
                    this.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.Visibility = Visibility.Visible;
                }
            }
        }
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
  
            // An earlier subscriber that has already handled the click stops this one.
            if (e.Handled)
                return;
            // The ordinal match is exact, and any other command passes through untouched for later
            // subscribers.
            if (e.Command == "Local_Search_Dummy")
                e.Handled = true;

        }
        #endregion event handler
        private void OnUnload(object sender, RoutedEventArgs e)
        {
            // Delegate equality removes the subscription made in the constructor or in OnLoaded.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }
    }
}
