/*
 * Mirrors the shared configuration's accent and theme brushes into two dependency properties on a
 * button. The constructor wires Loaded and Unloaded. Loading subscribes to the configuration's
 * PropertyChanged and copies both brushes, and unloading drops the subscription. While subscribed,
 * OnThemeChanged copies whichever brush the notification names. The static constructor makes
 * default style lookup use this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Button whose AccentBrush and ThemeBrush copy the shared GlobalConfiguration brushes.
    /// </summary>
    public class SELLARIOButton : Button
    {
        #region Constructors

        public SELLARIOButton()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        static SELLARIOButton()
        {
            // Without this override the control would pick up the plain Button style from the
            // theme instead of a style keyed to SELLARIOButton.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOButton), new FrameworkPropertyMetadata(typeof(SELLARIOButton)));
        }

        #endregion

        #region Dependency Properties

        private Brush _accentBrush;
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIOButton));

        private Brush _themeBrush;
        public static readonly DependencyProperty ThemeBrushProperty =
            DependencyProperty.Register("ThemeBrush", typeof(Brush), typeof(SELLARIOButton));

        #endregion

        #region DP Properties

        public Brush AccentBrush
        {
            get { return (Brush)GetValue(AccentBrushProperty); }
            set { SetValue(AccentBrushProperty, value); }
        }

        public Brush ThemeBrush
        {
            get { return (Brush)GetValue(ThemeBrushProperty); }
            set { SetValue(ThemeBrushProperty, value); }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Read once per instance at construction; every later read and subscription in this class
        /// goes through this reference.
        /// </summary>
        Infrastructure.GlobalConfiguration config = Infrastructure.GlobalConfiguration.Instance;

        #endregion

        #region Events

        /// <summary>
        /// Both brush properties stay null until this runs. It subscribes to configuration changes
        /// and then copies the current brushes.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded fires again after an
            // unload and reload; removing a handler that is not attached does nothing.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);

            _accentBrush = config.GlobalAccentBrush;
            AccentBrush = _accentBrush;

            _themeBrush = config.GlobalThemeBrush;
            ThemeBrush = _themeBrush; 
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // While subscribed, the configuration's event holds a reference to this button, so
            // without this an unloaded button would stay reachable and keep being updated.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
        }

        private void OnThemeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Names are compared exactly, so a null or empty PropertyName, or a renamed
            // configuration property, matches neither branch and nothing is refreshed.
            if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;
                AccentBrush = _accentBrush;
            }

            if (e.PropertyName == "GlobalThemeBrush")
            {
                _themeBrush = config.GlobalThemeBrush;
                ThemeBrush = _themeBrush;
                // Only a later theme brush change sets Foreground, and it replaces any local
                // foreground value. Loading sets ThemeBrush alone.
                base.Foreground = ThemeBrush;
            }
        }

        #endregion
    }
}
