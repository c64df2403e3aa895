using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GClean.View.Converters
{
    /// <summary>
    /// Compares the bound value's text with the parameter: a view key such as "Dashboard" with
    /// SelectedView, or "True"/"False" with a bool. A Visibility target gets Visible or Hidden
    /// (Hidden, not Collapsed, so a page not shown is still laid out and its tab widths are known
    /// on Loaded); any other target gets the bool.
    /// </summary>
    public class EqualityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var equal = string.Equals(value?.ToString(), parameter as string);
            if (targetType == typeof(Visibility)) return equal ? Visibility.Visible : Visibility.Hidden;
            return equal;
        }

        /// <summary>
        /// Only the bool use converts back: checked gives the parameter's value, unchecked its
        /// opposite, e.g. "don't show again" checked with parameter "False" stores false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value == bool.Parse((string)parameter);
        }
    }
}
