/*
 * Two stacked repeat buttons that raise Increase or Decrease. ValidSpinDirection enables each
 * button by its own flag, so clicks on a disabled direction never arrive.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// An up and a down repeat button, stacked. A button is enabled only while its direction is
    /// in ValidSpinDirection; a click raises Increase or Decrease.
    /// </summary>
    public class Spinner : StackPanel
    {
        private readonly RepeatButton _increaseButton = new RepeatButton();
        private readonly RepeatButton _decreaseButton = new RepeatButton();
        /// <summary>
        /// Both directions start enabled, matching the buttons, which are enabled by default.
        /// </summary>
        private ValidSpinDirections _validSpinDirection = ValidSpinDirections.Increase | ValidSpinDirections.Decrease;

        public event RoutedEventHandler Increase;

        public event RoutedEventHandler Decrease;

        public Spinner()
        {
            _increaseButton.Content = "\u25B2";
            _decreaseButton.Content = "\u25BC";
            _increaseButton.FontSize = 8;
            _decreaseButton.FontSize = 8;
            _increaseButton.Click += OnIncreaseClick;
            _decreaseButton.Click += OnDecreaseClick;
            Children.Add(_increaseButton);
            Children.Add(_decreaseButton);
        }

        public ValidSpinDirections ValidSpinDirection
        {
            get { return _validSpinDirection; }
            set
            {
                _validSpinDirection = value;
                // Each button tests only its own bit, so Increase | Decrease enables both and None
                // disables both.
                _increaseButton.IsEnabled = (value & ValidSpinDirections.Increase) == ValidSpinDirections.Increase;
                _decreaseButton.IsEnabled = (value & ValidSpinDirections.Decrease) == ValidSpinDirections.Decrease;
            }
        }

        /// <summary>
        /// A RepeatButton keeps raising Click while held, so one press can raise Increase many
        /// times. The spinner is passed as sender along with the button's event args, and nothing
        /// happens when there is no handler.
        /// </summary>
        private void OnIncreaseClick(object sender, RoutedEventArgs e)
        {
            if (Increase != null)
            {
                Increase(this, e);
            }
        }

        private void OnDecreaseClick(object sender, RoutedEventArgs e)
        {
            if (Decrease != null)
            {
                Decrease(this, e);
            }
        }
    }
}
