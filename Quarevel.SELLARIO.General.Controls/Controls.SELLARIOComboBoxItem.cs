/*
 * Combo box item that exposes the shared configuration's accent brush as its own AccentBrush
 * property, so its style can use it. Loaded subscribes to the configuration's PropertyChanged
 * event and copies the current GlobalAccentBrush. Later GlobalAccentBrush notifications copy it
 * again, and Unloaded drops the subscription.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOComboBoxItem : ComboBoxItem
    {
        #region Constructors

        public SELLARIOComboBoxItem()
        {
            // Each item attaches its own handlers, so every loaded item holds its own subscription
            // to the configuration.
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        static SELLARIOComboBoxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOComboBoxItem), new FrameworkPropertyMetadata(typeof(SELLARIOComboBoxItem)));
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Last accent brush read from the configuration. AccentBrush is set from it straight
        /// afterwards, so both hold the same value.
        /// </summary>
        private Brush _accentBrush;
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIOComboBoxItem));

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
            // Detaching first keeps exactly one subscription if Loaded is raised again. Removing a
            // handler that is not attached has no effect.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnGlobalInstancePropertyChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnGlobalInstancePropertyChanged);
            _accentBrush = config.GlobalAccentBrush;
            AccentBrush = _accentBrush;
        }

        /// <summary>
        /// Stops listening to the configuration while the item is not in the visual tree.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnGlobalInstancePropertyChanged);
        }

        private void OnGlobalInstancePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every other property name the configuration raises is ignored here, theme changes
            // included.
            if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;
                AccentBrush = _accentBrush;
            }
        }

        #endregion
    }
}
