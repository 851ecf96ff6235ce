/*
 * WPF value converter that limits a bound string for display. Text of 2000 characters or more is
 * cut to its first 1995 characters plus " ...". Shorter text has two font attributes in its markup
 * rewritten to other values. Null becomes an empty string, and ConvertBack passes the value
 * through unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Infrastructure
{    
    [ValueConversion(typeof(string), typeof(string))]
    public class StringTo2000String : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                
                return string.Empty;
            }
            

            string val = (value == null) ? string.Empty : value.ToString();
            // For example, 2500 characters become 1995 + 4 = 1999, so truncated output stays under
            // 2000. Text that is cut keeps its original font attributes, because the rewrite only
            // runs on the shorter branch.
            if (val.Length >= 2000)
            {
                val = val.Substring(0, 1995);
                return val += " ...";
            }
            else
            {
                val = val.Replace("FontFamily=\"Georgia\"", "FontFamily=\"Arial\"");
                val = val.Replace("FontSize=\"16\"", "FontSize=\"12\"");

                return val;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
