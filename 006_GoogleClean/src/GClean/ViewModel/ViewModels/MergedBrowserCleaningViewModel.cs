/*
 * Wraps one merged browser cleaning model for the cleaning list and passes its type, result and
 * preference values through. It also turns its text fields into translation keys. The model's
 * PreferredValueChanged and CleaningResultChanged events are raised again as property change
 * notifications, and ShowWarning stays on while the preference is not Clean.
 * PerformCleaningCommand is enabled while the model reports that a clean is needed. Running it may
 * first ask through a warning dialog, then cleans on a background task while the passed button
 * shows its processing state.
 */
using AbCommons.Commands;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Controls;
using GClean.View.Dialogs;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using AntiBrowserSpyLibrary.Models.Cleaning;

namespace GClean.ViewModel.ViewModels
{
    public class MergedBrowserCleaningViewModel : BaseViewModel
    {
        #region Private fields

        /// <summary>
        /// Every forwarded property reads this model on each get. Nothing is cached here, so the UI
        /// only updates when a change handler raises the matching property.
        /// </summary>
        private readonly MergedBrowserCleaning _mergedBrowserCleaning;
        private const string _languagePrefix = "GClean.Cleaning.";
        /// <summary>
        /// Backing field for ShowWarning. The constructor and OnPreferredValueChanged keep it equal
        /// to whether PreferredValue differs from Clean.
        /// </summary>
        private bool _showWarning;

        #endregion Private fields

        #region Public properties

        public bool ShowWarning
        {
            get => _showWarning;
            set => SetProperty(ref _showWarning, value);
        }

        public BrowserType BrowserType => _mergedBrowserCleaning.BrowserType;

        public BrowserCleaningType CleaningType => _mergedBrowserCleaning.CleaningType;

        public CleaningResult Value => _mergedBrowserCleaning.Value;

        public CleaningResult PreferredValue => _mergedBrowserCleaning.PreferredValue;

        public bool IsUserPreferredValue => _mergedBrowserCleaning.IsUserPreferredValue;

        public bool IsSetToPreferredValue => _mergedBrowserCleaning.IsSetToPreferredValue;

        /// <summary>
        /// The prefix turns the model's text into a translation key. For example, a model Title of
        /// Cookies becomes GClean.Cleaning.Cookies, which SortingName then translates.
        /// </summary>
        public string Title => _languagePrefix + _mergedBrowserCleaning.Title;

        public string Description => _languagePrefix + _mergedBrowserCleaning.Description;

        public string LongDescription => _languagePrefix + _mergedBrowserCleaning.LongDescription;

        /// <summary>
        /// This is computed again on every read, so bindings only see a new tag when a change
        /// handler raises it.
        /// </summary>
        public string RecommendationTag => GetRecommendationTag();

        /// <summary>
        /// Offered while traces are found; where the preferred value is not Clean, the warning asks
        /// first.
        /// </summary>
        public bool CanBeCleaned => Value == CleaningResult.Clean;

        private string GetRecommendationTag()
        {
            // Only the items whose preferred value is Clean are tagged.
            if (PreferredValue != CleaningResult.Clean)
            {
                return string.Empty;
            }

            // A Clean preference set by the user gets its own tag, so the user can tell their own
            // choice from the built-in one.
            if (IsUserPreferredValue)
            {
                return AbstractApplication.Language.GetTranslation("GClean.Cleaning.Tag.RecommendedByUser");
            }

            return AbstractApplication.Language.GetTranslation("GClean.Cleaning.Tag.Recommended");
        }

        public string SortingName => AbstractApplication.Language.GetTranslation(Title);

        public ICommand PerformCleaningCommand { get; set; }

        #endregion Public properties

        #region Constructors

        public MergedBrowserCleaningViewModel(MergedBrowserCleaning mergedBrowserCleaning)
        {
            _mergedBrowserCleaning = mergedBrowserCleaning;
            InitListener();
            // Sets the starting value; later changes arrive through OnPreferredValueChanged.
            ShowWarning = PreferredValue != CleaningResult.Clean;
            PerformCleaningCommand = new RelayCommand(PerformCleaning, CanPerformCleaning);
        }

        #endregion Constructors

        #region Private methods

        private void InitListener()
        {
            _mergedBrowserCleaning.PreferredValueChanged += OnPreferredValueChanged;
            _mergedBrowserCleaning.CleaningResultChanged += OnCleaningResultChanged;
        }

        /// <summary>
        /// A new preference can change the warning, the tag, CanBeCleaned and whether the value
        /// matches the preference, so each of these is raised again.
        /// </summary>
        private void OnPreferredValueChanged(object sender, CleaningResult oldValue, CleaningResult newValue)
        {
            ShowWarning = PreferredValue != CleaningResult.Clean;
            InvokePropertyChanged(nameof(Value));
            InvokePropertyChanged(nameof(PreferredValue));
            InvokePropertyChanged(nameof(IsUserPreferredValue));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
            InvokePropertyChanged(nameof(RecommendationTag));
            InvokePropertyChanged(nameof(CanBeCleaned));
        }

        /// <summary>
        /// A new cleaning result only affects the properties built from Value; the properties based
        /// on the preference are left as they are.
        /// </summary>
        private void OnCleaningResultChanged(object sender, CleaningResult oldValue, CleaningResult newValue)
        {
            InvokePropertyChanged(nameof(Value));
            InvokePropertyChanged(nameof(RecommendationTag));
            InvokePropertyChanged(nameof(CanBeCleaned));
        }

        public void RefreshCleaning()
        {
            _mergedBrowserCleaning.Refresh();
        }

        /// <summary>
        /// WPF calls this again on command requery, and PerformCleaning forces a requery when its
        /// background work ends.
        /// </summary>
        private bool CanPerformCleaning(object obj)
        {
            return _mergedBrowserCleaning.IsCleanNeeded();
        }

        private void PerformCleaning(object obj)
        {
            AbstractApplication.Log?.Info($"[CMD] Start cleaning {BrowserType} - {CleaningType}");

            // The parameter must be the CleaningButton, which supplies the owner window and the
            // Processing flag. Any other parameter stops here after a debug log.
            if (!(obj is CleaningButton button))
            {
                AbstractApplication.Log?.Debug("Missing CommandParameter for CleaningButton (" + BrowserType + ", " + CleaningType + ")");
                return;
            }

            if (ShowWarning)
            {
                var dialogResult = new NotPreferredCleaningWarningDialog
                {
                    Owner = Window.GetWindow(button)
                }.ShowDialog();
                // Only an explicit true from ShowDialog goes on; a closed dialog (null) or a
                // refusal (false) cancels the cleaning.
                if (dialogResult == null || !dialogResult.Value)
                {
                    return;
                }
            }

            button.Processing = true;
            // The cleaning runs off the calling thread. The continuation uses the context captured
            // here, so the button is reset on that thread whether the cleaning succeeded or threw.
            Task.Factory.StartNew(() =>
            {
                _mergedBrowserCleaning.PerformCleaning();
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                button.Processing = false;
                CommandManager.InvalidateRequerySuggested();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public override string ToString()
        {
            return "Merged Browser Cleaning " + _mergedBrowserCleaning.CleaningType + " Type: " + _mergedBrowserCleaning.BrowserType;
        }

        #endregion Private methods
    }
}
