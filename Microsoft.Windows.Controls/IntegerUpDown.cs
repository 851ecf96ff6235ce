using System.Windows;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// The IntegerUpDown control combines an integer updater, which is a powerful data-entry method that enables 
    /// users to rotate through a set of ordered values, with a text box control that displays the currently selected value.
    /// </summary>
    public class IntegerUpDown : NumericUpDown<int?>
    {
        static IntegerUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IntegerUpDown), new FrameworkPropertyMetadata(typeof(IntegerUpDown)));
            // Defaults are start value 0, step 1 and the full int range, so with these settings
            // CoerceValue never changes a value.
            DefaultValueProperty.OverrideMetadata(typeof(IntegerUpDown), new FrameworkPropertyMetadata(0));
            IncrementProperty.OverrideMetadata(typeof(IntegerUpDown), new FrameworkPropertyMetadata(1));
            MaximumProperty.OverrideMetadata(typeof(IntegerUpDown), new FrameworkPropertyMetadata(int.MaxValue));
            MinimumProperty.OverrideMetadata(typeof(IntegerUpDown), new FrameworkPropertyMetadata(int.MinValue));
        }
        /// <summary>
        /// Keeps the value within the Minimum and Maximum bounds.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        /// <returns>The coerced value.</returns>
        protected override int? CoerceValue(int? value)
        {
            // A null value or a null bound passes through unchanged. With Minimum 0 and Maximum
            // 10, -3 becomes 0 and 12 becomes 10.
            if (value < Minimum && ((value.HasValue) && (Minimum.HasValue)))
                return Minimum;
            if (value > Maximum && ((value.HasValue) && (Maximum.HasValue)))
                return Maximum;
            return value;
        }

        /// <summary>
        /// Invoked when the Microsoft.Windows.Controls.NumericUpDown.ValueIncrement method is invoked. Increments the value of the spinner.
        /// </summary>
        protected override void OnIncrement()
        {
            // From an empty value the first spin sets DefaultValue instead of adding Increment. A
            // null Increment turns the value null.
            if (Value.HasValue)
                Value = ((Value.HasValue && this.Increment.HasValue) ? Value + this.Increment : default(int?));
            else
                Value = this.DefaultValue;
        }
        /// <summary> 
        /// Invoked when the Microsoft.Windows.Controls.NumericUpDown.ValueDecrement method is invoked. Decrements the value of the spinner.
        /// </summary>
        protected override void OnDecrement()
        {
            if (Value.HasValue)
                Value = ((Value.HasValue && this.Increment.HasValue) ? Value - this.Increment : default(  int?));
            else
                Value = this.DefaultValue;
        }
        /// <summary>
        /// Converts TextToValue 
        /// </summary>
        protected override int? ConvertTextToValue(string text)
        {
            int? result = default(int?);

            // Empty or null text means no value.
            if (string.IsNullOrEmpty(text))
                return result;

            try
            {
                // A format string containing "P" is parsed as a percentage, and decimal.ToInt32
                // drops any fraction toward zero.
                result = FormatString.Contains("P") ? decimal.ToInt32(ParsePercent(text, CultureInfo)) : ParseInt(text, CultureInfo);
                result = CoerceValue(result);
            }
            catch
            {
                // On a parse failure the text is rebuilt from the current Value and that value is
                // kept, so the bad input is discarded.
                this.Text = ConvertValueToText();
                return this.Value;
            }
            return result;

        }

        protected override string ConvertValueToText()
        {
            if (!Value.HasValue)
                return string.Empty;

            return Value.Value.ToString(FormatString, CultureInfo);
        }

        protected override void SetValidSpinDirection()
        {
            ValidSpinDirections validDirections = ValidSpinDirections.None;

            // An empty value enables both directions so a spin can set DefaultValue.
            if (Value < Maximum || !Value.HasValue)
                validDirections = validDirections | ValidSpinDirections.Increase;
            if (Value > Minimum || !Value.HasValue)
                validDirections = validDirections | ValidSpinDirections.Decrease;

            if (Spinner != null)
                Spinner.ValidSpinDirection = validDirections;
        }

        protected override void ValidateValue(int? value)
        {
            // Unlike CoerceValue, this writes the bound back into Value instead of returning it.
            if (value < Minimum && Minimum.HasValue && value.HasValue)
                Value = Minimum;
            else if (value > Maximum && Maximum.HasValue && value.HasValue)
                Value = Maximum;
        }

    }
}
