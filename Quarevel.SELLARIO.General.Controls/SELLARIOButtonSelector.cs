/*
 * A Button that copies the accent and theme brushes of the shared GlobalConfiguration into its own
 * dependency properties, so its template can bind to them. On Loaded it subscribes to the
 * configuration's PropertyChanged and copies both brushes. Later change notifications refresh only
 * the brush whose name matches. On Unloaded it unsubscribes, so updates arrive only while the
 * control is in the visual tree.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOButtonSelector:Button
    {
        #region Fields
        #region Public
        /// <summary>
        /// Registered as dependency properties so templates and bindings can read them; neither has
        /// a default value or change callback.
        /// </summary>
        public static readonly DependencyProperty AccentBrushProperty = DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIOButtonSelector));
        public static readonly DependencyProperty ThemeBrushProperty = DependencyProperty.Register("ThemeBrush", typeof(Brush), typeof(SELLARIOButtonSelector));
        #endregion

        #region Private
        private Brush _accentBrush;
        private Brush _themeBrush;
        /// <summary>
        /// Every instance reads from and subscribes to the same shared configuration object.
        /// </summary>
        private GlobalConfiguration config = GlobalConfiguration.Instance;


        #endregion

        #endregion

        #region Properties
        public Brush AccentBrush
        {
            get
            {
                return (Brush)GetValue(AccentBrushProperty);
            }
            set
            {
                SetValue(AccentBrushProperty, value);
            }
        }

        public Brush ThemeBrush
        {
            get
            {
                return (Brush)GetValue(ThemeBrushProperty);
            }
            set
            {
                SetValue(ThemeBrushProperty, value);
            }
        }
        #endregion

        #region Ctor
        public SELLARIOButtonSelector() : base()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        static SELLARIOButtonSelector()
        {

            // Overriding the default style key makes WPF look up the theme style keyed by this
            // type instead of Button's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOButtonSelector),
                new FrameworkPropertyMetadata(typeof(SELLARIOButtonSelector)));
        }
        #endregion

        #region OnLoaded
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded fires more than once.
            // A new delegate for the same method and target compares equal, so the removal matches
            // the earlier addition.
            config.PropertyChanged -= new PropertyChangedEventHandler(OnThemeChanged);
            config.PropertyChanged += new PropertyChangedEventHandler(OnThemeChanged);

            // Both brushes are copied at once on load, so the control starts with the current
            // values instead of waiting for a change notification.
            _accentBrush = config.GlobalAccentBrush;

            this.AccentBrush = _accentBrush;

            _themeBrush = config.GlobalThemeBrush;

            this.ThemeBrush = _themeBrush;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here stops the shared configuration from calling this control, and keeping
            // it reachable through the handler, while it is out of the tree.
            config.PropertyChanged -= new PropertyChangedEventHandler(OnThemeChanged);
        }
        #endregion

        #region OnThemeChanged
        private void OnThemeChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two names are acted on; any other name, including null or empty, changes
            // nothing.
            if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;

                this.AccentBrush = _accentBrush;
            }
            if (e.PropertyName == "GlobalThemeBrush")
            {
                _themeBrush = config.GlobalThemeBrush;

                this.ThemeBrush = _themeBrush;
            }
        }
        #endregion
    }
}
