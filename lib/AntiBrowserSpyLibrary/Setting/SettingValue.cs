using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.ComponentModel;
using System.Windows.Input;

namespace AntiBrowserSpyLibrary.Setting
{
    /// <summary>
    /// The current value of one setting of the legacy programs beside the value the user prefers
    /// for it; where the value is kept is up to the setting.
    /// </summary>
    public abstract class SettingValue : INotifyPropertyChanged
    {
        private bool _value;

        protected SettingValue(SettingType settingType)
        {
            SettingType = settingType;
            ToggleCurrentValueCommand = new LibraryCommand(Toggle);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public SettingType SettingType { get; }

        /// <summary>
        /// Language keys of the setting's texts.
        /// </summary>
        public string Title => "Title_" + SettingType;

        public string Description => "Description_" + SettingType;

        public bool Value
        {
            get { return _value; }
            protected set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(IsSetToPreferredValue));
            }
        }

        public bool PreferredValue => SettingManager.GetPreferredValue(SettingType);

        public bool IsSetToPreferredValue => Value == PreferredValue;

        public ICommand ToggleCurrentValueCommand { get; }

        public abstract void Refresh();

        /// <summary>
        /// What ToggleCurrentValueCommand does: sets the opposite of the current value.
        /// </summary>
        protected virtual void Toggle()
        {
            SetValue(!Value);
        }

        /// <summary>
        /// False when the value could not be written.
        /// </summary>
        public abstract bool SetValue(bool value);

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
