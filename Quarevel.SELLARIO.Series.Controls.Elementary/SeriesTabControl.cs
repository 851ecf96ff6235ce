/*
 * A tab control that adds a Title string, defaulting to empty, and an untyped Header, defaulting
 * to null, to SeriesTabControlBase. Neither property has a change callback, so both only store
 * values for the style to bind to. The static constructor selects the style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesTabControl : SeriesTabControlBase
    {
        #region Dependency Property 
        /// <summary>
        /// The empty default means bindings to Title see an empty string, not null, when nothing is
        /// set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty
          = DependencyProperty.Register("Title", typeof(string),
          typeof(SeriesTabControl), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty HeaderProperty
         = DependencyProperty.Register("Header", typeof(object),
         typeof(SeriesTabControl), new UIPropertyMetadata(null));

        #endregion DependencyProperty

        #region public method
        #endregion public method

        #region public property
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        /// <summary>
        /// The wrapper adds nothing beyond GetValue and SetValue; XAML and bindings reach
        /// HeaderProperty directly without going through it.
        /// </summary>
        public object Header
        {
            get
            {
                return GetValue(HeaderProperty);
            }
            set
            {
                SetValue(HeaderProperty, value);


            }
        }
        #endregion

        #region ctor
        public SeriesTabControl()
        {

        }
        /// <summary>
        /// Without this override the control would use the style of SeriesTabControlBase.
        /// </summary>
        static SeriesTabControl()
        {

            // 오버라이드 함수
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTabControl),
              new FrameworkPropertyMetadata(typeof(SeriesTabControl)));
        }
        #endregion ctor

        #region event handler
        //이벤트 핸들러
        #endregion event handler

        #region protected method
        #endregion protected method
    }
}
