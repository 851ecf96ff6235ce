/*
 * Shows the current date as a long date string and refreshes it once a second with a
 * DispatcherTimer that starts when the template is applied. Each tick writes the same text into
 * the template's TextBlock named txt and into the Date dependency property, so the template can
 * use the part or bind to Date.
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

    public class SeriesDate : Control
    {
        public static readonly DependencyProperty txtProperty = DependencyProperty.Register("txt", typeof(TextBlock), typeof(SeriesDate));
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(string), typeof(SeriesDate));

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

        public string Date
        {
            get
            {
                return (string)GetValue(DateProperty);
            }
            set
            {
                SetValue(DateProperty, value);
            }
        }

        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, which is why OnTick can set txt.Text and
        /// Date directly.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();

        public SeriesDate()
        {
          
        }

        static SeriesDate()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesDate), new FrameworkPropertyMetadata(typeof(SeriesDate)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            txt = this.Template.FindName("txt", this) as TextBlock;

            // new TimeSpan(0, 0, 1) means hours, minutes, seconds, so the interval is one second;
            // Tick keeps firing until the timer is stopped.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.IsEnabled = true;
            timer.Tick += new EventHandler(OnTick);
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            // The template must supply a TextBlock named txt; if it does not, txt is null here and
            // this line throws on every tick.
            txt.Text = DateTime.Now.ToLongDateString();
            this.Date = DateTime.Now.ToLongDateString();
        }
    }
}
