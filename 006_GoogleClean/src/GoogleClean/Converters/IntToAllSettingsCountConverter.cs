/*
 * Builds a read-only, transparent RichTextBox that shows a count followed by a localized status
 * phrase. The bound value is the count, and the converter parameter picks the group of translation
 * keys: 0 checked, 1 secured, 2 not recommended. Each call creates a new FlowDocument and
 * paragraph, so no returned control is shared between bindings.
 */
using System;
using System.Globalization;

using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;

using System.Windows.Media;
using System.Windows.Controls;

using AntiBrowserSpyLibrary.Utils;

namespace GoogleClean.Converters
{
	[ValueConversion(typeof(int), typeof(RichTextBox))]
	public class IntToAllSettingsCountConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var intValue = (int) value;
			// The parameter must be a string holding 0, 1 or 2: a number outside that range
			// reaches the default case and throws ArgumentException, and a non-numeric string
			// fails in int.Parse.
			var level = int.Parse((string) parameter);

			var document = new FlowDocument();

			var textBox = new RichTextBox { Background = Brushes.Transparent, Margin = new Thickness(10, 0, 10, 0), BorderThickness = new Thickness(0), BorderBrush = Brushes.Transparent, IsHitTestVisible = false };
			textBox.SetResourceReference(Control.ForegroundProperty, "GC_Black");

			var block = new Paragraph();

			// A zero count prints no number, so 3 with parameter 0 gives "3 " followed by the
			// SecurityStatusChecked1 phrase, while 0 gives only the SecurityStatusChecked0 phrase.
			if (intValue > 0)
				ConverterHelper.AddString(block, intValue.ToString(CultureInfo.InvariantCulture) + " ");

			string tuid;

			switch (level)
			{
				case 0:
					// In each group, keys ending in 2 are used for exactly one item and keys
					// ending in 1 for two or more.
					switch (intValue)
					{
						case 0:
							tuid = "SecurityStatusChecked0";
							break;
						case 1:
							tuid = "SecurityStatusChecked2";
							break;
						default:
							tuid = "SecurityStatusChecked1";
							break;
					}

					break;
				case 1:
					switch (intValue)
					{
						case 0:
							tuid = "";
							break;
						case 1:
							tuid = "SecurityStatusSecured2";
							break;
						default:
							tuid = "SecurityStatusSecured1";
							break;
					}

					break;
				case 2:
					switch (intValue)
					{
						case 0:
							tuid = "";
							break;
						case 1:
							tuid = "SecurityStatusNotRecommended2";
							break;
						default:
							tuid = "SecurityStatusNotRecommended1";
							break;
					}

					break;
					default:
					throw new ArgumentException("parameter");
			}

			ConverterHelper.AddTranslation(block, tuid, C.L);

			document.Blocks.Add(block);

			textBox.Document = document;

			return textBox;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
