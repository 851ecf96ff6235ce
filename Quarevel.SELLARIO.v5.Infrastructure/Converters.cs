/*
 * Date and time helpers. Two static parsers turn strings into DateTime values, and two WPF value
 * converters map DateTime and TimeSpan to and from their tick count stored as a double.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public static class SELLARIO5Converter
    {
        public static DateTime ConverToDateTime(string value)
        {
            // DateTime.Now is the result only for null input. On a parse failure, TryParse resets
            // dateval to DateTime.MinValue, so unparsable text yields MinValue.
            DateTime dateval = DateTime.Now;
            if (value != null)
            {
                if (DateTime.TryParse(value.ToString(), out dateval))
                    dateval = DateTime.Parse(value.ToString());
            }

            return dateval;
        }

        public static DateTime ConvertTime2DateTime(string time)
        {
            // Follows the same rule as ConverToDateTime: null gives the current time, and
            // unparsable text gives DateTime.MinValue.
            DateTime dateval = DateTime.Now;
            if (time != null)
            {
                if (DateTime.TryParse(time, out dateval))
                    dateval = DateTime.Parse(time);
            }


            return dateval;
        }
    }

    [ValueConversion(typeof(DateTime), typeof(double))]
    public class DateTimeDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
           object parameter, System.Globalization.CultureInfo culture)
        {

            // Returns ticks as a double boxed value; a null value throws here.
            return (double)DateTime.Parse(value.ToString()).Ticks;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Casting the double back to a whole tick count drops any fractional part.
            double val = double.Parse(value.ToString());
            return new DateTime((long)val);
        }
    }

    [ValueConversion(typeof(TimeSpan), typeof(double))]
    public class TimeSpanToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
           object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns ticks as a double; the value must be a TimeSpan or the cast throws.
            return (double)((TimeSpan)value).Ticks;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // System.Convert is written out in full because the Convert method of this class would
            // otherwise hide the library class.
            return new TimeSpan((long)System.Convert.ToDouble(value));
        }
    }

    
}
