/*
 * A tab page over SeriesTabPageBase that adds a Title string defaulting to empty. Each time the
 * page becomes selected, it reports the change through SeriesGlobalContext.ME.RunWorker with
 * WorkerType.TabPageChanged, passing itself as sender. The static constructor points the default
 * style key at this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesTabPage : SeriesTabPageBase
    {
        #region Dependency Property
        
        /// <summary>
        /// Starting from string.Empty instead of null, Title can be read as a string even when no
        /// value has been set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty
          = DependencyProperty.Register("Title", typeof(string), typeof(SeriesTabPage), new UIPropertyMetadata(string.Empty));
       

        #endregion DependencyProperty

        #region public method
        #endregion public method

        #region public property
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        #endregion

        #region ctor
        public SeriesTabPage()
        {

        }
        static SeriesTabPage()
        {
            
            // 오버라이드 함수
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTabPage),
              new FrameworkPropertyMetadata(typeof(SeriesTabPage)));
        }
        #endregion ctor

        #region event handler
        //이벤트 핸들러
        #endregion event handler

        #region protected method
        /// <summary>
        /// Announces the chosen page (TabPageChanged, the page as sender), so the screen's context
        /// loads the results of its Title.
        /// </summary>
        protected override void OnSelected(RoutedEventArgs e)
        {
            // The base selection handling runs first, so the page is fully selected before the
            // worker call.
            base.OnSelected(e);
            // This runs on every transition to selected, including when the page is chosen again
            // after another page was selected.
            SeriesGlobalContext.ME.RunWorker(WorkerType.TabPageChanged, this, "TabPageChanged");
        }
        #endregion protected method
    }
}
