using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using LegacySettingType = AntiBrowserSpyLibrary.Setting.SettingType;

namespace AntiBrowserSpyLibrary.Models.Setting
{
    /// <summary>
    /// A browser setting or an option of a Google program the engine offers. It is backed by the
    /// legacy setting of the same meaning, whose stored preference it shares; by default the
    /// recommendation of TorroVia or of the engine.
    /// </summary>
    public class BaseSetting : BaseSuggestion<bool>
    {
        internal BaseSetting(BrowserSettingType browserSettingType, LegacySettingType legacyType)
            : base(browserSettingType.ToString(), SettingManager.GetPreferenceKey(legacyType))
        {
            BrowserSettingType = browserSettingType;
            LegacyType = legacyType;
        }

        internal BaseSetting(GoogleSettingType googleSettingType, LegacySettingType legacyType)
            : base(googleSettingType.ToString(), SettingManager.GetPreferenceKey(legacyType))
        {
            GoogleSettingType = googleSettingType;
            LegacyType = legacyType;
        }

        public BrowserSettingType BrowserSettingType { get; }

        public GoogleSettingType GoogleSettingType { get; }

        internal LegacySettingType LegacyType { get; }

        public override bool GetDefaultPreferredValue()
        {
            return SettingManager.GetDefaultValue(LegacyType);
        }
    }
}
