/*
 * Wraps one browser cleaning model for binding: it exposes the model's result, its preferred
 * result and its language keys, and runs the cleaning through a command. The constructor
 * subscribes to the model's two change events and turns them into property-change notifications,
 * so the view follows changes made elsewhere. PerformCleaningCommand is enabled only while the
 * browser is not running. A run goes through a worker task that re-reads the profile's cookies
 * around the model's cleaning, and IsCleaningNow marks the run for the view.
 */
using System;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Utils;
using System.Threading.Tasks;
using AntiBrowserSpyLibrary.Manager;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;

namespace GClean.ViewModel.ViewModels {
    public class BrowserCleaningViewModel : BaseViewModel {
        #region PrivateVariables

        /// <summary>
        /// Every bound property reads through this model, so in design mode, where the constructor
        /// returns early, it stays unset.
        /// </summary>
        private readonly BrowserCleaning _browserCleaning;

        private const string LanguagePrefix = "GClean.Cleaning.";

        #endregion

        #region PropertyValues

        public CleaningResult PreferredValue => _browserCleaning.BaseCleaning.PreferredValue;
        public CleaningResult Value => _browserCleaning.Value;
        public bool IsSetToPreferredValue => _browserCleaning.IsSetToPreferredValue;
        public bool IsUserPreferredValue => _browserCleaning.BaseCleaning.IsUserPreferredValue();

        private bool _isCleaningNow;

        public bool IsCleaningNow
        {
            get => _isCleaningNow;
            set => SetProperty(ref _isCleaningNow, value);
        }

        public BrowserProfile BrowserProfile => _browserCleaning.BrowserProfile;

        public BrowserCleaningType CleaningType => _browserCleaning.BaseCleaning.BrowserCleaningType;

        /// <summary>
        /// The result is a language key, not display text: a base title of "History" yields
        /// "GClean.Cleaning.History".
        /// </summary>
        public string Title => LanguagePrefix + _browserCleaning.BaseCleaning.Title;

        public string Description => LanguagePrefix + _browserCleaning.BaseCleaning.Description;

        public string LongDescription => LanguagePrefix + _browserCleaning.BaseCleaning.LongDescription;

        public ICommand PerformCleaningCommand { get; private set; }

        #endregion

        #region Init

        public BrowserCleaningViewModel(BrowserCleaning browserCleaning) {
            if (HelpProvider.IsDesign)
                return;

            _browserCleaning = browserCleaning;
            _browserCleaning.CleaningResultChanged += OnCleaningResultChanged;
            _browserCleaning.BaseCleaning.PreferredValueChanged += OnPreferredValueChanged;
            InitCommands();

            // The model is read only while the browser is not running; for a running browser Value
            // keeps whatever the model held until Refresh is called.
            if (!InstallManager.IsBrowserActive(_browserCleaning.BrowserProfile.BrowserType))
                _browserCleaning.Refresh();
        }

        private void OnPreferredValueChanged(object sender, CleaningResult oldValue, CleaningResult newValue) {
            InvokePropertyChanged(nameof(PreferredValue));
            InvokePropertyChanged(nameof(IsUserPreferredValue));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        private void OnCleaningResultChanged(object sender, CleaningResult oldValue, CleaningResult newValue) {
            InvokePropertyChanged(nameof(Value));
        }

        private void InitCommands() {
            PerformCleaningCommand = new RelayCommand(PerformCleaning, CanPerformCleaning);
        }

        #endregion

        #region Methods

        public void Refresh() {
            _browserCleaning.Refresh();
        }

        bool CanPerformCleaning(object obj) {
            // Enabled only for a browser type other than Cent, and only while that browser is not
            // active.
            return BrowserProfile.BrowserType != BrowserType.Cent && !InstallManager.IsBrowserActive(BrowserProfile.BrowserType);
        }

        void PerformCleaning(object obj) {
            // Undefined means no result has been read, and a type the CleaningManager does not
            // recommend is skipped too; in both cases the command does nothing and IsCleaningNow
            // stays false.
            if (Value == CleaningResult.Undefined || !CleaningManager.IsCleaningRecommended(_browserCleaning.BaseCleaning.BrowserCleaningType))
                return;

            IsCleaningNow = true;

            // The cleaning runs on a worker thread; a fault there is logged. The continuation runs
            // on the UI context, so IsCleaningNow is set back on the thread the binding reads.
            Task.Factory.StartNew(() => {
                    // Only these four types re-read the profile's cookies before the cleaning;
                    // every other type goes straight to the model.
                    if (CleaningType == BrowserCleaningType.Cache
                        || CleaningType == BrowserCleaningType.Cookies
                        || CleaningType == BrowserCleaningType.History
                        || CleaningType == BrowserCleaningType.IndexedDB)
                        BrowserProfile.RefreshCookies();

                    // The model's bool result becomes the task result, but the continuation does
                    // not read it.
                    return PerformCleaning();
                }).LogExceptions(AbstractApplication.Log)
                .ContinueWith(result => {
                    // Runs after the task ends, faulted or not, so the cookies are re-read and
                    // IsCleaningNow is cleared even when the cleaning throws.
                    if (CleaningType == BrowserCleaningType.Cache
                        || CleaningType == BrowserCleaningType.Cookies
                        || CleaningType == BrowserCleaningType.History
                        || CleaningType == BrowserCleaningType.IndexedDB)
                        BrowserProfile.RefreshCookies();

                    IsCleaningNow = false;
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Synchronous form that calls the model directly on the caller's thread, without the busy
        /// flag or the cookie re-reads of the command path.
        /// </summary>
        public bool PerformCleaning() {
            return _browserCleaning.PerformCleaning();
        }
        
        public override string ToString() {
            return "Browser cleaning " + _browserCleaning.BaseCleaning.BrowserCleaningType + " Type: " + _browserCleaning.BrowserProfile.BrowserType;
        }

        #endregion
    }
}
