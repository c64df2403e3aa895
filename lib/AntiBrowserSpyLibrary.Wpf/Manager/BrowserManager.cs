using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// The setting definitions of the legacy programs' choices about cleanings.
    /// </summary>
    public static class BrowserManager
    {
        private static readonly Dictionary<SettingType, SettingBase> _settingBases = new Dictionary<SettingType, SettingBase>
        {
            [SettingType.GENERALBROWSER_DELETE_COOKIES] = new SettingBase(SettingType.GENERALBROWSER_DELETE_COOKIES, "CleanCookies", BrowserCleaningType.COOKIES),
            [SettingType.INTERNET_FAVORITES_DELETE_CACHES] = new SettingBase(SettingType.INTERNET_FAVORITES_DELETE_CACHES, "CleanCache", BrowserCleaningType.INTERNETSITES)
        };

        /// <summary>
        /// Null for a type without a definition.
        /// </summary>
        public static SettingBase GetSettingBaseByType(SettingType settingType)
        {
            return _settingBases.TryGetValue(settingType, out var settingBase) ? settingBase : null;
        }
    }
}
