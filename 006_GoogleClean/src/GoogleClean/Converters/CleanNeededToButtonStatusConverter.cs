using System;
using System.Globalization;
using System.Windows.Data;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleClean.Converters
{
	/// <summary>
	/// The status of a clean button for a cleaning's result: found traces make it a red "Clean
	/// Up" button (Deleted), anything else a green "Cleaned" one.
	/// </summary>
	[ValueConversion(typeof(CleaningResult), typeof(CleaningResult))]
	public class CleanNeededToButtonStatusConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var result = (CleaningResult)value;
			return result == CleaningResult.Warning || result == CleaningResult.NeedsTobeCleaned ? CleaningResult.Deleted : CleaningResult.Cleaned;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
