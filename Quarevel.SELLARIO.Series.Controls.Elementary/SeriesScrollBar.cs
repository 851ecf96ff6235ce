/*
 * Keeps the scroll bar styled to the global theme held by SeriesInstance.SE, handing its
 * SeriesType to SeriesBaseHelper.OnChangeSeriesType on Loaded, in OnApplyTemplate and on each
 * SeriesType notification. Subscription to the global PropertyChanged lives only between Loaded
 * and Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Scroll bar restyled by the shared helper whenever the global theme changes.
    /// </summary>
    public class SeriesScrollBar : ScrollBar
    {
        public SeriesScrollBar():base()
        {
            this.Loaded += new RoutedEventHandler(this.OnSeriesScrollBarLoaded);
            this.Unloaded += new RoutedEventHandler(this.OnSeriesScrollBarUnloaded);
        }

        private void OnSeriesScrollBarLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding leaves exactly one subscription when Loaded fires again, for
            // example after re-parenting; removing a handler that is not attached does nothing.
            SeriesInstance.SE.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
            SeriesInstance.SE.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
            // Changes raised while the control was unloaded went unheard, so the current theme is
            // applied at once.
            SeriesBaseHelper.OnChangeSeriesType(this, SeriesInstance.SE.SeriesType);
        }

        private void OnSeriesScrollBarUnloaded(object sender, RoutedEventArgs e)
        {
            // Dropping the handler lets the long-lived global instance stop referencing and
            // restyling this detached control; Loaded subscribes again.
            SeriesInstance.SE.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
        }

        static SeriesScrollBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesScrollBar), new FrameworkPropertyMetadata(typeof(SeriesScrollBar)));
        }

        private void OnSeriesTypeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property names raised by the global instance are ignored.
            if (e.PropertyName == "SeriesType")
            {
                SeriesBaseHelper.OnChangeSeriesType(this, SeriesInstance.SE.SeriesType);
            }
        }

        /// <summary>
        /// Applies the current theme once the template exists, since theme events raised before
        /// then were missed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SeriesBaseHelper.OnChangeSeriesType(this, SeriesInstance.SE.SeriesType);
        }
    }
}
