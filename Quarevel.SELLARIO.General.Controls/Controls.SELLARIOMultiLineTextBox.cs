/*
 * Date text box that opens a popup from its template when clicked, and keeps its accent, theme and
 * selection brushes in step with the shared GlobalConfiguration instance. A double-click and a
 * left-button release both call OnDoubleClick, which shows the template part named internalPopup
 * and marks the mouse event handled. Loaded runs InitializeComponents, which subscribes
 * OnThemeChanged to the configuration and copies the current global brushes. OnThemeChanged then
 * copies only the value whose name was raised, and Unloaded removes the subscription.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIODateBox : SELLARIOTextBox
    {
        #region Constructors

        public SELLARIODateBox()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
            MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(OnDoubleClick);
            // Because a left-button release is wired to the same handler, a single click already
            // opens the popup.
            MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(OnDoubleClick);
        }

        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            InternalPopup.Show();
            // Marking the event handled stops it from routing on to parent elements.
            e.Handled = true;
        }

        static SELLARIODateBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIODateBox), new FrameworkPropertyMetadata(typeof(SELLARIODateBox)));
        }


        #endregion

        #region Dependency Properties

        /// <summary>
        /// Holds the last brush copied from the configuration. The matching dependency property is
        /// set from it straight afterwards.
        /// </summary>
        private Brush _accentBrush;
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIODateBox));

        private Brush _themeBrush;
        public static readonly DependencyProperty ThemeBrushProperty =
            DependencyProperty.Register("ThemeBrush", typeof(Brush), typeof(SELLARIODateBox));

        public static readonly DependencyProperty InternalPopupProperty = 
            DependencyProperty.Register("InternalPopup", typeof(SELLARIOPopup), typeof(SELLARIODateBox));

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
            // Reads the part named "internalPopup" from the applied template. A template without a
            // part of that name, or with a part that is not an SELLARIOPopup, gives null.
            get { return Template.FindName("internalPopup", this) as SELLARIOPopup; }
            set { SetValue(InternalPopupProperty, value); }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Shared singleton taken once for each control. Subscribing and unsubscribing both go
        /// through this reference.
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
            // Ends updates while the box is out of the visual tree. The next Loaded subscribes
            // again through InitializeComponents.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
        }

        private void OnThemeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // sender is the configuration raising the event; it is cast back so its new Theme can
            // be read.
            if (e.PropertyName == "Theme") { Theme = (sender as Infrastructure.GlobalConfiguration).Theme; }

            if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;
                AccentBrush = _accentBrush;
                // Copied after AccentBrush changes, so the text selection colour follows the new
                // accent.
                SelectionBrush = AccentBrush;
            }

            // Checked separately from the accent brush, so a theme brush change leaves
            // SelectionBrush untouched.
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
            // Detaching and then attaching keeps one subscription even when Loaded fires more than
            // once.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);

            _accentBrush = config.GlobalAccentBrush;
            AccentBrush = _accentBrush;

            _themeBrush = config.GlobalThemeBrush;
            ThemeBrush = _themeBrush;

            // Comes after AccentBrush is assigned above; otherwise the selection would keep the
            // accent it had before this load.
            SelectionBrush = AccentBrush;
        }

        #endregion
    }
}
