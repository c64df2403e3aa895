using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace AntiBrowserSpyLibrary.Setting
{
    /// <summary>
    /// The definition of a setting for the views of the legacy programs: its texts (language
    /// keys), its default and the value the user prefers. Changing the preference, or choosing the
    /// setting to read about it, is announced to every view through the static events.
    /// </summary>
    public class SettingBase
    {
        public delegate void ShowLongDescriptionDelegate(string title, string description, BitmapImage icon, bool defaultValue);

        public delegate void PreferredStatusChangedDelegate(SettingType settingType, BrowserCleaningType cleaningType, bool preferredValue);

        private static readonly BitmapImage _icon = new BitmapImage(new Uri("pack://application:,,,/AntiBrowserSpyLibrary.Wpf;component/Resources/SettingIcon.png"));

        internal SettingBase(SettingType settingType, string textKey, BrowserCleaningType cleaningType)
        {
            SettingType = settingType;
            TextKey = textKey;
            CleaningType = cleaningType;
            SetPreferredValueCommand = new RelayCommand(o => SetPreferredValue(!PreferredValue));
            ShowLongDescriptionCommand = new RelayCommand(o => ShowLongDescriptionEvent?.Invoke(Title, LongDescription, _icon, DefaultValue));
        }

        public static event ShowLongDescriptionDelegate ShowLongDescriptionEvent;

        public static event PreferredStatusChangedDelegate PreferredStatusChanged;

        public SettingType SettingType { get; }

        public string TextKey { get; }

        /// <summary>
        /// The cleaning that follows this setting.
        /// </summary>
        public BrowserCleaningType CleaningType { get; }

        public string Title => "Title_" + TextKey;

        public string Description => "Description_" + TextKey;

        public string LongDescription => "LongDescription_" + TextKey;

        public bool DefaultValue => SettingManager.GetDefaultValue(SettingType);

        public bool PreferredValue => SettingManager.GetPreferredValue(SettingType);

        public ICommand SetPreferredValueCommand { get; }

        /// <summary>
        /// Shows the setting's long description on the settings pages.
        /// </summary>
        public ICommand ShowLongDescriptionCommand { get; }

        public void SetPreferredValue(bool value)
        {
            SettingManager.SetPreferredValue(SettingType, value);
            PreferredStatusChanged?.Invoke(SettingType, CleaningType, value);
        }
    }
}
