using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using LegacySettingType = AntiBrowserSpyLibrary.Setting.SettingType;

namespace AntiBrowserSpyLibrary.Manager.Static
{
    /// <summary>
    /// The suggestions: the settings and cleanings the engine offers, each with the value the user
    /// prefers and its default.
    /// </summary>
    public static class SuggestionManager
    {
        /// <summary>
        /// The browser settings a setting of TorroVia's Chrome model backs.
        /// </summary>
        public static IEnumerable<BaseSetting> BaseSettings { get; } = new List<BaseSetting>
        {
            new BaseSetting(BrowserSettingType.SaveLogin, LegacySettingType.SavePasswords),
            new BaseSetting(BrowserSettingType.AutoFillFormsOnApps, LegacySettingType.AutoFillForm)
        };

        /// <summary>
        /// Every cleaning the engine offers for Google Chrome, and the Google and YouTube cookie
        /// cleanings, which the programs run over every browser.
        /// </summary>
        public static IEnumerable<BaseCleaning> BaseCleanings { get; } = CleaningManager.GetCleaningTypesForBrowserType(BrowserType.GoogleChrome)
            .Concat(new[] { BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers, BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers })
            .Select(t => new BaseCleaning(t)).ToList();

        internal static IEnumerable<BaseCleaning> GoogleCleanings { get; } = Enum.GetValues<GoogleCleaningType>().Select(t => new BaseCleaning(t)).ToList();

        internal static IEnumerable<BaseSetting> GoogleSettings { get; } = Enum.GetValues<GoogleSettingType>()
            .Select(t => new BaseSetting(t, Enum.Parse<LegacySettingType>(t.ToString()))).ToList();

        public static bool GetDefaultPreference(GoogleSettingType googleSettingType)
        {
            return GoogleSettings.First(s => s.GoogleSettingType == googleSettingType).GetDefaultPreferredValue();
        }

        public static CleaningResult GetPreferredCleaningState(BrowserCleaningType cleaningType)
        {
            return new BaseCleaning(cleaningType).PreferredValue;
        }

        public static CleaningResult GetPreferredCleaningState(GoogleCleaningType cleaningType)
        {
            return new BaseCleaning(cleaningType).PreferredValue;
        }
    }
}
