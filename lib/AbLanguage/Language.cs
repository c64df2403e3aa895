using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using AbLanguage.Interface;
using AbLanguage.Model;

namespace AbLanguage
{
    /// <summary>
    /// The texts of a program in English and German, read from one JSON file of the form
    /// { "en": { "key": "text", ... }, "de": { ... } }. A text missing in the chosen language is
    /// taken from English, and a key known in neither is shown as the key itself, so a gap is
    /// visible but never breaks the screen.
    /// </summary>
    public class Language : ILanguage
    {
        private const string English = "en";
        private const string German = "de";

        private readonly Dictionary<string, Dictionary<string, string>> _texts;

        /// <summary>
        /// Reads languageFile (no file means no texts) and starts in cultureName, the language
        /// the caller stored from an earlier run. Without one it starts in German when the
        /// user's Windows speaks German, else in English.
        /// </summary>
        public Language(string languageFile, string cultureName = null)
        {
            Languages = new[] { new LanguageMeta(English, "English"), new LanguageMeta(German, "Deutsch") };
            _texts = File.Exists(languageFile)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(languageFile))
                : new Dictionary<string, Dictionary<string, string>>();
            CurrentLanguage = Find(cultureName) ?? Find(CultureInfo.CurrentUICulture.Name) ?? Find(English);
        }

        public event LanguageChangedHandler LanguageChanged;

        /// <summary>
        /// The languages offered to the user: English and German.
        /// </summary>
        public IReadOnlyList<LanguageMeta> Languages { get; }

        public LanguageMeta CurrentLanguage { get; private set; }

        public bool IsGermanSelected => CurrentLanguage.CultureName == German;

        public string GetTranslation(string key)
        {
            return key != null && GetTranslations().TryGetValue(key, out var text) ? text : key;
        }

        /// <summary>
        /// Every key of the file with its text in the current language (English where that
        /// language has none), for hosts that publish all texts at once, such as WPF resources.
        /// </summary>
        public IReadOnlyDictionary<string, string> GetTranslations()
        {
            var result = new Dictionary<string, string>();
            foreach (var cultureName in new[] { English, CurrentLanguage.CultureName })
            {
                if (_texts.TryGetValue(cultureName, out var texts))
                {
                    foreach (var entry in texts)
                    {
                        result[entry.Key] = entry.Value;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Switches to the language of cultureName ("de", "de-AT", "en-US" ...); a language that
        /// is not offered switches to English. Only a real switch raises LanguageChanged.
        /// </summary>
        public void SetLanguage(string cultureName)
        {
            var language = Find(cultureName) ?? Find(English);
            if (language != CurrentLanguage)
            {
                CurrentLanguage = language;
                LanguageChanged?.Invoke(language);
            }
        }

        /// <summary>
        /// Matches the language part of the name, so "de-DE" finds "de".
        /// </summary>
        private LanguageMeta Find(string cultureName)
        {
            var languagePart = cultureName?.Split('-', '_')[0];
            return Languages.FirstOrDefault(l => string.Equals(l.CultureName, languagePart, StringComparison.OrdinalIgnoreCase));
        }
    }
}
