/*
 * Maps a count to Visibility, or to ScrollBarVisibility when that is the binding's target type. A
 * positive count gives Visible or Auto, and zero or a negative count gives Collapsed or Hidden.
 */
using System;
using System.Globalization;

using System.Windows;
using System.Windows.Data;

using System.ComponentModel;
using System.Windows.Controls;

namespace GoogleClean.Converters
{
	[ValueConversion(typeof(int), typeof(Visibility))]
	public class IntToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// In the designer, or when the design-mode check itself throws, the element is kept
			// visible.
			if (System.Windows.Application.Current.MainWindow != null)
			{
				try
				{
					if (DesignerProperties.GetIsInDesignMode(System.Windows.Application.Current.MainWindow))
					{
						return Visibility.Visible;
					}
				}
				catch (Exception)
				{
					return Visibility.Visible;
				}
			}

			if (value == null)
			{
				return Visibility.Visible;
			}

			// The value is parsed from its string form, so both 4 and "4" work, while a
			// non-numeric string throws FormatException.
			var val = value.ToString();

			if (string.IsNullOrEmpty(val))
			{
				return Visibility.Visible;
			}

			var intValue = int.Parse(val);

			if (targetType == typeof(ScrollBarVisibility))
			{
				return intValue > 0 ? ScrollBarVisibility.Auto : ScrollBarVisibility.Hidden;
			}

			return intValue > 0
					   ? Visibility.Visible
					   : Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
