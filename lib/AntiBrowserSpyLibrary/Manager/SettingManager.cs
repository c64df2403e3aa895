using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Setting;
using System;
using System.IO;
using System.Linq;
using TorroVia.Chromium.Models.Settings;
using TorroVia.Core.Helpers;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// Reads the settings of a browser profile and keeps the value the user prefers for each
    /// setting. Without a stored preference the default applies: the recommendation of TorroVia
    /// for a browser setting, and no deletion for the cookie and cache choices.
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
                var preferences = new ChromiumSettingFile(Path.Combine(profile.FullPath, "Preferences"), LibraryStorage.Log);
                var signedIn = preferences.ReadValuesFromArray("account_info", "email").Any()
                    || !string.IsNullOrEmpty(preferences.ReadStringSetting("google.services.last_username", null));
                return signedIn == value;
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
            return LibraryStorage.Preferences.GetValue(_preferencePrefix + settingType, GetDefaultValue(settingType));
        }

        public static void SetPreferredValue(SettingType settingType, bool value)
        {
            LibraryStorage.Preferences.SetEntry(_preferencePrefix + settingType, value);
            PreferredValueChanged?.Invoke(settingType, value);
        }

        public static bool GetDefaultValue(SettingType settingType)
        {
            var torroViaType = BrowserSetting.ToTorroVia(settingType);
            if (torroViaType == null)
            {
                return false;
            }

            return LibraryStorage.Recommendations.GetBoolRecommendation(torroViaType.Value, false);
        }
    }
}
