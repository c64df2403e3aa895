using System;
using System.Globalization;
using System.Windows.Data;
using AbDefault;

namespace GClean.View.Converters
{
    /// <summary>
    /// Turns a language key into its text in the current language. The view models hand out keys
    /// (e.g. "GClean.Setting.SaveLogin"), not texts; an optional parameter is put in front of the
    /// key as a prefix. The text is looked up when the binding reads the key.
    /// </summary>
    public class TranslationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The designer has no application language, so it shows the key.
            if (value == null || AbstractApplication.Language == null) return value;
            return AbstractApplication.Language.GetTranslation(parameter + value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
