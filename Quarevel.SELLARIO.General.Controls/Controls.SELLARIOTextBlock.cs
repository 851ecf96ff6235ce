/*
 * Sets a text block's Foreground from the shared configuration's theme brush when it loads and
 * again on each GlobalThemeBrush change notification, subscribing on Loaded and unsubscribing on
 * Unloaded.
 */
using System.Windows.Controls;
using System.Windows;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Text block whose Foreground follows the global theme brush.
    /// </summary>
    public class SELLARIOTextBlock : TextBlock
    {
        #region Constructors

        public SELLARIOTextBlock()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        static SELLARIOTextBlock()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOTextBlock), new FrameworkPropertyMetadata(typeof(SELLARIOTextBlock)));
        }

        #endregion

        #region Variables

        Infrastructure.GlobalConfiguration config = Infrastructure.GlobalConfiguration.Instance;

        #endregion

        #region Events

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps one handler attached when the block is loaded more than
            // once.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnConfigChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnConfigChanged);
            // Replaces any foreground given in markup or by a style once the block loads.
            Foreground = config.GlobalThemeBrush;

        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching stops updates to an unloaded block, and the configuration's event no
            // longer references it.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnConfigChanged);
        }

        private void OnConfigChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This is a local value, so a foreground set in code between notifications is replaced
            // on the next theme brush change.
            if (e.PropertyName == "GlobalThemeBrush") { Foreground = config.GlobalThemeBrush; }
        }

        #endregion
    }
}
