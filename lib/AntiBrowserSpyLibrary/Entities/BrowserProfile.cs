/*
 * Wraps one browser profile for the older setting API. It reads every boolean setting the browser
 * reports and keeps only those whose type maps back to one of four legacy setting types. For each
 * of those it builds a BrowserSetting bound to the browser and this profile.
 */
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;
using System.Linq;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models;

namespace AntiBrowserSpyLibrary.Entities
{
    /// <summary>
    /// One profile of a browser with its privacy settings.
    /// </summary>
    public class BrowserProfile
    {
        internal BrowserProfile(BrowserType browserType, IBrowser browser, IProfile profile)
        {
            BrowserType = browserType;
            Profile = profile;
            // Non-boolean settings and those whose type maps to None are dropped. The list is
            // built once here and never rebuilt.
            Settings = browser.GetAllSettings().OfType<BoolSettingBase>()
                .Select(s => (Definition: s, Type: ToLegacy(s.SettingType)))
                .Where(s => s.Type != SettingType.None)
                .Select(s => new BrowserSetting(browserType, browser, profile, s.Type, s.Definition))
                .ToList();
        }

        public BrowserType BrowserType { get; }

        public string Name => Profile.Name;

        public string FullPath => Profile.FullPath;

        public IEnumerable<BrowserSetting> Settings { get; }

        internal IProfile Profile { get; }

        private static SettingType ToLegacy(TorroVia.Core.Enums.SettingType settingType)
        {
            // This is a reverse lookup: only these four legacy types are tried, each is mapped
            // forward with BrowserSetting.ToTorroVia, and the first whose forward mapping equals
            // the given type is returned.
            foreach (var legacyType in new[] { SettingType.SavePasswords, SettingType.AutoFillForm, SettingType.DoNotTrack, SettingType.SpellingService })
            {
                if (BrowserSetting.ToTorroVia(legacyType) == settingType)
                {
                    return legacyType;
                }
            }

            // None marks a type with no legacy counterpart, and the constructor filters such types
            // out.
            return SettingType.None;
        }
    }
}
