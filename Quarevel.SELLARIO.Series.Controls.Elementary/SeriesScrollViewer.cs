/*
 * Scroll viewer built on SeriesScrollViewerBase that restyles itself through
 * SeriesBaseHelper.OnChangeSeriesType whenever SeriesInstance.SE reports a SeriesType change, and
 * once more when its template is applied. It subscribes in the constructor, re-subscribes on
 * Loaded and detaches on Unloaded.
 */
using System.Windows;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesScrollViewer : SeriesScrollViewerBase
    {
        public SeriesScrollViewer() : base()
        {
            SeriesInstance.SE.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
            this.Loaded += new RoutedEventHandler(this.OnViewerLoaded);
            this.Unloaded += new RoutedEventHandler(this.OnViewerUnloaded);
        }

        private void OnViewerLoaded(object sender, RoutedEventArgs e)
        {
            // The constructor has already subscribed, so removing first leaves exactly one handler
            // on the first load and restores it after a later unload.
            SeriesInstance.SE.PropertyChanged -= this.OnSeriesTypeChanged;
            SeriesInstance.SE.PropertyChanged += this.OnSeriesTypeChanged;
        }

        private void OnViewerUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesInstance.SE.PropertyChanged -= this.OnSeriesTypeChanged;
        }

        static SeriesScrollViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesScrollViewer), new FrameworkPropertyMetadata(typeof(SeriesScrollViewer)));
        }

        private void OnSeriesTypeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SeriesType")
            {
                SeriesBaseHelper.OnChangeSeriesType(this, SeriesInstance.SE.SeriesType);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SeriesBaseHelper.OnChangeSeriesType(this, SeriesInstance.SE.SeriesType);
        }
    }
}
