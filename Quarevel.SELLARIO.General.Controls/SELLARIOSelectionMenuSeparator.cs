/*
 * Draws a menu separator whose template border takes the global accent brush when the shared
 * configuration reports a GlobalModule change. It subscribes to the configuration's
 * PropertyChanged on Loaded and unsubscribes on Unloaded, so only loaded separators react.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// A menu separator.
    /// </summary>
    public class SELLARIOSelectionMenuSeparator : Control
    {
        /// <summary>
        /// Identifies the InternalBorder dependency property.
        /// </summary>
        public static readonly DependencyProperty InternalBorderProperty = DependencyProperty.Register("InternalBorder", typeof(Border), typeof(SELLARIOSelectionMenuSeparator));

        /// <summary>
        /// Gets or sets the InternalBorder.
        /// </summary>
        public Border InternalBorder
        {
            // The getter looks up the template element named _internalBorder on each read and
            // returns null if there is none; the value written by the setter is not read here.
            get { return this.Template.FindName("_internalBorder", this) as Border; }
            set { SetValue(InternalBorderProperty, value); }
        }

        /// <summary>
        /// A shared configuration instance whose events drive the border colour.
        /// </summary>
        private GlobalConfiguration config = GlobalConfiguration.Instance;

        /// <summary>
        /// Initializes a new instance of the SELLARIOSelectionMenuSeparator class
        /// </summary>
        public SELLARIOSelectionMenuSeparator()
        {
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }
        static SELLARIOSelectionMenuSeparator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOSelectionMenuSeparator), new FrameworkPropertyMetadata(typeof(SELLARIOSelectionMenuSeparator)));
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single handler when Loaded fires more than once, for
            // example after the control is moved in the tree.
            this.config.PropertyChanged -= this.OnConfigChanged;
            this.config.PropertyChanged += this.OnConfigChanged;
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            this.config.PropertyChanged -= this.OnConfigChanged;
        }
        private void OnConfigChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a GlobalModule change recolours the separator; the control's BorderBrush is set
            // first and then copied onto the template border.
            if (e.PropertyName == "GlobalModule")
            {
                this.BorderBrush = this.config.GlobalAccentBrush;
                this.InternalBorder.BorderBrush = this.BorderBrush;
            }
        }



    }
}
