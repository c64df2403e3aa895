/*
 * Wraps one BaseSetting model for binding. Its read-only properties forward to the model, its text
 * properties return language keys, and its three commands toggle the value or publish the long
 * description. The constructor subscribes to the model's PreferredValueChanged, so any change to
 * the value, whoever makes it, raises PropertyChanged for PreferredValue and IsUserPreferredValue.
 * The toggle command flips the value. For the auto-fill and saved-login settings it then looks up
 * the matching cleaning in the application's cleaning suggestions and may open a dialog to align
 * the two. Long-description requests go out through one static event shared by every instance.
 */
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using GClean.View.Dialogs;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    public class BaseSettingViewModel : BaseViewModel
    {
        #region Properties
        private readonly BaseSetting _baseSetting;
        /// <summary>
        /// Prepended to the model's text values to form translation keys; a model Title of "X"
        /// becomes "GClean.Setting.X".
        /// </summary>
        private const string LanguagePrefix = "GClean.Setting.";

        public bool PreferredValue
        {
            get => _baseSetting.PreferredValue;
        }
        public bool IsUserPreferredValue
        {
            get => _baseSetting.IsUserPreferredValue();
        }
        public GoogleSettingType GoogleSettingType
        {
            get => _baseSetting.GoogleSettingType;
        }
        public BrowserSettingType BrowserSettingType
        {
            get => _baseSetting.BrowserSettingType;
        }
        public string Title
        {
            get => LanguagePrefix + _baseSetting.Title;
        }
        public string Description
        {
            get => LanguagePrefix + _baseSetting.Description;
        }
        public string LongDescription
        {
            get => LanguagePrefix + _baseSetting.LongDescription;
        }
        public string SortingName
        {
            // Resolves the Title key through the application language, so sorting follows the
            // translated text and not the key.
            get => AbstractApplication.Language.GetTranslation(Title);
        }

        public ICommand ToggleSuggestionCommand { get; set; }
        public ICommand ShowLongDescriptionCommand { get; set; }
        public ICommand HideLongDescriptionCommand { get; set; }

        /// <summary>
        /// Static, so one subscriber list serves every setting; handlers get the sender, the title
        /// key, the long-description key and the model's default preferred value.
        /// </summary>
        public static event DescriptionDelegate ShowLongDescriptionEvent;
        #endregion

        #region Constructor
        public BaseSettingViewModel(BaseSetting baseSetting)
        {
            // At design time nothing is stored or subscribed, and the three commands stay unset.
            if (HelpProvider.IsDesign)
                return;

            _baseSetting = baseSetting;
            // Keeps both forwarded properties current when the model is changed from outside this
            // instance, for example by the wizard or the bulk reset.
            _baseSetting.PreferredValueChanged += this.OnPreferredValueChanged;

            InitCommands();
        }
        #endregion
        #region Event handler
        /// <summary>
        /// Both properties read from the model, so both are announced; the old and new values
        /// passed in are not used.
        /// </summary>
        private void OnPreferredValueChanged(object sender, bool oldValue, bool newValue)
        {
            InvokePropertyChanged(nameof(BaseSettingViewModel.PreferredValue));
            InvokePropertyChanged(nameof(BaseSettingViewModel.IsUserPreferredValue));
        }
        #endregion

        #region Methods
        private void InitCommands()
        {
            ToggleSuggestionCommand = new RelayCommand(ToggleSuggestion);
            ShowLongDescriptionCommand = new RelayCommand(ShowLongDescription);
            HideLongDescriptionCommand = new RelayCommand(HideLongDescription);
        }
        private void ToggleSuggestion(object obj)
        {
            // Flips first, so the PreferredValue read below is the value after the toggle.
            ToggleSuggestion();

            // Only the auto-fill and saved-login settings have a related cleaning; for any other
            // type this stays null and no dialog opens.
            BaseCleaningViewModel relatedCleaning = null;
            if (BrowserSettingType == BrowserSettingType.AutoFillFormsOnApps)
            {
                relatedCleaning = App.GCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings
                    .FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.ClearAutoFillHistory);
            }
            else if (BrowserSettingType == BrowserSettingType.SaveLogin)
            {
                relatedCleaning = App.GCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings
                    .FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.ClearSavedForParticularDomains);
            }
            if (relatedCleaning != null)
            {
                if (BrowserSettingType == BrowserSettingType.AutoFillFormsOnApps || BrowserSettingType == BrowserSettingType.SaveLogin)
                {
                    // Example: after the toggle PreferredValue is true and the cleaning is Clean,
                    // so true == true and the dialog opens. If the cleaning were not Clean, the
                    // test is true == false and nothing opens.
                    if (PreferredValue == (relatedCleaning.PreferredValue == CleaningResult.Clean))
                    {
                        // Modal and owned by the main window; it gets the application view model
                        // as DataContext, plus this setting and the related cleaning.
                        var dialog = new AlignCleaningSuggestionDialog() {
                            DataContext = App.GCleanBaseViewModel,
                            Owner = Application.Current.MainWindow,
                            BaseCleaning = relatedCleaning,
                            BaseSetting = this,
                        };
                        dialog.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Public flip without the dialog check; the security reset and the wizard call this one.
        /// </summary>
        public void ToggleSuggestion()
        {
            _baseSetting.TogglePreferredValue(!PreferredValue);
        }
        /// <summary>
        /// Sets an explicit target value instead of flipping the current one.
        /// </summary>
        public void ToggleSuggestion(bool value)
        {
            _baseSetting.TogglePreferredValue(value);
        }
        public void RefreshSuggestion()
        {
            _baseSetting.RefreshPreferredValue();
        }
        private void ShowLongDescription(object obj)
        {
            ShowLongDescriptionEvent?.Invoke(this, Title, LongDescription, _baseSetting.GetDefaultPreferredValue());
        }
        private void HideLongDescription(object obj)
        {
            // Raises the same event with empty keys and false, which is how hiding is signalled to
            // subscribers.
            ShowLongDescriptionEvent?.Invoke(this, "", "", false);
        }
        public override string ToString()
        {
            return _baseSetting.ToString();
        }
        #endregion
    }
}
