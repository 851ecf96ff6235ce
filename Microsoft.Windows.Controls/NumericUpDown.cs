/*
 * Keeps a number and its text in step, inside a grid holding a text box and a spinner, while the
 * derived class does the parsing, formatting, range checks and stepping through the abstract
 * members. A change of Value validates it, rewrites Text from it and updates which spin buttons
 * are enabled. A change of Text copies it into the box and, unless a sync is running, parses it
 * into Value. The _isSyncing flag breaks the loop between these two change callbacks, and range,
 * format and culture changes each redo only part of this work.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// A text box with a Spinner beside it for a number of type T. Value and Text follow each
    /// other: a new Value is written as Text, and text the user enters (on Enter or when the box
    /// loses focus) is read back into Value. The derived class does the converting, bounding and
    /// stepping.
    /// </summary>
    public abstract class NumericUpDown<T> : Grid
    {
        /// <summary>
        /// Two-way by default, so a binding on Value receives the values parsed from typed text
        /// without setting Mode.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T), typeof(NumericUpDown<T>),
            new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuePropertyChanged));

        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register(
            "DefaultValue", typeof(T), typeof(NumericUpDown<T>), new FrameworkPropertyMetadata(default(T)));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(T), typeof(NumericUpDown<T>), new FrameworkPropertyMetadata(default(T)));

        /// <summary>
        /// Maximum and Minimum share OnRangePropertyChanged, which neither coerces Value nor
        /// rewrites the text; it only revalidates the current Value and re-enables the spin
        /// buttons.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(T), typeof(NumericUpDown<T>), new FrameworkPropertyMetadata(default(T), OnRangePropertyChanged));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(T), typeof(NumericUpDown<T>), new FrameworkPropertyMetadata(default(T), OnRangePropertyChanged));

        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            "FormatString", typeof(string), typeof(NumericUpDown<T>), new FrameworkPropertyMetadata(string.Empty, OnFormatStringPropertyChanged));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(NumericUpDown<T>), new FrameworkPropertyMetadata(string.Empty, OnTextPropertyChanged));

        private readonly TextBox _textBox = new TextBox();
        private readonly Spinner _spinner = new Spinner();
        private CultureInfo _cultureInfo = CultureInfo.CurrentCulture;

        /// <summary>
        /// True while Value and Text are being brought into line, so that neither change starts
        /// the other one again.
        /// </summary>
        private bool _isSyncing;

        protected NumericUpDown()
        {
            // The first column takes the remaining width, since a new ColumnDefinition is one
            // star, and holds the text box, which stays in column 0; the second column sizes to
            // the spinner.
            ColumnDefinitions.Add(new ColumnDefinition());
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Grid.SetColumn(_spinner, 1);
            Children.Add(_textBox);
            Children.Add(_spinner);

            // Typed text is committed only when the box loses focus or on Enter, so keystrokes
            // alone leave Text and Value unchanged.
            _textBox.LostFocus += OnTextBoxLostFocus;
            _textBox.KeyDown += OnTextBoxKeyDown;
            // Spin clicks go straight to the derived OnIncrement and OnDecrement; the base class
            // does no stepping of its own.
            _spinner.Increase += OnSpinnerIncrease;
            _spinner.Decrease += OnSpinnerDecrease;
        }

        public T Value
        {
            get { return (T)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The value a spin sets when there is no value yet.
        /// </summary>
        public T DefaultValue
        {
            get { return (T)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        public T Increment
        {
            get { return (T)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public T Maximum
        {
            get { return (T)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public T Minimum
        {
            get { return (T)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// .NET format string for the text, e.g. "N0" or "P".
        /// </summary>
        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Culture used to write and read the text.
        /// </summary>
        public CultureInfo CultureInfo
        {
            get { return _cultureInfo; }
            set
            {
                _cultureInfo = value;
                // Rewrites the text from the current Value in the new culture; Value itself is not
                // parsed again.
                SyncTextWithValue();
            }
        }

        protected Spinner Spinner
        {
            get { return _spinner; }
        }

        protected abstract T CoerceValue(T value);

        protected abstract void OnIncrement();

        protected abstract void OnDecrement();

        protected abstract T ConvertTextToValue(string text);

        protected abstract string ConvertValueToText();

        protected abstract void SetValidSpinDirection();

        protected abstract void ValidateValue(T value);

        /// <summary>
        /// Reads a percentage such as "12 %" as 0.12.
        /// </summary>
        protected static decimal ParsePercent(string text, IFormatProvider cultureInfo)
        {
            NumberFormatInfo info = NumberFormatInfo.GetInstance(cultureInfo);
            // Strips the culture's percent symbol, then parses with NumberStyles.Any, which allows
            // surrounding spaces, and divides by 100: "12 %" becomes "12 ", then 12, then 0.12.
            text = text.Replace(info.PercentSymbol, string.Empty);
            return decimal.Parse(text, NumberStyles.Any, info) / 100;
        }

        protected static int ParseInt(string text, IFormatProvider cultureInfo)
        {
            // NumberStyles.Any also admits group separators and currency symbols, so under en-US
            // "1,000" gives 1000; text that is not a whole number in range throws.
            return int.Parse(text, NumberStyles.Any, cultureInfo);
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericUpDown<T> upDown = (NumericUpDown<T>)d;
            // The derived class validates the new value first, and only then is the text rebuilt
            // and the spin buttons updated from that value.
            upDown.ValidateValue((T)e.NewValue);
            upDown.SyncTextWithValue();
            upDown.SetValidSpinDirection();
        }

        private static void OnRangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericUpDown<T> upDown = (NumericUpDown<T>)d;
            upDown.ValidateValue(upDown.Value);
            upDown.SetValidSpinDirection();
        }

        private static void OnFormatStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericUpDown<T>)d).SyncTextWithValue();
        }

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericUpDown<T> upDown = (NumericUpDown<T>)d;
            // The box is updated before the guard, so text written during a sync still reaches the
            // screen.
            upDown._textBox.Text = (string)e.NewValue;
            // During a sync, Text was produced from Value, so parsing it back would start the loop
            // again.
            if (upDown._isSyncing)
            {
                return;
            }

            upDown._isSyncing = true;
            try
            {
                // Setting Value runs OnValuePropertyChanged, which rewrites Text through
                // ConvertValueToText; the flag set above makes that nested Text change stop after
                // updating the box. For example, Enter on "5" sets Value to 5, and the box then
                // shows the formatted text such as "5.00". If the parsed value equals Value, no
                // value callback runs and Text stays as typed. If conversion throws, the finally
                // still clears the flag.
                upDown.Value = upDown.ConvertTextToValue((string)e.NewValue);
            }
            finally
            {
                upDown._isSyncing = false;
            }
        }

        private void SyncTextWithValue()
        {
            // The earlier flag is restored rather than cleared, because this runs nested inside
            // OnTextPropertyChanged, whose own finally must be the one that clears it.
            bool wasSyncing = _isSyncing;
            _isSyncing = true;
            try
            {
                Text = ConvertValueToText();
                // The box is written directly too, because assigning Text a string equal to its
                // current value raises no change callback and would leave edited box text in
                // place.
                _textBox.Text = Text;
            }
            finally
            {
                _isSyncing = wasSyncing;
            }
        }

        private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // The assignment parses only when the box text differs from Text; otherwise nothing
            // happens.
            Text = _textBox.Text;
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Text = _textBox.Text;
            }
        }

        private void OnSpinnerIncrease(object sender, RoutedEventArgs e)
        {
            OnIncrement();
        }

        private void OnSpinnerDecrease(object sender, RoutedEventArgs e)
        {
            OnDecrement();
        }
    }
}
