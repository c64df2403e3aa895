using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// One setting type of a browser over all its profiles: it is on when it is on in every
    /// profile, and set as preferred when every profile has the preferred value.
    /// </summary>
    public class MergedBrowserSettingViewModel : ViewModelBase
    {
        private readonly List<BrowserSetting> _browserSettings = new List<BrowserSetting>();

        public MergedBrowserSettingViewModel(BrowserType browserType, SettingType settingType)
        {
            BrowserType = browserType;
            SettingType = settingType;
        }

        public BrowserType BrowserType { get; }

        public SettingType SettingType { get; }

        public string Title => _browserSettings.FirstOrDefault()?.Title;

        public string Description => _browserSettings.FirstOrDefault()?.Description;

        public bool Value => _browserSettings.All(s => s.Value);

        public bool PreferredValue => _browserSettings.FirstOrDefault()?.PreferredValue ?? false;

        public bool IsSetToPreferredValue => _browserSettings.All(s => s.IsSetToPreferredValue);

        /// <summary>
        /// The setting the toggle button hands to the browser's toggle command, which sets the
        /// opposite of its value in every profile: the first that shows Value, so one toggle
        /// switches the row.
        /// </summary>
        public BrowserSetting BrowserSetting => _browserSettings.FirstOrDefault(s => s.Value == Value);

        /// <summary>
        /// "?": shows the setting's long description on the Chrome settings page, as on the pages of
        /// the Google programs.
        /// </summary>
        public ICommand ShowLongDescriptionCommand => BrowserManager.GetSettingBaseByType(SettingType).ShowLongDescriptionCommand;

        public void AddBrowserSetting(BrowserSetting browserSetting)
        {
            _browserSettings.Add(browserSetting);
            browserSetting.PropertyChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(IsSetToPreferredValue));
                OnPropertyChanged(nameof(BrowserSetting));
            };
        }
    }
}
