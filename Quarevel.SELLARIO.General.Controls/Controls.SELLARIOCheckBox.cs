/*
 * Keeps a check box's AccentBrush equal to the shared configuration's accent brush while the box
 * is loaded. Loaded calls InitializeComponents, which subscribes to the configuration's
 * PropertyChanged and copies the current brush. Unloaded removes the subscription, and
 * OnThemeChanged copies the brush again when notified.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Check box whose AccentBrush follows the global accent brush.
    /// </summary>
    public class SELLARIOCheckBox : CheckBox
    {
        #region Constructors

        public SELLARIOCheckBox()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        static SELLARIOCheckBox()
        {
            // Points default style lookup at this type, so a theme style keyed to SELLARIOCheckBox
            // applies instead of the CheckBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOCheckBox), new FrameworkPropertyMetadata(typeof(SELLARIOCheckBox)));
        }

        private Brush _accentBrush;
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIOCheckBox));

        #endregion

        #region DP Properties

        public Brush AccentBrush
        {
            get { return (Brush)GetValue(AccentBrushProperty); }
            set { SetValue(AccentBrushProperty, value); }
        }

        #endregion

        #region Variables

        Infrastructure.GlobalConfiguration config = Infrastructure.GlobalConfiguration.Instance;

        #endregion

        #region Events

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing here stops the configuration's event from holding and updating a check
            // box that has left the visual tree.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
        }

        /// <summary>
        /// Only accent changes matter here. Theme brush changes leave the check box unchanged.
        /// </summary>
        private void OnThemeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
           // An exact string match, so a null or empty name, which signals a change of all
           // properties, does not refresh the brush.
           if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;
                AccentBrush = _accentBrush;
            }

        }

        #endregion

        #region Other Methods

        /// <summary>
        /// AccentBrush is null until this runs from Loaded. It then holds the configuration's
        /// current accent brush.
        /// </summary>
        private void InitializeComponents()
        {
            // Removing first means a reload of the same check box still leaves only one handler
            // attached.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);

            _accentBrush = config.GlobalAccentBrush;
            AccentBrush = _accentBrush;
        }

        #endregion
    }
}
