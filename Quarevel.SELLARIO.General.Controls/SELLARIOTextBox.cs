using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// SELLARIOTextBox class. Themable and overwrote TextBox with thematic behaviors.
    /// </summary>
    public class SELLARIOTextBox : TextBox
    {
        #region public members
        /// <summary>
        /// Gets or sets the theme.
        /// </summary>
        /// <value>
        /// The theme.
        /// </value>
        public SELLARIOTheme Theme
        {
            // Set from the global configuration whenever it reports a Theme change.
            set
            {
                SetValue(ThemeProperty, value);
            }

            get
            {
                return (SELLARIOTheme)GetValue(ThemeProperty);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is required; otherwise, <c>false</c>.
        /// </value>
        public bool IsRequired
        {
            // Defaults to false, the default a bool dependency property gets when registered
            // without metadata.
            set
            {
                SetValue(IsRequiredProperty, value);
            }
            get
            {
                return (bool)GetValue(IsRequiredProperty);
            }
        }

        /// <summary>
        /// Gets or sets the accent brush.
        /// </summary>
        /// <value>
        /// The accent brush.
        /// </value>
        public Brush AccentBrush
        {
            set
            {
                SetValue(AccentBrushProperty, value);
            }

            get
            {
                return (System.Windows.Media.Brush)GetValue(AccentBrushProperty);
            }
        }

        /// <summary>
        /// Gets or sets the theme brush.
        /// </summary>
        /// <value>
        /// The theme brush.
        /// </value>
        public Brush ThemeBrush
        {
            set
            {
                SetValue(ThemeBrushProperty, value);
            }

            get
            {
                return (System.Windows.Media.Brush)GetValue(ThemeBrushProperty);
            }
        }
        #endregion

        #region private members
        /// <summary>
        /// These fields mirror the last brushes read from the configuration; the dependency
        /// properties carry the same values.
        /// </summary>
        private System.Windows.Media.Brush _accentBrush;
        private System.Windows.Media.Brush _themeBrush;
        /// <summary>
        /// A field initializer, so config is available from the constructor on.
        /// </summary>
        GlobalConfiguration config = GlobalConfiguration.Instance;
        #endregion

        #region protected members

        #endregion

        #region public methods

        public SELLARIOTextBox()
        {
            // Brushes are applied and the configuration is subscribed only on load.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Initializes static members of the <see cref="SELLARIOTextBox"/> class.
        /// </summary>
        static SELLARIOTextBox()
        {
            // Resolves the default style by this type instead of TextBox's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOTextBox), new FrameworkPropertyMetadata(typeof(SELLARIOTextBox)));
        }
        #endregion

        #region events
        /// <summary>
        /// Called when loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        /// <summary>
        /// Called when unloaded; stops listening to configuration changes until loaded again.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            config.PropertyChanged -= OnThemeChanged;
        }

        /// <summary>
        /// Theme Changed Event Raised
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnThemeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Theme") {
                // sender is cast to GlobalConfiguration; the brush branches read the stored config
                // instead.
                this.Theme = (sender as GlobalConfiguration).Theme;
            }

            if (e.PropertyName == "GlobalAccentBrush") {
                this._accentBrush = config.GlobalAccentBrush;
                this.AccentBrush = _accentBrush;
                // The accent brush doubles as the text selection colour.
                base.SelectionBrush = this.AccentBrush;
            }

            if (e.PropertyName == "GlobalThemeBrush") {
                this._themeBrush = config.GlobalThemeBrush;
                this.ThemeBrush = _themeBrush;
                // The theme brush drives the text colour.
                base.Foreground = config.GlobalThemeBrush;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Subscribes to configuration changes and applies the current accent and theme brushes.
        /// </summary>
        private void InitializeComponents()
        {
            config.PropertyChanged -= OnThemeChanged;
            config.PropertyChanged += OnThemeChanged;

            this._accentBrush = config.GlobalAccentBrush;
            this.AccentBrush = _accentBrush;
            this._themeBrush = config.GlobalThemeBrush;
            this.ThemeBrush = _themeBrush;

            // Runs after XAML values are set, so a Foreground or SelectionBrush given in markup is
            // replaced by the configured brushes.
            base.SelectionBrush = this.AccentBrush;
            base.Foreground = config.GlobalThemeBrush;
        }

        #endregion
        
        #region dp's

        /// <summary>
        /// Themen DP.
        /// </summary>
        public static readonly DependencyProperty ThemeProperty
                  = DependencyProperty.Register(
                       "Theme",
                       typeof(SELLARIOTheme),
                       typeof(SELLARIOTextBox)
                   );

        /// <summary>
        /// Is Required DP.
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty
                  = DependencyProperty.Register(
                       "IsRequired",
                       typeof(bool),
                       typeof(SELLARIOTextBox)
                   );

        /// <summary>
        /// Accent brush DP.
        /// </summary>
        public static readonly DependencyProperty AccentBrushProperty
                  = DependencyProperty.Register(
                       "AccentBrush",
                       typeof(Brush),
                       typeof(SELLARIOTextBox)
                   );

        /// <summary>
        /// Theme brush DP.
        /// </summary>
        public static readonly DependencyProperty ThemeBrushProperty
                  = DependencyProperty.Register(
                       "ThemeBrush",
                       typeof(Brush),
                       typeof(SELLARIOTextBox)
                   );

        #endregion
    }
}
