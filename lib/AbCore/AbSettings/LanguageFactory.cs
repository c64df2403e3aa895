using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace AbSettings
{
    /// <summary>
    /// Fills the texts of a language class: each public writable string property gets the current
    /// language's entry for prefix + name, or else the text of its attributes, German from
    /// [German] when German is the language and English from [DefaultValue] otherwise.
    /// </summary>
    public static class LanguageFactory
    {
        public static void FillInstance(Type type, object instance, string prefix = null)
        {
            var german = IsGerman();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite)
                {
                    continue;
                }

                var text = G.Language?.GetEntry(prefix + property.Name);
                if (string.IsNullOrEmpty(text))
                {
                    var germanText = german ? property.GetCustomAttribute<GermanAttribute>()?.Value : null;
                    text = germanText ?? property.GetCustomAttribute<DefaultValueAttribute>()?.Value as string;
                }

                if (text != null)
                {
                    property.SetValue(instance, text, null);
                }
            }
        }

        /// <summary>
        /// The current language, or the user's display language while none is set.
        /// </summary>
        public static bool IsGerman()
        {
            var cultureName = G.Language?.LanguageCultureName ?? CultureInfo.CurrentUICulture.Name;
            return cultureName.StartsWith("de", StringComparison.OrdinalIgnoreCase);
        }
    }
}
