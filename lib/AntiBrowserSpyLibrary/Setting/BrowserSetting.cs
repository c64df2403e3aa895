using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.IO;
using System.Linq;
using TorroVia.Chromium.Models.Settings;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models;

namespace AntiBrowserSpyLibrary.Setting
{
    /// <summary>
    /// One privacy setting in the Preferences file of one browser profile, beside the value the
    /// user prefers for it. It is only changed while the browser is closed.
    /// </summary>
    public class BrowserSetting : SettingValue
    {
        private readonly IBrowser _browser;
        private readonly string _preferencesPath;
        private readonly BoolSettingBase _definition;

        internal BrowserSetting(BrowserType browserType, IBrowser browser, IProfile profile, SettingType settingType, BoolSettingBase definition)
            : base(settingType)
        {
            BrowserType = browserType;
            _browser = browser;
            _definition = definition;
            _preferencesPath = Path.Combine(profile.FullPath, "Preferences");
            Refresh();
        }

        public BrowserType BrowserType { get; }

        public override void Refresh()
        {
            Value = new ChromiumSettingFile(_preferencesPath, LibraryStorage.Log).ReadBoolSetting(_definition.Name, _definition.FallbackValue);
        }

        /// <summary>
        /// False when the browser runs or the file could not be written.
        /// </summary>
        public override bool SetValue(bool value)
        {
            if (_browser.IsActive())
            {
                return false;
            }

            var written = new ChromiumSettingFile(_preferencesPath, LibraryStorage.Log).WriteBoolSetting(_definition.Name, value);
            Refresh();
            return written;
        }

        /// <summary>
        /// Sets the opposite of this profile's value in every profile of the browser, since the
        /// legacy programs show and switch one setting over all profiles.
        /// </summary>
        protected override void Toggle()
        {
            var value = !Value;
            foreach (var setting in EntityRegistry.Instance.GetBrowserByType(BrowserType).Profiles.SelectMany(p => p.Settings).Where(s => s.SettingType == SettingType))
            {
                setting.SetValue(value);
            }
        }

        /// <summary>
        /// The TorroVia setting behind a legacy setting type; null for a type that is no browser
        /// setting.
        /// </summary>
        internal static TorroVia.Core.Enums.SettingType? ToTorroVia(SettingType settingType)
        {
            switch (settingType)
            {
                case SettingType.SavePasswords:
                    return TorroVia.Core.Enums.SettingType.SavePasswords;
                case SettingType.AutoFillForm:
                    return TorroVia.Core.Enums.SettingType.AutoFillAddresses;
                case SettingType.DoNotTrack:
                    return TorroVia.Core.Enums.SettingType.DoNotTrack;
                case SettingType.SpellingService:
                    return TorroVia.Core.Enums.SettingType.SpellingCheck;
                default:
                    return null;
            }
        }
    }
}
