/*
 * Combines several bound values into one visibility that is on only when every value is a boxed
 * true. The converter parameter is upper-cased and checked for flags: HIDDEN uses Hidden instead
 * of Collapsed for the off state, NULLINVISIBLE makes an empty value array return the off state,
 * and INVERT or INVERSE flips the result.
 */
using System;
using System.Globalization;

using System.Windows;
using System.Windows.Data;

using System.ComponentModel;
using System.Windows.Controls;

namespace GoogleClean.Converters
{
	[ValueConversion(typeof(bool), typeof(bool))]
	public class MultiBoolToVisibilityConverter : IMultiValueConverter
	{
		/// <summary>
		/// Value returned when the combined result is false, and a HIDDEN parameter assigns Hidden
		/// to it.
		/// </summary>
		public Visibility NoVisibility = Visibility.Collapsed;


		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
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

			string parameterStr = null;

			if (parameter != null)
			{
				parameterStr = parameter.ToString().ToUpper();

				if (parameterStr.Contains("HIDDEN"))
				{
					NoVisibility = Visibility.Hidden;
				}

				if (values.Length == 0 && parameterStr.Contains("NULLINVISIBLE"))
				{
					return NoVisibility;
				}
			}

			if (values.Length == 0)
			{
				return Visibility.Visible;
			}

			var allTrue = true;

			foreach (var valueObj in values)
			{
				// A null, a non-bool or a false value makes the result false, and the loop stops
				// at the first such value.
				if (!(valueObj is bool && (bool) valueObj == true))
				{
					allTrue = false;
					break;
				}
			}

			if (parameterStr != null)
			{
				if (parameterStr.Contains("INVERT") || parameterStr.Contains("INVERSE"))
				{
					allTrue = !allTrue;
				}
			}

			if (targetType == typeof(ScrollBarVisibility))
			{
				return allTrue
						   ? ScrollBarVisibility.Auto
						   : ScrollBarVisibility.Hidden;
			}

			return allTrue
					   ? Visibility.Visible
					   : NoVisibility;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
