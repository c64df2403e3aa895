/*
 * Exposes one BaseCleaning to the view. The getters read straight through to the wrapped cleaning
 * and store nothing of their own. The cleaning's PreferredValueChanged event is the only trigger
 * for change notifications, and ToggleSuggestion changes the value through the cleaning so that
 * event fires.
 */
using AbCommons.Commands;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Utils;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    /// <summary>
    /// Wraps one BaseCleaning, the user's choice whether a browser cleaning runs, for binding. It
    /// forwards its PreferredValueChanged event as property-change notifications.
    /// </summary>
    public class BaseCleaningViewModel : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// Set once in the constructor; every getter reads the current value from it.
        /// </summary>
        private readonly BaseCleaning _baseCleaning;
        /// <summary>
        /// Title and descriptions are language keys under this prefix, not display text.
        /// </summary>
        private const string LanguagePrefix = "GClean.Cleaning.";

        public BrowserCleaningType BrowserCleaningType
        {
            get => _baseCleaning.BrowserCleaningType;
        }
        public CleaningResult PreferredValue
        {
            get => _baseCleaning.PreferredValue;
        }
        public bool IsCleanPreferred
        {
            // Any result other than Clean, Ignore included, counts as false here.
            get => PreferredValue == CleaningResult.Clean;
        }
        public bool IsUserPreferredValue
        {
            get => _baseCleaning.IsUserPreferredValue();
        }
        public string Title
        {
            // For example, a cleaning Title of "X" binds as "GClean.Cleaning.X".
            get => LanguagePrefix + _baseCleaning.Title;
        }
        public string Description
        {
            get => LanguagePrefix + _baseCleaning.Description;
        }
        public string LongDescription
        {
            get => LanguagePrefix + _baseCleaning.LongDescription;
        }

        public ICommand ToggleSuggestionCommand { get; set; }
        #endregion

        #region Constructor
        public BaseCleaningViewModel(BaseCleaning baseCleaning)
        {
            _baseCleaning = baseCleaning;
            // Without this handler the computed getters would never notify, and bindings would
            // keep showing stale values.
            _baseCleaning.PreferredValueChanged += OnPreferredValueChanged;
            ToggleSuggestionCommand = new RelayCommand(obj => ToggleSuggestion());
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the properties that depend on PreferredValue are raised; Title and the descriptions
        /// do not change with it.
        /// </summary>
        private void OnPreferredValueChanged(object sender, CleaningResult oldValue, CleaningResult newValue)
        {
            InvokePropertyChanged(nameof(PreferredValue));
            InvokePropertyChanged(nameof(IsCleanPreferred));
            InvokePropertyChanged(nameof(IsUserPreferredValue));
        }
        /// <summary>
        /// Switches between cleaning and leaving the data alone.
        /// </summary>
        public void ToggleSuggestion()
        {
            // Passes the new value: Clean becomes Ignore, and anything else becomes Clean.
            _baseCleaning.TogglePreferredValue(IsCleanPreferred ? CleaningResult.Ignore : CleaningResult.Clean);
        }
        #endregion
    }
}
