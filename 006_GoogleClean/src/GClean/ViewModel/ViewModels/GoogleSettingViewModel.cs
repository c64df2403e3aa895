/*
 * Wraps one on/off setting of a Google product for binding: its current and preferred values,
 * language keys and a translated sort name. The constructor wires the model's value and
 * preferred-value events to property-change notifications and refreshes the preferred value once.
 * The toggle command has no CanExecute, so it stays enabled. It writes the opposite value on a
 * worker task while IsChangingSettingNow marks the run.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;

namespace GClean.ViewModel.ViewModels {
    public class GoogleSettingViewModel : BaseViewModel {
        #region PrivateVariables

        private const string LanguagePrefix = "GClean.Setting.";
        private readonly GoogleSetting _googleSetting;
        private bool _isChangingSettingNow;

        #endregion

        public bool IsChangingSettingNow
        {
            get => _isChangingSettingNow;
            set => SetProperty(ref _isChangingSettingNow, value);
        }

        #region PropertyValues

        public bool PreferredValue => _googleSetting.BaseSetting.PreferredValue;

        public bool Value => _googleSetting.Value;

        public bool IsSetToPreferredValue => _googleSetting.IsSetToPreferredValue;
        public bool IsUserPreferredValue => _googleSetting.BaseSetting.IsUserPreferredValue();

        public GoogleType GoogleType => _googleSetting.GoogleType;

        public GoogleSettingType GoogleSettingType => _googleSetting.BaseSetting.GoogleSettingType;

        /// <summary>
        /// Returns a language key, such as "GClean.Setting." followed by the base title, not
        /// translated text; SortingName is the translated form.
        /// </summary>
        public string Title => LanguagePrefix + _googleSetting.BaseSetting.Title;

        public string Description => LanguagePrefix + _googleSetting.BaseSetting.Description;

        public string LongDescription => LanguagePrefix + _googleSetting.BaseSetting.LongDescription;

        /// <summary>
        /// Translation is redone on every read, so the text follows the current language at each
        /// access.
        /// </summary>
        public string SortingName => AbstractApplication.Language.GetTranslation(Title);

        #endregion

        #region Init

        public ICommand ToggleCommand { get; set; }

        public GoogleSettingViewModel(GoogleSetting googleSetting) {
            if (HelpProvider.IsDesign)
                return;

            _googleSetting = googleSetting;
            _googleSetting.ValueChanged += OnValueChanged;
            _googleSetting.BaseSetting.PreferredValueChanged += OnPreferredValueChanged;
            // Only the preferred value is read at construction; the current value is re-read
            // through Refresh.
            RefreshSuggestion();
            InitCommands();
        }

        private void OnPreferredValueChanged(object sender, bool oldValue, bool newValue) {
            InvokePropertyChanged(nameof(PreferredValue));
            InvokePropertyChanged(nameof(IsUserPreferredValue));
            // IsSetToPreferredValue compares the two values, so both handlers raise it.
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        private void OnValueChanged(object sender, bool oldValue, bool newValue) {
            InvokePropertyChanged(nameof(Value));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        private void InitCommands() {
            ToggleCommand = new RelayCommand(Toggle);
        }

        #endregion

        #region Methods

        private bool GetDefaultValue() {
            // Reads the SuggestionManager's default for this setting type, independent of the
            // model's preferred value.
            return SuggestionManager.GetDefaultPreference(GoogleSettingType);
        }

        public void Refresh() {
            _googleSetting.Refresh();
        }

        public void RefreshSuggestion() {
            _googleSetting.BaseSetting.RefreshPreferredValue();
        }

        private void Toggle(object obj) {
            IsChangingSettingNow = true;
            // Value is read when the command fires and negated. The busy flag is cleared on the UI
            // context whether or not the toggle succeeds, and a fault is logged.
            Task.Factory.StartNew(() => _googleSetting.Toggle(!Value)).LogExceptions(AbstractApplication.Log)
                .ContinueWith(result => {
                    IsChangingSettingNow = false;
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion
    }
}
