/*
 * WPF value converter between text and TimeSpan. Convert yields TimeSpan.Zero for null, empty or
 * unparsable text. ConvertBack turns a value back into the TimeSpan's standard string form, or
 * null when the value is null or does not parse.
 */
using System;
using System.Windows.Data;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    [ValueConversion(typeof(string), typeof(TimeSpan))]
    public class StringToTimeSpan : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TimeSpan ts = new TimeSpan();
            if (value == null || string.IsNullOrEmpty(value.ToString()))
                value = "00:00:00";

            // When parsing fails, ts keeps the zero value that TryParse writes on failure, so
            // "abc" converts to 00:00:00.
            if (TimeSpan.TryParse(value.ToString(), out ts))
                ts = TimeSpan.Parse(value.ToString());

            return ts;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                TimeSpan ts;
                if (TimeSpan.TryParse(value.ToString(), out ts))
                    return ts.ToString();
            }

            return null;
        }
    }
}
