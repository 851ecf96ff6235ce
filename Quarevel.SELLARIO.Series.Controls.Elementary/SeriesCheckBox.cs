/*
 * CheckBox that follows the SeriesType held by SeriesInstance.SE. While loaded, it listens to that
 * object's PropertyChanged and copies SeriesType into its own dependency property. That property's
 * change callback hands the new value to SeriesBaseHelper.OnChangeSeriesType, which restyles the
 * control. Applying the template copies the value once more.
 */
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesCheckBox : CheckBox
    {
        //SeriesType Styles Region - Start
        public static readonly DependencyProperty SeriesTypeProperty = DependencyProperty.Register("SeriesType", typeof(SeriesTypeENUM), typeof(SeriesCheckBox), new PropertyMetadata(OnSeriesTypeChanges));

        /// <summary>
        /// The registration gives no default, so the property starts at the enum's zero value. WPF
        /// runs the change callback only when a set produces a different value, so setting the same
        /// type again restyles nothing.
        /// </summary>
        public SeriesTypeENUM SeriesType
        {
            get { return (SeriesTypeENUM)GetValue(SeriesTypeProperty); }
            set { SetValue(SeriesTypeProperty, value); }
        }
        //SeriesType Styles Region - End

        #region Constructor
        public SeriesCheckBox()
            : base()
        {
            this.Loaded += new RoutedEventHandler(this.OnLoadedSubscribe);
            this.Unloaded += new RoutedEventHandler(this.OnUnloadedUnsubscribe);
        }

        private void OnLoadedSubscribe(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded fires more than once,
            // for example after the control is moved in the tree. A new delegate for the same
            // method on the same instance compares equal, so the removal matches the earlier
            // subscription.
            SeriesInstance.SE.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
            SeriesInstance.SE.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
            SeriesType = SeriesInstance.SE.SeriesType;
        }

        private void OnUnloadedUnsubscribe(object sender, RoutedEventArgs e)
        {
            // Detaching here stops SeriesInstance.SE from calling this handler while the control
            // is out of the tree; Loaded attaches it again.
            SeriesInstance.SE.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
        }

        static SeriesCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesCheckBox), new FrameworkPropertyMetadata(typeof(SeriesCheckBox)));
        }

        #endregion

        #region ?SeriesType Methods
        private void OnSeriesTypeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SeriesType")
            {
                SeriesType = SeriesInstance.SE.SeriesType;
            }
        }

        private static void OnSeriesTypeChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesCheckBox source = d as SeriesCheckBox;
            source.OnSeriesTypeChanged(e);
        }

        public virtual void OnSeriesTypeChanged(DependencyPropertyChangedEventArgs e)
        {
           SeriesTypeENUM oType= (SeriesTypeENUM)e.NewValue;
           SeriesBaseHelper.OnChangeSeriesType(this, oType);
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SeriesType = SeriesInstance.SE.SeriesType;
        }
    }
}
