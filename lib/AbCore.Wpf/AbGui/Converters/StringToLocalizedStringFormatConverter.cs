using AbSettings;
using System;
using System.Globalization;
using System.Windows.Data;

namespace AbGui.Converters
{
    /// <summary>
    /// Turns a language key into its text. A converter parameter is a format for the key ("Title_{0}"
    /// with the value "CleanCache" gives the key "Title_CleanCache"). The text is the key's
    /// property on the Instance of LanguageType (or DefaultLanguageTypeToApplyToConversions), else
    /// the entry of G.Language, else the key itself.
    /// </summary>
    public class StringToLocalizedStringFormatConverter : IValueConverter
    {
        public static Type DefaultLanguageTypeToApplyToConversions { get; set; }

        /// <summary>
        /// The language class of this converter, for a program whose own texts are elsewhere.
        /// </summary>
        public Type LanguageType { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var key = parameter is string format ? string.Format(format, value) : value?.ToString();
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            var languageType = LanguageType ?? DefaultLanguageTypeToApplyToConversions;
            var instance = languageType?.GetProperty("Instance")?.GetValue(null);
            return languageType?.GetProperty(key)?.GetValue(instance) as string ?? G.Language?.GetEntry(key) ?? key;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
