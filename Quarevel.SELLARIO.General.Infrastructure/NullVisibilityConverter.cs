using System;
using System.Windows;
using System.Windows.Data;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Shows an element only while the bound value is set: null gives Collapsed, anything else
    /// Visible.
    /// </summary>
    [ValueConversion(typeof(object), typeof(Visibility))]
    public class NullVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The bound value cannot be rebuilt from a visibility, so nothing is written back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
