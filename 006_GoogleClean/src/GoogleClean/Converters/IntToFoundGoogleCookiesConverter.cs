/*
 * Renders the number of Google cookies found as a read-only RichTextBox. A negative count and a
 * zero count each show a single message. A positive count is placed between two translated phrases
 * and shown underlined in the GC_Red resource color. Exactly one and more than one use separate
 * key pairs, so each phrase can agree with its number. Colors are set through resource references
 * rather than fixed brushes, so they follow the current resource dictionaries.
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
	public class IntToFoundGoogleCookiesConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var intValue = (int)value;

			var document = new FlowDocument();

			var textBox = new RichTextBox { Background = Brushes.Transparent, Margin = new Thickness(10, 0, 10, 0), BorderThickness = new Thickness(0), BorderBrush = Brushes.Transparent, IsHitTestVisible = false };
			textBox.SetResourceReference(Control.ForegroundProperty, "GC_Black");

			var block = new Paragraph();

			// The negative case uses a key without a Google prefix, which the YouTube converter
			// uses too.
			if (intValue < 0)
				ConverterHelper.AddTranslation(block, "CookiesFoundMinus1", C.L);
			else if(intValue == 0)
				ConverterHelper.AddTranslation(block, "GoogleCookiesFound0", C.L);
			else if (intValue == 1)
			{
				// For a count of one, the keys ending in 21 and 22 frame the number, and the
				// spaces between the pieces are added as separate strings.
				ConverterHelper.AddTranslation(block, "GoogleCookiesFound21", C.L);
				ConverterHelper.AddString(block, " ");
				var run = new Run(intValue.ToString(CultureInfo.InvariantCulture));
				run.SetResourceReference(TextElement.ForegroundProperty, "GC_Red");
				run.TextDecorations.Add(TextDecorations.Underline);
				block.Inlines.Add(run);
				ConverterHelper.AddString(block, " ");
				ConverterHelper.AddTranslation(block, "GoogleCookiesFound22", C.L);
			}
			else
			{
				ConverterHelper.AddTranslation(block, "GoogleCookiesFound11", C.L);
				ConverterHelper.AddString(block, " ");
				var run = new Run(intValue.ToString(CultureInfo.InvariantCulture));
				run.SetResourceReference(TextElement.ForegroundProperty, "GC_Red");
				run.TextDecorations.Add(TextDecorations.Underline);
				block.Inlines.Add(run);
				ConverterHelper.AddString(block, " ");
				ConverterHelper.AddTranslation(block, "GoogleCookiesFound12", C.L);
			}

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
