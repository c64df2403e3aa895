using LegacyBrowserSetting = AntiBrowserSpyLibrary.Setting.BrowserSetting;

namespace AntiBrowserSpyLibrary.Models.Setting
{
    /// <summary>
    /// One setting in the Preferences of one browser profile, read and written through the legacy
    /// setting of that profile.
    /// </summary>
    public class BrowserSetting : SettingState
    {
        internal BrowserSetting(BaseSetting baseSetting, BrowserProfile browserProfile, LegacyBrowserSetting setting)
            : base(baseSetting, () =>
            {
                setting.Refresh();
                return setting.Value;
            }, setting.SetValue)
        {
            BrowserProfile = browserProfile;
        }

        public BrowserProfile BrowserProfile { get; }
    }
}
