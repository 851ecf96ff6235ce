/*
 * A WPF control that edits a date range through two sliders taken from its template, where each
 * slider value is a count of DateTime ticks. OnApplyTemplate finds the sliders by name, and
 * OnLoaded then attaches their ValueChanged handlers and applies any lock that was set before the
 * sliders existed. The two handlers keep the thumbs at least one second apart and copy the thumb
 * positions back into LowerValue and UpperValue. The two lock properties move a thumb to its end
 * and switch the enabled flags, and those flags decide which branch the lower-thumb handler takes.
 */
#region System Using Directives
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
#endregion

namespace Quarevel.SELLARIO.General.Controls
{
    #region SELLARIODateRangeSlider
    /// <summary>
    /// Date range picker made of two SELLARIORangeSlider template parts whose Value is a DateTime
    /// tick count, so DateTime and slider positions convert with new DateTime((long)value) and
    /// DateTime.Ticks.
    /// </summary>
    public class SELLARIODateRangeSlider : Control
    {
        /// <summary>
        /// These hold references to the template sliders and are filled by OnApplyTemplate; they
        /// stay null if the template has no matching named part.
        /// </summary>
        public static readonly DependencyProperty UpperSliderProperty = DependencyProperty.Register(
            "UpperSlider", typeof(SELLARIORangeSlider), typeof(SELLARIODateRangeSlider));

        public static readonly DependencyProperty LowerSliderProperty = DependencyProperty.Register(
            "LowerSlider", typeof(SELLARIORangeSlider), typeof(SELLARIODateRangeSlider));

        /// <summary>
        /// Both default to true and are switched by the lock handlers; only IsUpperSliderEnabled is
        /// read by the slider handlers in this class.
        /// </summary>
        public static readonly DependencyProperty IsUpperSliderEnabledProperty = DependencyProperty.Register(
            "IsUpperSliderEnabled", typeof(bool), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(true));

        public static readonly DependencyProperty IsLowerSliderEnabledProperty = DependencyProperty.Register(
            "IsLowerSliderEnabled", typeof(bool), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(true));

        /// <summary>
        /// The defaults come from DateTime.Now, evaluated once when the static fields are
        /// initialized, so every instance shares the same defaults: Minimum is 15 days and
        /// LowerValue 7 days before that moment, UpperValue 7 days and Maximum 15 days after it.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(DateTime), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(DateTime.Now.AddDays(-15)));

        public static readonly DependencyProperty LowerValueProperty = DependencyProperty.Register(
            "LowerValue", typeof(DateTime), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(DateTime.Now.AddDays(-7)));

        public static readonly DependencyProperty UpperValueProperty = DependencyProperty.Register(
            "UpperValue", typeof(DateTime), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(DateTime.Now.AddDays(7), OnUpperValueChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(DateTime), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(DateTime.Now.AddDays(15), OnMaximumChanged));

        /// <summary>
        /// SmallChange defaults to one second and LargeChange to one minute.
        /// </summary>
        public static readonly DependencyProperty SmallChangeProperty = DependencyProperty.Register(
            "SmallChange", typeof(TimeSpan), typeof(SELLARIODateRangeSlider),
            new UIPropertyMetadata(new TimeSpan(0, 0, 0, 1), OnSmallChangePropertyChanged));

        public static readonly DependencyProperty LargeChangeProperty = DependencyProperty.Register(
            "LargeChange", typeof(TimeSpan), typeof(SELLARIODateRangeSlider),
            new UIPropertyMetadata(new TimeSpan(0, 0, 1, 0), OnLargeChangePropertyChanged));

        public static readonly DependencyProperty IsUpperValueLockedToMaxProperty = DependencyProperty.Register(
            "IsUpperValueLockedToMax", typeof(bool), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(false, OnIsUpperValueLockedToMaxChanged));

        public static readonly DependencyProperty IsLowerValueLockedToMinProperty = DependencyProperty.Register(
            "IsLowerValueLockedToMin", typeof(bool), typeof(SELLARIODateRangeSlider), new UIPropertyMetadata(false, OnIsLowerValueLockedToMinChanged));

        /// <summary>
        /// These routed events bubble and carry the old and new DateTime.
        /// </summary>
        public static readonly RoutedEvent LowerValueChangedEvent = EventManager.RegisterRoutedEvent(
            "LowerValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<DateTime>), typeof(SELLARIODateRangeSlider));

        public static readonly RoutedEvent UpperValueChangedEvent = EventManager.RegisterRoutedEvent(
            "UpperValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<DateTime>), typeof(SELLARIODateRangeSlider));

        static SELLARIODateRangeSlider()  
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIODateRangeSlider), new FrameworkPropertyMetadata(typeof(SELLARIODateRangeSlider)));
        }

