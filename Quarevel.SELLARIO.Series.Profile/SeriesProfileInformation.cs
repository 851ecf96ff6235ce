/*
 * Keeps two string dependency properties, Date and Time, filled with the current moment for the
 * template to bind to. A dispatcher timer drives the updates. OnLoaded sets a one-second interval,
 * enables the timer and attaches OnTimerTick, and OnUnloaded disables it and detaches the handler.
 * The same timer instance is reused, so a control that is unloaded and loaded again resumes
 * ticking.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Profile
{
    /// <summary>
    /// Header control that shows the current weekday, date and time, refreshed by a one-second
    /// timer.
    /// </summary>
    public class SeriesProfileInformation : SeriesControlBase
    {
        #region Construction
        /// <summary>
        /// Points the default style key at this type, so the control uses the style defined for it
        /// rather than the one of its base class.
        /// </summary>
        static SeriesProfileInformation()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProfileInformation),
                new FrameworkPropertyMetadata(typeof(SeriesProfileInformation)));
        }

        public SeriesProfileInformation()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        #endregion

        #region Date
        /// <summary>
        /// No default value is registered, so a binding reads null until the first tick.
        /// </summary>
        public static readonly DependencyProperty DateProperty
            = DependencyProperty.Register("Date", typeof(String), typeof(SeriesProfileInformation));

        public String Date
        {
            get
            {
                return (String)GetValue(DateProperty);
            }
            set
            {
                SetValue(DateProperty, value);
            }
        }
        #endregion

        #region Time
        public static readonly DependencyProperty TimeProperty
            = DependencyProperty.Register("Time", typeof(String), typeof(SeriesProfileInformation));

        public String Time
        {
            get
            {
                return (String)GetValue(TimeProperty);
            }
            set
            {
                SetValue(TimeProperty, value);
            }
        }
        #endregion

        #region Timer
        /// <summary>
        /// The timer is created on the thread that constructs the control, so its ticks run on that
        /// dispatcher and the handler can set the dependency properties directly.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();
        #endregion

        #region Worker
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The timer starts on Loaded. Date and Time stay unset until the first tick, about one
            // second later.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.IsEnabled = true;
            timer.Tick += new EventHandler(OnTimerTick);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            timer.IsEnabled = false;
            // Detaching here pairs with the attach in OnLoaded, so after an unload the next Loaded
            // adds the handler once instead of stacking another copy.
            timer.Tick -= new EventHandler(OnTimerTick);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Date and time use the current culture's short formats. For example, the weekday
            // name, then ", ", then the short date.
            this.Date = SeriesDateTimeHelper.TheDayNameOfWeek(DateTime.Now) + ", " + DateTime.Now.ToShortDateString();
            this.Time = DateTime.Now.ToShortTimeString();
        }
        #endregion


        #region Template

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        #endregion
    }
}
