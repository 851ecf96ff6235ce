/*
 * A text block that reapplies theme styling through SeriesBaseHelper whenever the shared
 * SeriesInstance.SE reports a change of SeriesType.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Text block whose foreground follows the global theme through the shared helper.
    /// </summary>
    public class SeriesTextBlock : TextBlock
    {
        public SeriesTextBlock()
            : base()
        {
            // Only later changes are handled. A new text block gets nothing from this handler
            // until SeriesType changes again.
            SeriesInstance.SE.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnSeriesTypeChanged);
        }

        private void OnSeriesTypeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property changes with any other name are ignored.
            if (e.PropertyName == "SeriesType")
            {
                SeriesBaseHelper.OnChangeSeriesType(this, SeriesInstance.SE.SeriesType);
            }
        }
    }
}
