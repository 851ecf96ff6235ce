/*
 * Text box that accepts Enter as a new line, wraps its text, and keeps its accent, theme and
 * selection brushes in step with the shared GlobalConfiguration instance. When the control loads,
 * InitializeComponents turns on the multi-line settings, subscribes OnThemeChanged to the
 * configuration's PropertyChanged event and copies the current global brushes. After that,
 * OnThemeChanged copies only the value whose name was raised. Unloaded removes the subscription
 * and the next Loaded adds it again, so updates arrive only while the control is in the visual
 * tree.
 */
using System.Windows;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOMultiLineTextBox : SELLARIOTextBox
    {
        #region Constructors

        /// <summary>
        /// Setup waits for Loaded rather than running here, because the subscription to the shared
        /// configuration is removed on Unloaded and has to be restored each time the control comes
        /// back.
        /// </summary>
        public SELLARIOMultiLineTextBox()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        static SELLARIOMultiLineTextBox()
        {
            // Makes the default style lookup use this type, so the theme's SELLARIOMultiLineTextBox
            // style applies instead of the base class style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOMultiLineTextBox), new FrameworkPropertyMetadata(typeof(SELLARIOMultiLineTextBox)));
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// These four properties are registered without metadata, so each starts at its type's
        /// default value until code or a binding sets it.
        /// </summary>
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.Register("Theme", typeof(Infrastructure.SELLARIOTheme), typeof(SELLARIOMultiLineTextBox));

        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.Register("IsRequired", typeof(bool), typeof(SELLARIOMultiLineTextBox));

        /// <summary>
        /// Holds the last brush copied from the configuration. AccentBrush is set from it straight
        /// afterwards, so both hold the same value.
        /// </summary>
        private Brush _accentBrush;
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIOMultiLineTextBox));

        private Brush _themeBrush;
        public static readonly DependencyProperty ThemeBrushProperty =
            DependencyProperty.Register("ThemeBrush", typeof(Brush), typeof(SELLARIOMultiLineTextBox));

        #endregion

        #region DP Properties

        public Infrastructure.SELLARIOTheme Theme
        {
            get { return (Infrastructure.SELLARIOTheme)GetValue(ThemeProperty); }
            set { SetValue(ThemeProperty, value); }
        }

        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }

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
        /// Taken once for each control from the shared singleton. Subscribing, unsubscribing and
        /// every brush read use this one reference, so the handler is removed from the same object
        /// it was added to.
        /// </summary>
        Infrastructure.GlobalConfiguration config = Infrastructure.GlobalConfiguration.Instance;

        #endregion

        #region Events

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // While subscribed, the configuration's event holds a reference to this control.
            // Removing the handler here stops an unloaded control from reacting to changes.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
        }

        private void OnThemeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the property named in the event is copied, so a change to one global value
            // leaves the others alone. sender is the raising configuration, cast back to read its
            // new Theme.
            if (e.PropertyName == "Theme") { Theme = (sender as Infrastructure.GlobalConfiguration).Theme; }

            if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;
                AccentBrush = _accentBrush;
                // Assigned after AccentBrush is updated, so the colour of selected text follows
                // the new accent.
                SelectionBrush = AccentBrush;
            }

            if (e.PropertyName == "GlobalThemeBrush")
            {
                _themeBrush = config.GlobalThemeBrush;
                ThemeBrush = _themeBrush;
            }
        }

        #endregion

        #region Other Methods

        private void InitializeComponents()
        {
            // Applied on every load, so these local values replace any AcceptsReturn or
            // TextWrapping set before loading.
            AcceptsReturn = true;
            TextWrapping = System.Windows.TextWrapping.Wrap;

            // Removing before adding keeps a single subscription if Loaded is raised more than
            // once. Removing a handler that is not attached does nothing.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);

            _accentBrush = config.GlobalAccentBrush;
            AccentBrush = _accentBrush;

            _themeBrush = config.GlobalThemeBrush;
            ThemeBrush = _themeBrush;
            
            // Placed after AccentBrush is assigned above, so the selection picks up the current
            // accent.
            SelectionBrush = AccentBrush;
        }

        #endregion
    }
}
