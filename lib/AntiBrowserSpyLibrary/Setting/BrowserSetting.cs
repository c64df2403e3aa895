using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using TorroVia.Chromium.Models.Settings;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models;

namespace AntiBrowserSpyLibrary.Setting
{
    /// <summary>
    /// One privacy setting in the Preferences file of one browser profile, beside the value the
    /// user prefers for it. It is only changed while the browser is closed.
    /// </summary>
    public class BrowserSetting : INotifyPropertyChanged
    {
        private readonly IBrowser _browser;
        private readonly string _preferencesPath;
        private readonly BoolSettingBase _definition;
        private bool _value;

        internal BrowserSetting(BrowserType browserType, IBrowser browser, IProfile profile, SettingType settingType, BoolSettingBase definition)
        {
            BrowserType = browserType;
            SettingType = settingType;
            _browser = browser;
            _definition = definition;
            _preferencesPath = Path.Combine(profile.FullPath, "Preferences");
            ToggleCurrentValueCommand = new LibraryCommand(() => SetValue(!Value));
            Refresh();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public BrowserType BrowserType { get; }

        public SettingType SettingType { get; }

        /// <summary>
        /// Language keys of the setting's texts.
        /// </summary>
        public string Title => "Title_" + SettingType;

        public string Description => "Description_" + SettingType;

        public bool Value
        {
            get { return _value; }
            private set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(IsSetToPreferredValue));
            }
        }

        public bool PreferredValue => SettingManager.GetPreferredValue(SettingType);

        public bool IsSetToPreferredValue => Value == PreferredValue;

        public ICommand ToggleCurrentValueCommand { get; }

        public void Refresh()
        {
            Value = new ChromiumSettingFile(_preferencesPath, LibraryStorage.Log).ReadBoolSetting(_definition.Name, _definition.FallbackValue);
        }

        /// <summary>
        /// False when the browser runs or the file could not be written.
        /// </summary>
        public bool SetValue(bool value)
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

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
