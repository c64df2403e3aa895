/*
 * Wraps one on/off browser setting for binding, mirroring the model's current and preferred values
 * and offering a toggle command. The constructor subscribes to the model's value and
 * preferred-value events, raises the matching property changes from them, and refreshes the
 * preferred value once. A toggle writes the opposite of the current value on a worker task while
 * IsChangingSettingNow is set, and the flag is cleared again on the UI context.
 */
using System;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Threading.Tasks;
using AntiBrowserSpyLibrary.Manager;

namespace GClean.ViewModel.ViewModels {
    public class BrowserSettingViewModel : BaseViewModel {
        #region PrivateVariables

        private readonly BrowserSetting _browserSetting;

        /// <summary>
        /// Prepended to the model's title and descriptions, giving language keys such as
        /// "GClean.Setting." followed by the base title.
        /// </summary>
        private const string LanguagePrefix = "GClean.Setting.";

        #endregion

        #region PropertyValues

        public bool PreferredValue => _browserSetting.BaseSetting.PreferredValue;
        public bool Value => _browserSetting.Value;
        public bool IsSetToPreferredValue => _browserSetting.IsSetToPreferredValue;

        public bool IsUserPreferredValue => _browserSetting.BaseSetting.IsUserPreferredValue();
        private bool _isChangingSettingNow;

        public bool IsChangingSettingNow
        {
            get => _isChangingSettingNow;
            set => SetProperty(ref _isChangingSettingNow, value);
        }

        public BrowserSettingType SettingType => _browserSetting.BaseSetting.BrowserSettingType;

        public BrowserProfile BrowserProfile => _browserSetting.BrowserProfile;

        public string Title => LanguagePrefix + _browserSetting.BaseSetting.Title;

        public string Description => LanguagePrefix + _browserSetting.BaseSetting.Description;

        public string LongDescription => LanguagePrefix + _browserSetting.BaseSetting.LongDescription;

        public ICommand ToggleCommand { get; set; }

        #endregion

        #region Init

        public BrowserSettingViewModel(BrowserSetting browserSetting) {
            if (HelpProvider.IsDesign)
                return;

            _browserSetting = browserSetting;
            _browserSetting.ValueChanged += OnValueChanged;
            _browserSetting.BaseSetting.PreferredValueChanged += OnPreferredValueChanged;
            // Only the preferred value is refreshed at construction; the current value is re-read
            // only through Refresh.
            RefreshSuggestion();
            InitCommands();
        }

        private void OnPreferredValueChanged(object sender, bool oldValue, bool newValue) {
            InvokePropertyChanged(nameof(PreferredValue));
            InvokePropertyChanged(nameof(IsUserPreferredValue));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        private void OnValueChanged(object sender, bool oldValue, bool newValue) {
            // IsSetToPreferredValue depends on both values, so it is raised on either event.
            InvokePropertyChanged(nameof(Value));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        private void InitCommands() {
            ToggleCommand = new RelayCommand(Toggle, CanToggle);
        }

        #endregion

        #region Methods

        public void Refresh() {
            _browserSetting.Refresh();
        }

        public void RefreshSuggestion() {
            _browserSetting.BaseSetting.RefreshPreferredValue();
        }

        private bool CanToggle(object obj) {
            // Unlike the cleaning command, the Cent browser type can always be toggled; any other
            // type only while the library's entity manager reports the browser as not active.
            return _browserSetting.BrowserProfile.BrowserType == BrowserType.Cent || !LibraryManager.Instance.EntityManager.IsBrowserActive(_browserSetting.BrowserProfile.BrowserType);
        }

        private void Toggle(object obj) {
            IsChangingSettingNow = true;

            // !Value is evaluated inside the task, on the worker thread, when the task starts. The
            // continuation runs even if Toggle throws, so the flag is always cleared; exceptions
            // are not logged on this path.
            Task.Factory.StartNew(() => Toggle(!Value)).ContinueWith(result => {
                IsChangingSettingNow = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Synchronous toggle to the given state; returns the model's success flag and sets no busy
        /// flag.
        /// </summary>
        public bool Toggle(bool trigger) {
            return _browserSetting.Toggle(trigger);
        }

        public override string ToString() {
            return "Browser setting " + _browserSetting.BaseSetting.BrowserSettingType + " Type: " + _browserSetting.BrowserProfile.BrowserType;
        }

        #endregion
    }
}
