/*
 * A templated control with no behaviour of its own: it takes its look from the default style keyed
 * on SeriesOverview and exposes one SeriesType property that the template can bind to. Loading
 * calls InitializeComponents, and OnApplyTemplate only calls the base, so neither hook adds
 * anything beyond the base control.
 */
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesOverview : Control
    {
        /// <summary>
        /// Registered without metadata, so the value starts at the enum's default until set.
        /// </summary>
        public static readonly DependencyProperty SeriesTypeProperty = DependencyProperty.Register("SeriesType", typeof(SeriesTypeENUM), typeof(SeriesOverview));

        public SeriesTypeENUM SeriesType
        {
            get { return (SeriesTypeENUM)this.GetValue(SeriesTypeProperty); }
            set { this.SetValue(SeriesTypeProperty, value); }
        }

        public SeriesOverview()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesOverview()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOverview), new FrameworkPropertyMetadata(typeof(SeriesOverview)));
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
