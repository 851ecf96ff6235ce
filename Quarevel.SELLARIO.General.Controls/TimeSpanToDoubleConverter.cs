/*
 * A value converter between a TimeSpan and its tick count as a double, the same unit the date
 * range sliders use. Convert casts without checking, and ConvertBack converts the incoming value
 * to Int64 ticks.
 */
#region System Using Directives
using System.Windows.Data;
using System;
#endregion

namespace Quarevel.SELLARIO.General.Controls
{
    [ValueConversion(typeof(TimeSpan), typeof(double))]
    public class TimeSpanToDoubleConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One second converts to 10,000,000.0.
            return (double)((TimeSpan)value).Ticks;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert.ToInt64 rounds a fractional double to the nearest integer, sending halves to
            // even, so 2.5 ticks becomes 2 and 3.5 becomes 4.
            return new TimeSpan(System.Convert.ToInt64(value));
        }
        #endregion
    }
}
