using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// The setting definitions of the legacy programs' choices about cleanings, of the browser
    /// settings and of the Google programs' options, whose long descriptions the settings pages
    /// show.
    /// </summary>
    public static class BrowserManager
    {
        private static readonly Dictionary<SettingType, SettingBase> _settingBases = new Dictionary<SettingType, SettingBase>
        {
            [SettingType.GENERALBROWSER_DELETE_COOKIES] = new SettingBase(SettingType.GENERALBROWSER_DELETE_COOKIES, "CleanCookies", BrowserCleaningType.COOKIES),
            [SettingType.INTERNET_FAVORITES_DELETE_CACHES] = new SettingBase(SettingType.INTERNET_FAVORITES_DELETE_CACHES, "CleanCache", BrowserCleaningType.INTERNETSITES)
        };

        /// <summary>
        /// A browser setting or an option of a Google program gets its own definition, named after
        /// it, when first asked for.
        /// </summary>
        public static SettingBase GetSettingBaseByType(SettingType settingType)
        {
            lock (_settingBases)
            {
                if (!_settingBases.TryGetValue(settingType, out var settingBase))
                {
                    settingBase = _settingBases[settingType] = new SettingBase(settingType, settingType.ToString(), default);
                }

                return settingBase;
            }
        }
    }
}
