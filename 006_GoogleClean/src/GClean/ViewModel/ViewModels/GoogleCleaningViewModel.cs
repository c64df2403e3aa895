/*
 * Wraps one cleaning of a Google product for binding, exposing its result, its preferred result,
 * its language keys and a translated sort name. The constructor subscribes to the model's result
 * and preferred-value events, sets ShowWarning, and reads the model if the product is not running.
 * Cleaning is triggered by a command whose parameter is the CleaningButton that fired it. An
 * optional warning dialog can cancel the run, the button shows progress while a worker task
 * cleans, and a requery afterwards lets the button's enabled state follow the new result.
 */
using System;
using System.Windows;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Utils;
using System.Threading.Tasks;
using GClean.Commons.Controls;
using GClean.View.Dialogs;

namespace GClean.ViewModel.ViewModels {
    public class GoogleCleaningViewModel : BaseViewModel {
        #region PrivateVariables

        private readonly GoogleCleaning _googleCleaning;
        private const string LanguagePrefix = "GClean.Cleaning.";
        private bool _isCleaningNow;
        /// <summary>
        /// Mirrors IsUserPreferredValue; it is updated on each preferred-value change and checked
        /// before every cleaning.
        /// </summary>
        private bool _showWarning;

        #endregion

        #region PropertyValues

        public bool IsCleaningNow
        {
            get => _isCleaningNow;
            set => SetProperty(ref _isCleaningNow, value);
        }

        public bool ShowWarning
        {
            get => _showWarning;
            set => SetProperty(ref _showWarning, value);
        }

        public CleaningResult PreferredValue => _googleCleaning.BaseCleaning.PreferredValue;

        public GoogleType GoogleType => _googleCleaning.GoogleType;

        public GoogleCleaningType GoogleCleaningType => _googleCleaning.BaseCleaning.GoogleCleaningType;

        public CleaningResult Value => _googleCleaning.Value;
        
        public bool IsSetToPreferredValue => _googleCleaning.IsSetToPreferredValue;

        public bool IsUserPreferredValue => _googleCleaning.BaseCleaning.IsUserPreferredValue();

        public string Title => LanguagePrefix + _googleCleaning.BaseCleaning.Title;

        public string Description => LanguagePrefix + _googleCleaning.BaseCleaning.Description;

        public string LongDescription => LanguagePrefix + _googleCleaning.BaseCleaning.LongDescription;
        /// <summary>
        /// Translates the Title key through the application language, so this yields display text
        /// rather than a key.
        /// </summary>
        public string SortingName => AbstractApplication.Language.GetTranslation(Title);

        #endregion

        #region Init

        public ICommand PerformCleaningCommand { get; private set; }

        public GoogleCleaningViewModel(GoogleCleaning googleCleaning) {
            if (HelpProvider.IsDesign)
                return;

            _googleCleaning = googleCleaning;
            _googleCleaning.CleaningResultChanged += OnCleaningResultChanged;
            _googleCleaning.BaseCleaning.PreferredValueChanged += OnPreferredValueChanged;
            // Set before the command exists, so the first cleaning already knows whether to warn.
            ShowWarning = IsUserPreferredValue;
            InitCommands();

            // The model is read only while the product is not running; otherwise Value keeps
            // whatever the model held until Refresh is called.
            if (!InstallManager.IsGoogleProductActive(GoogleType))
                _googleCleaning.Refresh();
        }

        private void OnPreferredValueChanged(object sender, CleaningResult oldValue, CleaningResult newValue) {
            ShowWarning = IsUserPreferredValue;
            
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
            _googleCleaning.Refresh();
        }

        bool CanPerformCleaning(object obj) {
            // Runs only when the model reports traces (CleaningResult.Clean) and the product is not active.
            return Value == CleaningResult.Clean && !InstallManager.IsGoogleProductActive(GoogleType);
        }

        /// <summary>
        /// Done in GoogleCleaningViewModel to keep the button skin of the view.
        /// </summary>
        void PerformCleaning(object obj) {
            // The command parameter must be the CleaningButton; without it the call only logs at
            // debug level and nothing is cleaned.
            var button = obj as CleaningButton;
            if (button == null) {
                AbstractApplication.Log?.Debug("Missing CommandParameter for CleaningButton (" + GoogleType + ", " + GoogleCleaningType + ")");
                return;
            }

            if (ShowWarning) {
                var result = new NotPreferredCleaningWarningDialog { Owner = Window.GetWindow(button) }.ShowDialog();
                // ShowDialog returns bool?: closing the dialog (null) or declining (false) cancels
                // the run, and only true continues.
                if (result == null || result == false)
                    return;
            }

            // Progress is shown on the button itself rather than through a view-model flag, so
            // each button tracks its own run.
            button.Processing = true;

            Task.Factory.StartNew(() => _googleCleaning.PerformCleaning())
                .LogExceptions(AbstractApplication.Log).ContinueWith(task => {
                    button.Processing = false;
                    // CanPerformCleaning depends on Value, which the cleaning may have changed, so
                    // requerying makes the button check again whether it may run; this also
                    // happens after a fault.
                    CommandManager.InvalidateRequerySuggested();
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public override string ToString() {
            return "Google cleaning " + _googleCleaning.BaseCleaning.GoogleCleaningType + " Type: " + _googleCleaning.GoogleType;
        }

        #endregion
    }
}
