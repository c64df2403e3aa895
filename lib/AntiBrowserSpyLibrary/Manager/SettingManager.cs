using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorroVia.Chromium.Models.Settings;
using TorroVia.Core.Helpers;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// Reads the settings of a browser profile and keeps the value the user prefers for each
    /// setting. Without a stored preference the default applies: the recommendation of TorroVia
    /// for a browser setting, the engine's for an option of a Google program, and no deletion for
    /// the cookie and cache choices.
    /// </summary>
    public static class SettingManager
    {
        private const string _preferencePrefix = "PreferredValue.";

        public static event Action<SettingType, bool> PreferredValueChanged;

        /// <summary>
        /// Whether the setting of the profile has the given value. ChromeSignin is on when a
        /// Google account is signed in to the profile.
        /// </summary>
        public static bool CheckBrowserSetting(BrowserProfile profile, SettingType settingType, bool value)
        {
            if (settingType == SettingType.ChromeSignin)
            {
                return IsSignedIn(GetPreferencesFile(profile.FullPath)) == value;
            }

            var setting = profile.Settings.FirstOrDefault(s => s.SettingType == settingType);
            return setting != null && setting.Value == value;
        }

        /// <summary>
        /// Puts the masking user-agent switch on the browser's launch commands and shortcuts, or
        /// takes it off. False when the browser has no model that can mask it, or a command could
        /// not be changed.
        /// </summary>
        public static bool SetUserAgentSetting(Utils.BrowserType browserType, bool anonymize)
        {
            if (!(EntityRegistry.Instance.GetBrowserByType(browserType).Browser is TorroVia.Core.Interfaces.IAnonymize browser))
            {
                LibraryStorage.Log.Info($"The user agent of {browserType} cannot be masked");
                return false;
            }

            return browser.SetUserAgentAnonymized(anonymize);
        }

        public static bool GetPreferredValue(SettingType settingType)
        {
            return LibraryStorage.Preferences.GetValue(GetPreferenceKey(settingType), GetDefaultValue(settingType));
        }

        public static void SetPreferredValue(SettingType settingType, bool value)
        {
            LibraryStorage.Preferences.SetEntry(GetPreferenceKey(settingType), value);
            PreferredValueChanged?.Invoke(settingType, value);
        }

        public static bool GetDefaultValue(SettingType settingType)
        {
            var product = GoogleProduct.GetBySetting(settingType);
            if (product != null)
            {
                return product.Settings[settingType].Recommended;
            }

            var torroViaType = BrowserSetting.ToTorroVia(settingType);
            if (torroViaType == null)
            {
                return false;
            }

            return LibraryStorage.Recommendations.GetBoolRecommendation(torroViaType.Value, false);
        }

        /// <summary>
        /// The settings the engine offers for the browser: those of Google Chrome.
        /// </summary>
        public static List<BrowserSettingType> GetSettingTypesForBrowserType(Utils.BrowserType browserType)
        {
            return LibraryStorage.Canonical(browserType) == Utils.BrowserType.GoogleChrome
                ? SuggestionManager.BaseSettings.Select(s => s.BrowserSettingType).ToList()
                : new List<BrowserSettingType>();
        }

        /// <summary>
        /// Whether the setting is an option of a Google program.
        /// </summary>
        public static bool IsGoogleSetting(SettingType settingType)
        {
            return GoogleProduct.GetBySetting(settingType) != null;
        }

        /// <summary>
        /// Where the preferred value of the setting is stored; the current programs share it.
        /// </summary>
        internal static string GetPreferenceKey(SettingType settingType)
        {
            return _preferencePrefix + settingType;
        }

        internal static ChromiumSettingFile GetPreferencesFile(string profilePath)
        {
            return new ChromiumSettingFile(Path.Combine(profilePath, "Preferences"), LibraryStorage.Log);
        }

        /// <summary>
        /// Whether a Google account is signed in to the Chromium profile.
        /// </summary>
        internal static bool IsSignedIn(ChromiumSettingFile preferences)
        {
            return preferences.ReadValuesFromArray("account_info", "email").Any()
                || !string.IsNullOrEmpty(preferences.ReadStringSetting("google.services.last_username", null));
        }
    }
}
