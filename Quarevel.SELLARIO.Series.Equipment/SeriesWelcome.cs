/*
 * A templated control with no behaviour of its own: its look comes from the default style keyed on
 * SeriesWelcome, and its one SeriesType property is there for the template to bind to.
 * InitializeComponents runs on Loaded but is empty, and OnApplyTemplate only calls the base.
 */
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesWelcome : Control
    {
        public static readonly DependencyProperty SeriesTypeProperty = DependencyProperty.Register("SeriesType", typeof(SeriesTypeENUM), typeof(SeriesWelcome));

        public SeriesTypeENUM SeriesType
        {
            get { return (SeriesTypeENUM)this.GetValue(SeriesTypeProperty); }
            set { this.SetValue(SeriesTypeProperty, value); }
        }

        public SeriesWelcome()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesWelcome()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesWelcome), new FrameworkPropertyMetadata(typeof(SeriesWelcome)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        public void InitializeComponents()
        {
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();          
        }
    }
}
