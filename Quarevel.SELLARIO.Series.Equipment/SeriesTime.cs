/*
 * Shows the current time as a short time string and refreshes it once a second with a
 * DispatcherTimer that starts when the template is applied. Each tick writes the same text into
 * the template's TextBlock named txt and into the Time dependency property, so the template can
 * use the part or bind to Time.
 */
namespace Quarevel.SELLARIO.Series.Equipment
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Threading;


    using Quarevel.SELLARIO.Series.Infrastructure;

    public class SeriesTime : Control
    {
        public static readonly DependencyProperty txtProperty = DependencyProperty.Register("txt", typeof(TextBlock), typeof(SeriesTime));
        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register("Time", typeof(string), typeof(SeriesTime));

        public TextBlock txt
        {
            get
            {
                return (TextBlock)GetValue(txtProperty);
            }
            set
            {
                SetValue(txtProperty, value);
            }
        }

        public string Time
        {
            get
            {
                return (string)GetValue(TimeProperty);
            }
            set
            {
                SetValue(TimeProperty, value);
            }
        }

        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, so OnTick can set the TextBlock and the
        /// dependency property directly.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();

        public SeriesTime()
        {
          
        }

        static SeriesTime()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTime), new FrameworkPropertyMetadata(typeof(SeriesTime)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            txt = this.Template.FindName("txt", this) as TextBlock;

            // One-second interval; with a culture whose short time pattern has no seconds, the
            // text changes only once a minute and most ticks write the same value again.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.IsEnabled = true;
            timer.Tick += new EventHandler(OnTick);
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            // The template must supply a TextBlock named txt; if it does not, txt is null here and
            // this line throws on every tick.
            txt.Text = DateTime.Now.ToShortTimeString();
            this.Time = DateTime.Now.ToShortTimeString();
        }
    }
}
