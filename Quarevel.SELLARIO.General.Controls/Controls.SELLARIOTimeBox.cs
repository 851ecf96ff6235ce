/*
 * Time text box that opens a popup from its template when clicked, and mirrors the shared
 * GlobalConfiguration's theme and brushes. A double-click or a left-button release calls
 * OnDoubleClick, which shows the template part named internalPopup. Loaded runs
 * InitializeComponents, which subscribes OnThemeChanged and copies the current accent and theme
 * brushes, and also uses the accent for SelectionBrush. OnThemeChanged updates only the value
 * whose name was raised, and Unloaded detaches the handler.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOTimeBox : SELLARIOTextBox
    {
        #region Constructors

        public SELLARIOTimeBox()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
            MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(OnDoubleClick);
            // With MouseLeftButtonUp also routed here, one click is enough to show the popup.
            MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(OnDoubleClick);
        }

        static SELLARIOTimeBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOTimeBox), new FrameworkPropertyMetadata(typeof(SELLARIOTimeBox)));
        }


        #endregion

        #region Dependency Properties

        /// <summary>
        /// Last brush read from the configuration. The dependency property below is assigned from
        /// it at the same time, so the two match.
        /// </summary>
        private Brush _accentBrush;
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIOTimeBox));

        private Brush _themeBrush;
        public static readonly DependencyProperty ThemeBrushProperty =
            DependencyProperty.Register("ThemeBrush", typeof(Brush), typeof(SELLARIOTimeBox));

        public static readonly DependencyProperty InternalPopupProperty = 
            DependencyProperty.Register("InternalPopup", typeof(SELLARIOPopup), typeof(SELLARIOTimeBox));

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

        public SELLARIOPopup InternalPopup
        {
            // Looks up "internalPopup" in the applied template each time it is read. It is null
            // when the template has no matching SELLARIOPopup part.
            get { return Template.FindName("internalPopup", this) as SELLARIOPopup; }
            set { SetValue(InternalPopupProperty, value); }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Reference to the shared singleton, used both to read the global brushes and to add and
        /// remove the change handler.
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
            // Removes the handler so the configuration's event no longer reaches a box that has
            // left the visual tree.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
        }

        private void OnThemeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The configuration that raised the event is read back through sender to get its new
            // Theme.
            if (e.PropertyName == "Theme") { Theme = (sender as Infrastructure.GlobalConfiguration).Theme; }

            if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;
                AccentBrush = _accentBrush;
                // Follows the freshly updated AccentBrush, so selected text uses the new accent
                // colour.
                SelectionBrush = AccentBrush;
            }

            if (e.PropertyName == "GlobalThemeBrush")
            {
                _themeBrush = config.GlobalThemeBrush;
                ThemeBrush = _themeBrush;
            }
        }

        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The mouse event is not marked handled here, so it keeps routing to parent elements
            // after the popup is shown.
            InternalPopup.Show();
        }

        #endregion

        #region Other Methods

        private void InitializeComponents()
        {
            // Removing before adding leaves exactly one handler attached if the box is loaded more
            // than once.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);

            _accentBrush = config.GlobalAccentBrush;
            AccentBrush = _accentBrush;

            _themeBrush = config.GlobalThemeBrush;
            ThemeBrush = _themeBrush;

            // Set after AccentBrush so the selection starts with the accent brush loaded just
            // above.
            SelectionBrush = AccentBrush;
        }

        #endregion
    }
}
