/*
 * Backs the dashboard's clean-all and optimize-all buttons, its two detail panels and its
 * navigation links. Both bulk commands log a start line and stop early if the backup reminder
 * returns true. Otherwise they show the main window's progress overlay, do their work on a
 * background task, log any fault and hide the overlay again on the calling context. Cleaning skips
 * browsers, Chrome and Google entities reported as active, though the global YouTube option runs
 * regardless; Chrome's settings are not optimized while Chrome is active. All state comes from the
 * GCleanBaseViewModel passed in: its progress lists enable the bulk commands, and its suggestion
 * and entity view models supply the work.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Interfaces.Cookies;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using GClean.View.Dialogs;
using GClean.View.Windows;

namespace GClean.ViewModel.ViewModels
{
    public class DashboardViewModel : BaseViewModel
    {
        #region Variables

        /// <summary>
        /// Shared root view model. Under the designer the constructor returns before setting it, so
        /// this field and every command stay null there.
        /// </summary>
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;
        private bool _showOpenCleaningDetailGrid;
        private bool _showOptimizedCleaningDetailGrid;
        private bool _showGRadarCBIcon;

        #endregion

        #region Properties

        public ICommand CleanAllCommand { get; set; }

        public ICommand HideOpenCleaningDetailsCommand { get; set; }

        public ICommand HideOptimizedCleaningDetailsCommand { get; set; }

        public ICommand MoveToSecuritySuggestionsCommand { get; set; }

        public ICommand MoveToCleaningOptionsCommand { get; set; }

        public ICommand MoveToGRadarCommand { get; set; }

        public ICommand OptimizeAllCommand { get; set; }

        public ICommand ShowGRadarFeatureScreenCommand { get; set; }

        public ICommand ShowOpenCleaningDetailsCommand { get; set; }

        public ICommand ShowOptimizedCleaningDetailsCommand { get; set; }

        public bool ShowOpenCleaningDetailGrid
        {
            get { return _showOpenCleaningDetailGrid; }
            set { SetProperty(ref _showOpenCleaningDetailGrid, value); }
        }

        public bool ShowOptimizedCleaningDetailGrid
        {
            get { return _showOptimizedCleaningDetailGrid; }
            set { SetProperty(ref _showOptimizedCleaningDetailGrid, value); }
        }

        public bool ShowGRadarCBIcon
        {
            get { return _showGRadarCBIcon; }
            set { SetProperty(ref _showGRadarCBIcon, value); }
        }
       
        #endregion

        #region Constructors

        public DashboardViewModel(GCleanBaseViewModel gCleanBaseViewModel)
        {
            if (HelpProvider.IsDesign) return;
            
            _gCleanBaseViewModel = gCleanBaseViewModel;

            InitCommands();
        }

        #endregion

        #region Private Methods

        private void InitCommands()
        {
            CleanAllCommand = new RelayCommand(CleanAll, CanCleanAll);
            HideOpenCleaningDetailsCommand = new RelayCommand(HideOpenCleaningDetails);
            HideOptimizedCleaningDetailsCommand = new RelayCommand(HideOptimizedCleaningDetails);
            MoveToSecuritySuggestionsCommand = new RelayCommand(MoveToSecuritySuggestions);
            MoveToCleaningOptionsCommand = new RelayCommand(MoveToCleaningOptions);
            MoveToGRadarCommand = new RelayCommand(MoveToGRadar);
            OptimizeAllCommand = new RelayCommand(OptimizeAll, CanOptimizeAll);
            ShowGRadarFeatureScreenCommand = new RelayCommand(ShowGRadarFeatureScreen);
            ShowOpenCleaningDetailsCommand = new RelayCommand(ShowOpenCleaningDetails, CanShowCleaningDetails);
            ShowOptimizedCleaningDetailsCommand = new RelayCommand(ShowOptimizedCleaningDetails, CanShowCleaningDetails);
        }

        /// <summary>
        /// Enabled while the progress view model lists at least one open cleaning, so an empty list
        /// disables Clean all. CanOptimizeAll does the same with OpenSettingsList.
        /// </summary>
        private bool CanCleanAll(object obj)
        {
            return _gCleanBaseViewModel.ProgressViewModel.OpenCleaningsList.Count > 0;
        }

        private void CleanAll(object obj)
        {
            AbstractApplication.Log?.Info("[CMD] Start clean all");

            // A true result from the backup reminder ends the command here, before the overlay
            // appears or anything is cleaned.
            if (BackupDialog.RemindOfBackup())
            {
                return;
            }

            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            // The continuation after LogExceptions is bound to the context captured on this
            // calling thread, so the overlay flag is reset there whatever the outcome. Inside the
            // task, the cleaning suggestions are read on a background thread to decide which
            // cookies to remove.
            Task.Factory.StartNew(() =>
            {
                var googleCookieCleaning = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(
                    x =>
                        x.BrowserCleaningType ==
                        BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers);

                var youTubeCookieCleaning = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(
                    x =>
                        x.BrowserCleaningType ==
                        BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers);

                // A missing suggestion counts as not wanted. Example: a Google suggestion with
                // PreferredValue Clean and no YouTube suggestion give true and false. Each
                // inactive browser's profiles then lose only their Google cookies, and the global
                // YouTube option below is skipped.
                var cleanGoogleCookies = googleCookieCleaning != null && googleCookieCleaning.PreferredValue == CleaningResult.Clean;
                var cleanYouTubeCookies = youTubeCookieCleaning != null && youTubeCookieCleaning.PreferredValue == CleaningResult.Clean;

                if (cleanGoogleCookies || cleanYouTubeCookies)
                {
                    // Profiles of a browser reported active are not touched and keep their
                    // cookies.
                    var notActiveBrowsers =
                         App.LibraryManager.EntityManager.Browser.Where(x => !x.IsActive);

                    foreach (var notActiveBrowser in notActiveBrowsers)
                    {
                        foreach (var browserProfile in notActiveBrowser.Profiles)
                        {
                            if (cleanGoogleCookies)
                            {
                                browserProfile.CleanGoogleCookies();
                            }

                            if (cleanYouTubeCookies)
                            {
                                browserProfile.CleanYouTubeCookies();
                            }
                        }
                    }

                    if (cleanYouTubeCookies)
                    {
                        // Runs once after the profile loop, with no check of whether Chrome is
                        // active.
                        CleaningManager.CleanGlobalOption(SystemCleaningType.RemoveGoogleChromeCookiesFromYouTubeServers, true);
                    }
                }

                // These full cleanings run whatever the cookie flags above say; Chrome and each
                // Google entity are skipped only while reported active.
                if (!_gCleanBaseViewModel.GoogleChromeViewModel.GoogleChromeEntityViewModel.IsActive)
                {
                    _gCleanBaseViewModel.GoogleChromeViewModel.GoogleChromeEntityViewModel.PerformCleaning();
                }

                foreach (var googleEntity in _gCleanBaseViewModel.GoogleEntityViewModels.Where(x => !x.IsActive))
                {
                    googleEntity.PerformCleaning();
                }
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task => _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private bool CanOptimizeAll(object obj)
        {
            return _gCleanBaseViewModel.ProgressViewModel.OpenSettingsList.Count > 0;
        }

        private void OptimizeAll(object obj)
        {
            AbstractApplication.Log?.Info("[CMD] Start optimize all");
           
            if (BackupDialog.RemindOfBackup())
            {
                return;
            }

            // Looked up by type. The code below needs a Chrome browser view model to be present.
            var googleChromeBrowserViewModel = _gCleanBaseViewModel.BrowserEntityViewModels.FirstOrDefault(x => x.BrowserType == BrowserType.GoogleChrome);

            // Only inactivity is checked here, not whether Chrome is installed.
            var chromeNotActive = !App.LibraryManager.EntityManager.IsBrowserActive(BrowserType.GoogleChrome);

            // Sync counts as enabled when any Chrome profile reports it; a null Profiles list
            // counts as no sync.
            var googleChromeHasSyncEnabled = googleChromeBrowserViewModel.Profiles != null &&
                                    googleChromeBrowserViewModel.Profiles.Any(x => x.IsPreferencesSyncEnabled());

            var runDisablePreferencesSync = false;

            // The warning appears only when Chrome is not active, some profile syncs and the
            // stored setting still asks for the warning. Otherwise sync is left as it is and
            // optimization goes ahead.
            if (chromeNotActive && googleChromeHasSyncEnabled && App.Settings.ShowGoogleChromePreferencesSyncWarning)
            {
                // Owner is the command parameter when it is a Window and null otherwise; the
                // dialog binds to the shared root view model.
                var googleChromePreferencesSyncWarningDialog = new GoogleChromePreferencesSyncWarningDialog
                {
                    Owner = obj as Window,
                    DataContext = _gCleanBaseViewModel
                };

                googleChromePreferencesSyncWarningDialog.ShowDialog();

                // A null Result ends the command before the overlay shows. True schedules the sync
                // switch-off, and false optimizes with sync left on.
                if (googleChromePreferencesSyncWarningDialog.Result == null)
                {
                    return;
                }

                if (googleChromePreferencesSyncWarningDialog.Result.Value)
                {
                    runDisablePreferencesSync = true;
                }
            }
            
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;
            
            // Sync is turned off in the first task. Optimization is chained after it, so settings
            // are changed only once sync can no longer spread them; if turning it off fails, the
            // fault is logged and Chrome's settings are left alone. The optimizing continuation
            // runs on the default scheduler, not the UI thread.
            Task.Factory.StartNew(() =>
            {
                // Switches sync off through GoogleChromeEntityViewModel.Profiles, not through the
                // browser view model's Profiles that the sync check above used.
                if (runDisablePreferencesSync)
                {
                    foreach (var browserProfile in _gCleanBaseViewModel.GoogleChromeViewModel.GoogleChromeEntityViewModel.Profiles)
                    {
                        browserProfile.DisablePreferencesSync();
                    }
                }
            }).LogExceptions(AbstractApplication.Log).ContinueWith(e =>
            {
                // Chrome settings are left alone while it runs or while its sync may still be on.
                // Other Google entities are optimized in every case.
                if (chromeNotActive && !e.IsFaulted)
                {
                    googleChromeBrowserViewModel.OptimizeBrowserSettings();
                }

                foreach (var googleEntityViewModel in _gCleanBaseViewModel.GoogleEntityViewModels)
                {
                    googleEntityViewModel.OptimizeSettings();
                }
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task => _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private bool CanShowCleaningDetails(object obj)
        {
            // The command parameter is a boxed int, the number of items; WPF first asks with null.
            return obj is int count && count > 0;
        }

        /// <summary>
        /// The four show and hide handlers only set the bound flags through SetProperty, which
        /// makes the matching detail grid appear or collapse.
        /// </summary>
        private void ShowOpenCleaningDetails(object obj)
        {
            ShowOpenCleaningDetailGrid = true;
        }

        private void HideOpenCleaningDetails(object obj)
        {
            ShowOpenCleaningDetailGrid = false;
        }

        private void ShowOptimizedCleaningDetails(object obj)
        {
            ShowOptimizedCleaningDetailGrid = true;
        }

        private void HideOptimizedCleaningDetails(object obj)
        {
            ShowOptimizedCleaningDetailGrid = false;
        }

        /// <summary>
        /// The parameter must be the MainWindow, or nothing happens. It first runs the settings
        /// menu button's command with the settings view, then the Security_Preferences button's
        /// command with the SecurityPreferencesView key, so both the settings page and its sub-page
        /// get selected.
        /// </summary>
        private void MoveToSecuritySuggestions(object obj)
        {
            var mainWindow = obj as MainWindow;

            if (mainWindow == null) return;

            ((ButtonBase)mainWindow.SettingsMenuButton).Command.Execute(_gCleanBaseViewModel.MainWindowViewModel.SettingsView);
            mainWindow.Settings.Security_Preferences.Command.Execute(SettingsViewModel.SecurityPreferencesView);
        }

        /// <summary>
        /// Same two steps as above, ending on the Cleaning_Options button with the
        /// CleaningOptionsView key.
        /// </summary>
        private void MoveToCleaningOptions(object obj)
        {
            var mainWindow = obj as MainWindow;

            if (mainWindow == null) return;

            ((ButtonBase)mainWindow.SettingsMenuButton).Command.Execute(_gCleanBaseViewModel.MainWindowViewModel.SettingsView);
            mainWindow.Settings.Cleaning_Options.Command.Execute(SettingsViewModel.CleaningOptionsView);
        }

        /// <summary>
        /// One step: runs the GRadar menu button's command with the GRadar view. A non-MainWindow
        /// parameter does nothing.
        /// </summary>
        private void MoveToGRadar(object obj)
        {
            var mainWindow = obj as MainWindow;

            if (mainWindow == null) return;

            ((ButtonBase)mainWindow.GRadarMenuButton).Command.Execute(_gCleanBaseViewModel.MainWindowViewModel.GRadarView);
        }

        /// <summary>
        /// Passes the command parameter on as the event's sender; with no handler attached, nothing
        /// happens.
        /// </summary>
        private void ShowGRadarFeatureScreen(object obj)
        {
            ShowGRadarScreen?.Invoke(obj);
        }

        #endregion

        #region Events

        public event DefaultDelegate ShowGRadarScreen;

        #endregion

    }
}
