/*
 * Text box that takes its colours from the SeriesType held by SeriesInstance.SE and can switch to
 * a multi-line area through TextControlType. It passes a TextBinding string to
 * SELLARIOBinding.BindPropertyThis for its Text property and keeps BackgroundText only while Text
 * is empty. While loaded, it listens to SeriesInstance.SE.PropertyChanged and copies SeriesType
 * into its own dependency property, whose change callback picks the foreground and selection
 * brushes. The binding call is repeated when TextBinding changes, on Loaded and when the template
 * is applied.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesTextBox : TextBox
    {
        //SeriesControl Styles Region - Start
        public static readonly DependencyProperty SeriesTypeProperty = DependencyProperty.Register("SeriesType", typeof(SeriesTypeENUM), typeof(SeriesTextBox), new UIPropertyMetadata(SeriesTypeENUM.NULL, OnSeriesTypeChanges));

        /// <summary>
        /// Defaults to NULL. WPF calls the change callback only when the value differs, so a
        /// control that receives NULL on load keeps whatever Foreground it already has until it
        /// switches to another type and back.
        /// </summary>
        public SeriesTypeENUM SeriesType
        {
            get { return (SeriesTypeENUM)GetValue(SeriesTypeProperty); }
            set { SetValue(SeriesTypeProperty, value); }
        }

        private static void OnSeriesTypeChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesTextBox source = d as SeriesTextBox;
            source.OnSeriesTypeChanged(e);
        }

        public virtual void OnSeriesTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            SeriesTypeENUM oType = (SeriesTypeENUM)e.NewValue;
            // Each case sets the foreground from SeriesColors plus a selection brush and opacity;
            // for example, Zune gives a gray selection at 0.5 and Metro gives white at 0.3. A
            // value with no case leaves all three unchanged.
            switch (oType)
            {
                case SeriesTypeENUM.NULL:
                    Foreground = SeriesColors.NULL_Foreground;
                    SelectionBrush = Brushes.White;
                    SelectionOpacity = 0.3;
                    break;
                case SeriesTypeENUM.Metro:
                    Foreground = SeriesColors.Metro_Foreground;
                    SelectionBrush = Brushes.White;
                    SelectionOpacity = 0.3;
                    break;
                case SeriesTypeENUM.GLASS:
                    Foreground = SeriesColors.GLASS_Foreground;
                    SelectionBrush = Brushes.Silver;
                    SelectionOpacity = 0.3;
                    break;
                case SeriesTypeENUM.GoogleDark:
                    Foreground = SeriesColors.GoogleFontDark;
                    SelectionBrush = Brushes.WhiteSmoke;
                    SelectionOpacity = 0.5;
                    break;
                case SeriesTypeENUM.Win8:
                    Foreground = SeriesColors.Win8Foreground;
                    SelectionBrush = Brushes.White;
                    SelectionOpacity = 0.5;
                    break;
                case SeriesTypeENUM.Zune:
                    Foreground = SeriesColors.ZuneForeground;
                    SelectionBrush = Brushes.Gray;
                    SelectionOpacity = 0.5;
                    break;
                case SeriesTypeENUM.Trans:
                    Foreground = SeriesColors.TransForeground;
                    SelectionBrush = Brushes.Gray;
                    SelectionOpacity = 0.5;
                    break;
            }
        }
        //SeriesControl Styles Region - End

        //SeriesTextControl Styles Region - Start
        public static readonly DependencyProperty TextControlTypeProperty = DependencyProperty.Register("TextControlType", typeof(TextControlTypeENUM), typeof(SeriesTextBox), new UIPropertyMetadata(default(TextControlTypeENUM), OnSeriesTextControlTypeChanges));

        /// <summary>
        /// Defaults to the enum's zero value, and the callback does not run until a different type
        /// is set.
        /// </summary>
        public TextControlTypeENUM TextControlType
        {
            get { return (TextControlTypeENUM)GetValue(TextControlTypeProperty); }
            set { SetValue(TextControlTypeProperty, value); }
        }

        private static void OnSeriesTextControlTypeChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesTextBox source = d as SeriesTextBox;
            source.OnSeriesTextControlTypeChanged(e);
        }

        public virtual void OnSeriesTextControlTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            TextControlTypeENUM oType = (TextControlTypeENUM)e.NewValue;
            // Only TextArea changes the control, giving it a minimum height of 120 and wrapping.
            // Switching from TextArea to another type leaves both settings as they were.
            switch (oType)
            {
                case TextControlTypeENUM.Text:
                    //Do nothing
                    break;
                case TextControlTypeENUM.TextArea:
                    MinHeight = 120;
                    TextWrapping = TextWrapping.Wrap;
                    break;
                case TextControlTypeENUM.Number:
                    break;
                case TextControlTypeENUM.Email:
                    break;
                case TextControlTypeENUM.Password:
                    break;
                case TextControlTypeENUM.Digit:
                    break;
                case TextControlTypeENUM.NationalCode:
                    break;
                case TextControlTypeENUM.NationalPhone:
                    break;
                case TextControlTypeENUM.NationalMobile:
                    break;
            }
        }
        //SeriesTextControl Styles Region - End

        //TextBinding Region - Start
        public static readonly DependencyProperty TextBindingProperty = DependencyProperty.Register("TextBinding", typeof(string), typeof(SeriesTextBox), new UIPropertyMetadata(string.Empty, OnTextBindingChanges));

        /// <summary>
        /// Defaults to an empty string, which this callback, InitializeComponents and
        /// OnApplyTemplate all skip.
        /// </summary>
        public string TextBinding
        {
            get { return (string)GetValue(TextBindingProperty); }
            set { SetValue(TextBindingProperty, value); }
        }

        private static void OnTextBindingChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesTextBox source = d as SeriesTextBox;
            source.OnTextBindingChanged(e);
        }

        public virtual void OnTextBindingChanged(DependencyPropertyChangedEventArgs e)
        {
            // Binds as soon as a value is set, which can be before Loaded. Setting the value back
            // to empty makes no call.
            if (!string.IsNullOrEmpty(this.TextBinding))
            {
                SELLARIOBinding.BindPropertyThis(this, TextBox.TextProperty, TextBinding);
            }            
        }
        //TextBinding Region - End

        //BackgroundText Region - Start
        public static readonly DependencyProperty BackgroundTextProperty = DependencyProperty.Register("BackgroundText", typeof(string), typeof(SeriesTextBox), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Hint text that OnTextChanged empties while Text is non-empty and restores when Text
        /// becomes empty again.
        /// </summary>
        public string BackgroundText
        {
            get { return (string)GetValue(BackgroundTextProperty); }
            set { SetValue(BackgroundTextProperty, value); }
        }
        //BackgroundText Region - End

        public SeriesTextBox()
            : base()
        {
            // Loaded and Unloaded attach and detach the SeriesType listener, and TextChanged
            // drives the BackgroundText swap.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
            this.TextChanged += new TextChangedEventHandler(OnTextChanged);
        }

        static SeriesTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTextBox), new FrameworkPropertyMetadata(typeof(SeriesTextBox)));
        }

        #region EventHandlers
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps one subscription across repeated Loaded events. The new
            // delegate compares equal to the earlier one because it targets the same method on the
            // same instance.
            SeriesInstance.SE.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
            SeriesInstance.SE.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
            SeriesType = SeriesInstance.SE.SeriesType;
            // Repeats the binding call, so it runs again each time the control is loaded with a
            // non-empty TextBinding.
            InitializeComponents();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesInstance.SE.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
        }

        /// <summary>
        /// Holds the hint removed by OnTextChanged so it can be put back. It keeps the last value
        /// even after the hint has been restored.
        /// </summary>
        private string _OriginalBackgroundText = string.Empty;
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Example: with BackgroundText "Search", typing "a" saves "Search" and clears the
            // hint. Typing more finds the hint already empty and does nothing, and deleting back
            // to empty restores "Search". A hint set while text is present is saved and cleared at
            // the next text change.
            if (!string.IsNullOrEmpty(this.Text))
            {
                if (!string.IsNullOrEmpty(this.BackgroundText))
                {
                    _OriginalBackgroundText = this.BackgroundText;
                    this.BackgroundText = string.Empty;
                }
            }
            else
            {
                // Nothing is restored if no hint has been saved yet, for example when the text has
                // never been non-empty.
                if (!string.IsNullOrEmpty(_OriginalBackgroundText))
                {
                    this.BackgroundText = _OriginalBackgroundText;
                }
            }
        }

        private void OnSeriesTypeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SeriesType")
            {
                SeriesType = SeriesInstance.SE.SeriesType;
            }
        }
        #endregion

        #region Private Methods
        private void InitializeComponents()
        {
            if (!string.IsNullOrEmpty(this.TextBinding))
            {
                SELLARIOBinding.BindPropertyThis(this, TextBox.TextProperty, this.TextBinding);
            }
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SeriesType = SeriesInstance.SE.SeriesType;
            // Binding here as well covers a template applied before Loaded; each of the three
            // calls receives the same TextBinding string.
            if (!string.IsNullOrEmpty(this.TextBinding))
            {
                SELLARIOBinding.BindPropertyThis(this, TextBox.TextProperty, this.TextBinding);
            }
        }
    }
}
