using System.Collections.Generic;

namespace AbSettings
{
    /// <summary>
    /// The texts of one language, keyed by property name (with the program's prefix where it uses
    /// one).
    /// </summary>
    public class LanguageInfo
    {
        public string LanguageCultureName { get; set; }

        public IDictionary<string, string> Entries { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Null when the language has no text for the key.
        /// </summary>
        public string GetEntry(string key)
        {
            return key != null && Entries.TryGetValue(key, out var value) ? value : null;
        }
    }
}
