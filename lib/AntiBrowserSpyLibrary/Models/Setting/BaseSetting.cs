using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using LegacySettingType = AntiBrowserSpyLibrary.Setting.SettingType;

namespace AntiBrowserSpyLibrary.Models.Setting
{
    /// <summary>
    /// A browser setting the engine offers. It is backed by the legacy setting of the same
    /// meaning, whose stored preference it shares; by default TorroVia's recommendation.
    /// </summary>
    public class BaseSetting : BaseSuggestion<bool>
    {
        internal BaseSetting(BrowserSettingType browserSettingType, LegacySettingType legacyType)
            : base(browserSettingType.ToString(), SettingManager.GetPreferenceKey(legacyType))
        {
            BrowserSettingType = browserSettingType;
            LegacyType = legacyType;
        }

        public BrowserSettingType BrowserSettingType { get; }

        /// <summary>
        /// No Google program setting is known, so this has no named value.
        /// </summary>
        public GoogleSettingType GoogleSettingType { get; }

        internal LegacySettingType LegacyType { get; }

        public override bool GetDefaultPreferredValue()
        {
            return SettingManager.GetDefaultValue(LegacyType);
        }
    }
}