        /// <summary>
        /// TimeSpan.TicksPerSecond is 10,000,000, and because slider values are ticks this is the
        /// smallest gap the handlers keep between the thumbs.
        /// </summary>
        private long oneSecond = TimeSpan.TicksPerSecond;

        #region Constructors
        public SELLARIODateRangeSlider()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }


        #endregion

        protected void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.LowerSlider != null)
            {
                this.LowerSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(LowerSliderValueChanged);
            }
            if (this.UpperSlider != null)
            {
                // The upper handler is attached before the lock moves the thumb, so that move goes
                // through UpperSliderValueChanged, which updates UpperValue and may clamp the
                // lower thumb.
                this.UpperSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(UpperSliderValueChanged);
                if (this.IsUpperValueLockedToMax)
                {
                    this.UpperSlider.Value = this.UpperSlider.Maximum;
                }
            }
            // This runs after both handlers are attached, so moving the lower thumb to its Minimum
            // goes through LowerSliderValueChanged.
            if (this.LowerSlider != null && this.IsLowerValueLockedToMin)
            {
                this.LowerSlider.Value = this.LowerSlider.Minimum;
            }
        }

        private void LowerSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // While the upper thumb is free, moving the lower thumb pushes the upper thumb up
            // instead of being rejected: with the lower thumb at T and the upper at T+0.5s, the
            // upper becomes T+1s.
            if (this.IsUpperSliderEnabled)
            {
                // Setting the upper slider's Value raises UpperSliderValueChanged, which can clamp
                // the lower thumb again, so both positions are read back only after this line.
                this.UpperSlider.Value = Math.Max(UpperSlider.Value, LowerSlider.Value + oneSecond);
                DateTime tmpUpperValue = new DateTime((long)this.UpperSlider.Value);
                DateTime tmpLowerValue = new DateTime((long)this.LowerSlider.Value);
                // The assignment order keeps LowerValue from passing UpperValue between the two
                // writes: with UpperValue 10:00, a new lower of 10:30 and a new upper of 10:31,
                // upper is written first.
                if (UpperValue > tmpLowerValue)
                {
                    LowerValue = tmpLowerValue;
                    UpperValue = tmpUpperValue;
                }
                else
                {
                    UpperValue = tmpUpperValue;
                    LowerValue = tmpLowerValue;
                }
            }
            else
            {
                // When the upper thumb is disabled (locked), the lower thumb may not pass
                // UpperValue, although it may equal it with no one-second gap.
                DateTime tmpLowerValue = new DateTime((long)e.NewValue);
                if (tmpLowerValue > this.UpperValue)
                {
                    // Restoring OldValue raises ValueChanged again, so this handler runs a second
                    // time with the restored position.
                    LowerSlider.Value = e.OldValue;
                    LowerValue = new DateTime((long)LowerSlider.Value);
                }
                else
                {
                    LowerValue = tmpLowerValue;
                }
            }
        }

        private void UpperSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // This clamps the lower thumb to at most one second below the upper, but never below
            // the control's Minimum ticks. Example: Minimum and lower at 09:00:00, upper moved to
            // 09:00:00.5; min gives 08:59:59.5, max gives 09:00:00, so the lower thumb stays
            // within a second of the upper.
            LowerSlider.Value = Math.Max(Math.Min(UpperSlider.Value - oneSecond, LowerSlider.Value), Minimum.Ticks);
            DateTime tmpUpperValue = new DateTime((long)this.UpperSlider.Value);
            DateTime tmpLowerValue = new DateTime((long)this.LowerSlider.Value);
            // The same ordering as in the lower handler: whichever property moves away from the
            // other is written first.
            if (UpperValue > tmpLowerValue)
            {
                LowerValue = tmpLowerValue;
                UpperValue = tmpUpperValue;
            }
            else
            {
                UpperValue = tmpUpperValue;
                LowerValue = tmpLowerValue;
            }
        }


        #region public properties
        public SELLARIORangeSlider UpperSlider
        {
            get { return (SELLARIORangeSlider)GetValue(UpperSliderProperty); }
            set { SetValue(UpperSliderProperty, value); }
        }

        public SELLARIORangeSlider LowerSlider
        {
            get { return (SELLARIORangeSlider)GetValue(LowerSliderProperty); }
            set { SetValue(LowerSliderProperty, value); }
        }

        public bool IsUpperSliderEnabled
        {
            get { return (bool)GetValue(IsUpperSliderEnabledProperty); }
            set { SetValue(IsUpperSliderEnabledProperty, value); }
        }

        public bool IsLowerSliderEnabled
        {
            get { return (bool)GetValue(IsLowerSliderEnabledProperty); }
            set { SetValue(IsLowerSliderEnabledProperty, value); }
        }

        public DateTime Minimum
        {
            get { return (DateTime)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public DateTime LowerValue
        {
            get { return (DateTime)GetValue(LowerValueProperty); }
            set { SetValue(LowerValueProperty, value); }
        }

        public DateTime UpperValue
        {
            get { return (DateTime)GetValue(UpperValueProperty); }
            set { SetValue(UpperValueProperty, value); }
        }

        public static void OnUpperValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public DateTime Maximum
        {
            get { return (DateTime)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// While the upper value is locked, UpperValue follows a new Maximum; this handler writes
        /// only UpperValue and leaves the upper slider's position as it is.
        /// </summary>
        public static void OnMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SELLARIODateRangeSlider rangeSlider = (SELLARIODateRangeSlider)d;
            if (rangeSlider.IsUpperValueLockedToMax)
            {
                rangeSlider.UpperValue = (DateTime)e.NewValue;
            }
        }
        public TimeSpan SmallChange
        {
            get { return (TimeSpan)GetValue(SmallChangeProperty); }
            set { SetValue(SmallChangeProperty, value); }
        }

        /// <summary>
        /// Only writes the new value to debug output; no other state changes.
        /// </summary>
        protected static void OnSmallChangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(e.NewValue);
        }
        public TimeSpan LargeChange
        {
            get { return (TimeSpan)GetValue(LargeChangeProperty); }
            set { SetValue(LargeChangeProperty, value); }
        }

        protected static void OnLargeChangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(e.NewValue);
        }

        public bool IsUpperValueLockedToMax
        {
            get { return (bool)GetValue(IsUpperValueLockedToMaxProperty); }
            set { SetValue(IsUpperValueLockedToMaxProperty, value); }
        }

        /// <summary>
        /// Locking moves the upper thumb to its own Maximum, which updates UpperValue through
        /// UpperSliderValueChanged, then disables that thumb; if UpperSlider does not exist yet,
        /// the move is made when the control is loaded.
        /// </summary>
        public static void OnIsUpperValueLockedToMaxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SELLARIODateRangeSlider rangeSlider = (SELLARIODateRangeSlider)d;

            if ((bool)e.NewValue)
            {
                if (rangeSlider.UpperSlider != null)
                {
                    rangeSlider.UpperSlider.Value = rangeSlider.UpperSlider.Maximum;
                }
                // Clearing this flag also switches LowerSliderValueChanged from pushing the upper
                // thumb to rejecting lower-thumb moves past UpperValue.
                rangeSlider.IsUpperSliderEnabled = false;
            }
            else
            {
                rangeSlider.IsUpperSliderEnabled = true;
            }
        }

        public bool IsLowerValueLockedToMin
        {
            get { return (bool)GetValue(IsLowerValueLockedToMinProperty); }
            set { SetValue(IsLowerValueLockedToMinProperty, value); }
        }

        /// <summary>
        /// Mirror of the upper lock: the lower thumb goes to its Minimum and is disabled; if
        /// LowerSlider does not exist yet, the move is made when the control is loaded.
        /// </summary>
        public static void OnIsLowerValueLockedToMinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SELLARIODateRangeSlider rangeSlider = (SELLARIODateRangeSlider)d;

            if ((bool)e.NewValue)
            {
                if (rangeSlider.LowerSlider != null)
                {
                    rangeSlider.LowerSlider.Value = rangeSlider.LowerSlider.Minimum;
                }
                rangeSlider.IsLowerSliderEnabled = false;
            }
            else
            {
                // IsLowerSliderEnabled is not read by the slider handlers in this class.
                rangeSlider.IsLowerSliderEnabled = true;
            }
        }

        #endregion Properties

        #region Routed events

        public event RoutedPropertyChangedEventHandler<DateTime> LowerValueChanged
        {
            // These forward to AddHandler and RemoveHandler with the registered routed events, so
            // handlers are stored by the routed event system rather than in a field.
            add { AddHandler(LowerValueChangedEvent, value); }
            remove { RemoveHandler(LowerValueChangedEvent, value); }
        }

        public event RoutedPropertyChangedEventHandler<DateTime> UpperValueChanged
        {
            add { AddHandler(UpperValueChangedEvent, value); }
            remove { RemoveHandler(UpperValueChangedEvent, value); }
        }

        #endregion Routed events

        #region Base class overrides

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The "as" cast gives null when the part is missing or is not a SELLARIORangeSlider,
            // and OnLoaded's null checks then skip attaching the handlers.
            this.UpperSlider = this.Template.FindName("UpperSlider", this) as SELLARIORangeSlider;
            this.LowerSlider = this.Template.FindName("LowerSlider", this) as SELLARIORangeSlider;
        }

        #endregion
    }
    #endregion
}
