using AbSettings;
using AbSettingsKeeper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace AbFlexTrans
{
    /// <summary>
    /// Chooses the program's language and makes it G.Language: the one the user chose last
    /// (kept in the settings keeper), else the user's display language. Its texts come from
    /// lang\&lt;culture&gt;.lang beside the program where that file exists; English and German
    /// are always offered, since every text carries them.
    /// </summary>
    public class LanguageManager
    {
        private const string _languageKey = "Language";

        private readonly SettingsKeeper _settingsKeeper;

        private LanguageManager(SettingsKeeper settingsKeeper)
        {
            _settingsKeeper = settingsKeeper;
        }

        public static LanguageManager Instance { get; private set; }

        public static void InitializeLanguageManager(SettingsKeeper settingsKeeper)
        {
            Instance = new LanguageManager(settingsKeeper);
            Instance.SetLanguage(settingsKeeper.GetValue(_languageKey, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
        }

        /// <summary>
        /// The culture names of the offered languages.
        /// </summary>
        public List<string> GetSupportedLanguages()
        {
            var files = Directory.Exists(LanguageFolder)
                ? Directory.GetFiles(LanguageFolder, "*.lang").Select(f => Path.GetFileNameWithoutExtension(f)).Where(n => n != "default")
                : Enumerable.Empty<string>();
            return new[] { "en", "de" }.Concat(files).Distinct().ToList();
        }

        /// <summary>
        /// Makes the culture the current language and keeps the choice.
        /// </summary>
        public void SetLanguage(string cultureName)
        {
            var path = Path.Combine(LanguageFolder, (cultureName == "en" ? "default" : cultureName) + ".lang");
            var language = File.Exists(path) ? AbFlexTrans.LoadFromFile(path) : new LanguageInfo();
            language.LanguageCultureName = cultureName;
            _settingsKeeper.SetEntry(_languageKey, cultureName);
            G.Language = language;
        }

        private static string LanguageFolder => Path.Combine(AppContext.BaseDirectory, "lang");
    }
}
