using TorroVia.Core.Enums;

namespace TorroVia.Core.Helpers
{
    /// <summary>
    /// SettingType helpers that separate on/off settings from multi-valued ones.
    /// </summary>
    public static class SettingTypeExtension
    {
        /// <summary>
        /// The six listed types take enum-like values; every other setting, including ones added
        /// later, counts as boolean unless added here.
        /// </summary>
        public static bool IsBoolSetting(this SettingType settingType)
        {
            switch (settingType)
            {
                case SettingType.ReferrerHeader:
                case SettingType.TrackingProtection:
                case SettingType.Cookies:
                case SettingType.TrackingContent:
                case SettingType.TrackingPrevention:
                case SettingType.WebRtcIpHandling:
                    return false;
                default:
                    return true;
            }
        }
    }
}
