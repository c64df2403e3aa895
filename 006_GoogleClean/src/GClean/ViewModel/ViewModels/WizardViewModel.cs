/*
 * Runs the first-use wizard. On construction it reads the current saved-login and auto-fill
 * settings, their matching cleanings, the two cookie cleanings and, if present, the radar state,
 * and turns them into simple bool choices. Radio and toggle commands then change only those bools.
 * Nothing touches the models until SaveAndCloseWizardCommand, which compares each choice with the
 * model, toggles only where they differ, does this on a worker task under a progress overlay, and
 * closes the window passed as parameter. The application view model's security and cleaning
 * suggestion lists have to be built before this wizard.
 */
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Controls;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    public class WizardViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Public and static so it can be read without an instance; it is also the wizard's default
        /// view.
        /// </summary>
        public static readonly string IntroductionView = "Introduction";
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;
        private BaseSettingViewModel _passwordSetting;
        private BaseCleaningViewModel _passwordCleaning;
        private BaseSettingViewModel _autoCompleteSetting;
        private BaseCleaningViewModel _autoCompleteCleaning;
        private BaseCleaningViewModel _trackingCookies;
        private BaseCleaningViewModel _youTubeCookies;
        private string _selectedView;
        private bool _cleanPasswords;
        private bool _cleanAutoComplete;
        private bool _cleanTrackingCookies;
        private bool _cleanYouTubeCookies;
        private bool _activateGRadar;
        private bool _gRadarAutostart;
        private bool _showProgressOverlay;
        #endregion

        #region Properties

        public string DefaultMainView { get; } = IntroductionView;
        public string SelectedView
        {
            get => _selectedView;
            set {
                // Logs only when SetProperty reports a change, so re-selecting the current view
                // writes nothing.
                if (SetProperty(ref _selectedView, value))
                {
                    AbstractApplication.Log?.Info($"SelectedView = '{value}'");
                }
            }
        }
        public bool CleanPasswords
        {
            get => _cleanPasswords;
            set => SetProperty(ref _cleanPasswords, value);
        }
        public bool CleanAutoComplete
        {
            get => _cleanAutoComplete;
            set => SetProperty(ref _cleanAutoComplete, value);
        }
        public bool CleanTrackingCookies
        {
            get => _cleanTrackingCookies;
            set => SetProperty(ref _cleanTrackingCookies, value);
        }
        public bool CleanYouTubeCookies
        {
            get => _cleanYouTubeCookies;
            set => SetProperty(ref _cleanYouTubeCookies, value);
        }
        public bool ActivateGRadar
        {
            get => _activateGRadar;
            set => SetProperty(ref _activateGRadar, value);
        }
        public bool GRadarAutostart
        {
            get => _gRadarAutostart;
            set => SetProperty(ref _gRadarAutostart, value);
        }
        public bool ShowProgressOverlay
        {
            get => _showProgressOverlay;
            set => SetProperty(ref _showProgressOverlay, value);
        }

        public ICommand ShowViewCommand { get; set; }
        public ICommand ToggleCleanPasswordsCommand { get; set; }
        public ICommand ToggleCleanAutoCompleteCommand { get; set; }
        public ICommand ToggleCleanTrackingCookiesCommand { get; set; }
        public ICommand ToggleCleanYouTubeCookiesCommand { get; set; }
        public ICommand ToggleGRadarCommand { get; set; }
        public ICommand ToggleGRadarAutostartCommand { get; set; }
        public ICommand SaveAndCloseWizardCommand { get; set; }
        /// <summary>
        /// Initialized before the constructor body runs, so InitRadioButtons reads the radar state.
        /// If it is false at save time, the radar is left unchanged.
        /// </summary>
        public bool ShowGRadar { get; set; } = true;
        #endregion

        #region Constructor
        public WizardViewModel(GCleanBaseViewModel gCleanBaseViewModel)
        {
            // At design time no commands are created and no state is read.
            if (AntiBrowserSpyLibrary.Utils.HelpProvider.IsDesign)
                return;

            _gCleanBaseViewModel = gCleanBaseViewModel;

            InitCommands();
            // Needs the application view model's settings and cleanings to contain the
            // saved-login, auto-fill and both cookie entries, because the found items are
            // dereferenced right away.
            InitRadioButtons();
            // Changes SelectedView from null, so this first assignment is logged.
            SelectedView = DefaultMainView;
        }
        #endregion

        #region Commands
        private void InitCommands()
        {
            ShowViewCommand = new RelayCommand(ShowView);
            ToggleCleanPasswordsCommand = new RelayCommand(ToggleCleanPasswords);
            ToggleCleanAutoCompleteCommand = new RelayCommand(ToggleCleanAutoComplete);
            ToggleCleanTrackingCookiesCommand = new RelayCommand(ToggleCleanTrackingCookies);
            ToggleCleanYouTubeCookiesCommand = new RelayCommand(ToggleCleanYouTubeCookies);
            ToggleGRadarCommand = new RelayCommand(ToggleGRadar);
            ToggleGRadarAutostartCommand = new RelayCommand(ToggleGRadarAutostart);
            SaveAndCloseWizardCommand = new RelayCommand(SaveAndCloseWizard);
        }
        private void SaveAndCloseWizard(object obj)
        {
            // Set on the calling thread; the continuation clears it after the work.
            ShowProgressOverlay = true;
            Task.Factory.StartNew(() =>
            {
                // Cleaning passwords means the setting's value must end up false. Example:
                // CleanPasswords true and PreferredValue true, so they are equal and the setting
                // is flipped to false. With PreferredValue already false, nothing happens.
                if (_passwordSetting.PreferredValue == CleanPasswords)
                    _passwordSetting.ToggleSuggestion();
                // The target is Clean when the user chose cleaning and Ignore otherwise;
                // ToggleSuggestion is called only when the current value differs from that target.
                if (_passwordCleaning.PreferredValue != (CleanPasswords ? CleaningResult.Clean : CleaningResult.Ignore))
                    _passwordCleaning.ToggleSuggestion();

                // Same rule as for passwords: the auto-fill setting must end up as the opposite of
                // CleanAutoComplete.
                if (_autoCompleteSetting.PreferredValue == CleanAutoComplete)
                    _autoCompleteSetting.ToggleSuggestion();
                if (_autoCompleteCleaning.PreferredValue != (CleanAutoComplete ? CleaningResult.Clean : CleaningResult.Ignore))
                    _autoCompleteCleaning.ToggleSuggestion();

                // The cookie choices only have a cleaning, no setting, so only this target
                // comparison applies.
                if (_trackingCookies.PreferredValue != (CleanTrackingCookies ? CleaningResult.Clean : CleaningResult.Ignore))
                    _trackingCookies.ToggleSuggestion();
                if (_youTubeCookies.PreferredValue != (CleanYouTubeCookies ? CleaningResult.Clean : CleaningResult.Ignore))
                    _youTubeCookies.ToggleSuggestion();

                if (ShowGRadar)
                {
                    // If GRadarViewModel is null, null != ActivateGRadar is true, but the ?. on
                    // the next line then skips the Toggle, so a missing radar model is a no-op.
                    if (_gCleanBaseViewModel.GRadarViewModel?.GRadar.Value != ActivateGRadar)
                        _gCleanBaseViewModel.GRadarViewModel?.GRadar.Toggle(ActivateGRadar);
                    if (_gCleanBaseViewModel.GRadarViewModel?.GRadarAutoStart.Value != GRadarAutostart)
                        _gCleanBaseViewModel.GRadarViewModel?.GRadarAutoStart.Toggle(GRadarAutostart);
                }
            }).LogExceptions(AbstractApplication.Log)
            .ContinueWith(task =>
            {
                // Back on the captured context; the command parameter must be the wizard window
                // for the Close call.
                ShowProgressOverlay = false;
                (obj as Window).Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void ToggleGRadarAutostart(object obj)
        {
            // Any parameter that is not a ToggleButtonUserControl is ignored.
            if (!(obj is ToggleButtonUserControl ctrl))
                return;

            // Stores the inverse of the control's IsChecked at the moment the command runs.
            GRadarAutostart = !ctrl.IsChecked;
        }
        private void ToggleGRadar(object obj)
        {
            if (!(obj is ToggleButtonUserControl ctrl))
                return;

            ActivateGRadar = !ctrl.IsChecked;
        }
        private void ToggleCleanYouTubeCookies(object obj)
        {
            // The parameter must print as "True" or "False", in any letter case, for bool.Parse;
            // each of the four radio commands uses this same rule.
            CleanYouTubeCookies = bool.Parse(obj.ToString());
        }
        private void ToggleCleanTrackingCookies(object obj)
        {
            CleanTrackingCookies = bool.Parse(obj.ToString());
        }
        private void ToggleCleanAutoComplete(object obj)
        {
            CleanAutoComplete = bool.Parse(obj.ToString());
        }
        private void ToggleCleanPasswords(object obj)
        {
            CleanPasswords = bool.Parse(obj.ToString());
        }
        #endregion
        /// <summary>
        /// Writes the backing fields directly, so no change notifications fire while the wizard is
        /// still being built. Each choice starts from the current model state.
        /// </summary>
        private void InitRadioButtons()
        {
            _passwordSetting = _gCleanBaseViewModel.SecuritySuggestionViewModel.Settings.FirstOrDefault(x => x.BrowserSettingType == BrowserSettingType.SaveLogin);
            _passwordCleaning = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.ClearSavedForParticularDomains);
            // Passwords count as cleaned only if saving logins is off and the matching cleaning is
            // Clean. Example: setting false and cleaning Clean give true; setting true or cleaning
            // Ignore give false.
            _cleanPasswords = !_passwordSetting.PreferredValue && _passwordCleaning.PreferredValue == CleaningResult.Clean;

            _autoCompleteSetting = _gCleanBaseViewModel.SecuritySuggestionViewModel.Settings.FirstOrDefault(x => x.BrowserSettingType == BrowserSettingType.AutoFillFormsOnApps);
            _autoCompleteCleaning = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.ClearAutoFillHistory);
            _cleanAutoComplete = !_autoCompleteSetting.PreferredValue && _autoCompleteCleaning.PreferredValue == CleaningResult.Clean;

            _trackingCookies = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers);
            _youTubeCookies = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers);
            // The cookie choices depend on the cleaning alone: Clean gives true, any other result
            // gives false.
            _cleanTrackingCookies = _trackingCookies.PreferredValue == CleaningResult.Clean;
            _cleanYouTubeCookies = _youTubeCookies.PreferredValue == CleaningResult.Clean;

            if (ShowGRadar)
            {
                // Without a radar view model, both radar choices start as false.
                _activateGRadar = _gCleanBaseViewModel.GRadarViewModel?.GRadar.Value ?? false;
                _gRadarAutostart = _gCleanBaseViewModel.GRadarViewModel?.GRadarAutoStart.Value ?? false;
            }
        }
        private void ShowView(object obj)
        {
            // A parameter that is null or not a string falls back to the introduction view.
            SelectedView = obj as string ?? DefaultMainView;
        }
    }
}
