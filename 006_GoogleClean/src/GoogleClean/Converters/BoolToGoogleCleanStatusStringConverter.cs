/*
 * Turns a bool binding value into a localized status label by looking up "ActiveString" for true
 * or "InactiveString" for false through G.Language; the raw key comes back when G.Language is
 * null, in design mode, or when the lookup returns empty.
 */
using System;
using System.Globalization;
using System.Windows.Data;


using AbSettings;

using AntiBrowserSpyLibrary.Utils;

namespace GoogleClean.Converters
{
	[ValueConversion(typeof(bool), typeof(string))]
	public class BoolToGoogleCleanStatusStringConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var key = "InactiveString";

			try
			{
				if (G.Language == null || HelpProvider.IsDesign)
				{
					return "InactiveString";
				}

				key = (bool)value ? "ActiveString" : "InactiveString";

				var ret = G.Language.GetEntry(key);

				return string.IsNullOrEmpty(ret) ? key : ret;
			}
			catch (Exception ex)
			{
				// Only an exception with exactly this message is absorbed, returning whichever key
				// had been chosen before the throw; any other exception is rethrown.
				if (ex.Message.Equals("Please set an AppName in the Properties.Settings"))
				{
					return key;
				}

				throw;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
