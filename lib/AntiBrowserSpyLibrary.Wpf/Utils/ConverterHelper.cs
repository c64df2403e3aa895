using AbSettings;
using System.Windows.Documents;

namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// Builds the texts of the count converters run by run.
    /// </summary>
    public static class ConverterHelper
    {
        public static void AddString(Paragraph paragraph, string text)
        {
            paragraph.Inlines.Add(new Run(text));
        }

        /// <summary>
        /// Adds the text of the key: the language object's property of that name, else the entry
        /// of G.Language. An empty key adds nothing.
        /// </summary>
        public static void AddTranslation(Paragraph paragraph, string key, object language)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            var text = language?.GetType().GetProperty(key)?.GetValue(language) as string ?? G.Language?.GetEntry(key) ?? key;
            paragraph.Inlines.Add(new Run(text));
        }
    }
}
