/*
 * A menu control whose only state is three Visibility dependency properties, NewVisibility,
 * SaveVisibility and DeleteVisibility, each defaulting to Visible. The class sets none of them
 * itself, so what they hide or show depends entirely on the style chosen by the default-style-key
 * override in the static constructor.
 */
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    #region create controls
    #region SeriesMenu

    public class SeriesMenu : SeriesControlBase
    {
        #region Dependency Property
        /// <summary>
        /// There is no change callback, so setting Hidden or Collapsed only stores the value. How
        /// the two differ on screen is decided by whatever binds to the property.
        /// </summary>
        public static readonly DependencyProperty NewVisibilityProperty = DependencyProperty.Register("NewVisibility",
                    typeof(Visibility), typeof(SeriesMenu), new UIPropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty SaveVisibilityProperty = DependencyProperty.Register("SaveVisibility",
                    typeof(Visibility), typeof(SeriesMenu), new UIPropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty DeleteVisibilityProperty = DependencyProperty.Register("DeleteVisibility",
                   typeof(Visibility), typeof(SeriesMenu), new UIPropertyMetadata(Visibility.Visible));
        #endregion DependencyProperty
        #region public property
        public Visibility NewVisibility
        {
            get { return (Visibility)GetValue(NewVisibilityProperty); }
            set { SetValue(NewVisibilityProperty, value); }
        }
        public Visibility SaveVisibility
        {
            get { return (Visibility)GetValue(SaveVisibilityProperty); }
            set { SetValue(SaveVisibilityProperty, value); }
        }
        public Visibility DeleteVisibility
        {
            get { return (Visibility)GetValue(DeleteVisibilityProperty); }
            set { SetValue(DeleteVisibilityProperty, value); }
        }
        #endregion public property
        #region ctor
        /// <summary>
        /// The instance constructor does nothing; all behaviour comes from the properties and the
        /// style.
        /// </summary>
        public SeriesMenu()
        {
        }

        /// <summary>
        /// This runs once before the type is first used and makes WPF look up the theme style keyed
        /// by SeriesMenu rather than the base control's style.
        /// </summary>
        static SeriesMenu()
        {
            // 오버라이드 함수
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMenu),
              new FrameworkPropertyMetadata(typeof(SeriesMenu)));
        }
        #endregion ctor

        #region protected method
        #endregion protected method
    }
    #endregion

    #endregion
}
