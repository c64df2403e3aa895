/*
 * Drives the Chrome page. It takes the Chrome entry from the shared browser list, reports that
 * entry's profile count to telemetry, and exposes commands to switch views, optimize settings,
 * clean, and list or open installed extensions. Settings and cleaning work runs on background
 * tasks while the main window shows a progress overlay, and a final continuation on the caller's
 * synchronization context hides the overlay again. Extension scanning is split in two: the refresh
 * command sets a busy flag and starts the scan, and the service's FinishScan event refills the
 * bound collection on the captured dispatcher and clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbDefault;
using AbCommons.Extensions.System.Threading.Tasks;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using GClean.Model;
using GClean.Services;
using GClean.View.Dialogs;
using IOPath = System.IO.Path;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleChromeViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared parent view model. It supplies the browser entity list, the main window's overlay
        /// flag and, through its GoogleChromeViewModel property, the profile list used when sync is
        /// turned off.
        /// </summary>
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;
        private readonly TelemetryService _telemetryService;
        private readonly BrowserExtensionService _browserExtensionService;
        /// <summary>
        /// Captured in the constructor so that scan results are applied on the thread that built
        /// this view model, which owns the bound collection.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        
        /// <summary>
        /// The only place it changes is inside the dispatcher callback in
        /// ReloadBrowserExtensionsFinished, and each Clear and Add raises a collection change for
        /// the bound view.
        /// </summary>
        private readonly ObservableCollection<BrowserExtension> _browserExtensions = new ObservableCollection<BrowserExtension>();

        private const string SettingsView = "Settings";

        /// <summary>
        /// Set when a scan starts and cleared only when FinishScan is handled. The refresh
        /// command's CanExecute reads it to block overlapping scans.
        /// </summary>
        private bool _isReloadingBrowserExtensions;

        #region properties

        private string _selectedView;

        private BrowserEntityViewModel _googleChromeEntityViewModel;

        public string SelectedView
        {
            get => _selectedView;
            set => SetProperty(ref _selectedView, value);
        }

        public BrowserEntityViewModel GoogleChromeEntityViewModel
        {
            get => _googleChromeEntityViewModel;
            set => SetProperty(ref _googleChromeEntityViewModel, value);
        }

        public IEnumerable<BrowserExtension> BrowserExtensions => _browserExtensions;

        /// <summary>
        /// This and BrowserExtensionCount are computed from the collection and raise nothing on
        /// their own, so ReloadBrowserExtensionsFinished raises their change notifications after
        /// each refill.
        /// </summary>
        public bool AnyBrowserExtensions => _browserExtensions.Any();

        public int BrowserExtensionCount => _browserExtensions.Count();

        #endregion

        #region commands

        public ICommand ShowViewCommand { get; set; }

        public ICommand OptimizeBrowserSettingsCommand { get; set; }

        public ICommand PerformCleaningCommand { get; set; }

        public ICommand RefreshBrowserExtensionsCommand { get; set; }

        public ICommand OpenExtensionInBrowserCommand { get; set; }

        #endregion

        public GoogleChromeViewModel(GCleanBaseViewModel gCleanBaseViewModel, TelemetryService telemetryService)
        {
            if (HelpProvider.IsDesign)
            {
                return;
            }

            // In design mode the method returns before this point, so every field stays unset and
            // no commands exist.
            _dispatcher = Dispatcher.CurrentDispatcher;
            _gCleanBaseViewModel = gCleanBaseViewModel;
            _telemetryService = telemetryService;

            _googleChromeEntityViewModel =
                _gCleanBaseViewModel.BrowserEntityViewModels.FirstOrDefault(x => x.BrowserType == BrowserType.GOOGLE_CHROME);

            // A null profile list is reported as a count of 0.
            _telemetryService.UpdateBrowserProfileCounts(_googleChromeEntityViewModel.Profiles?.Count ?? 0);

            _browserExtensionService = new BrowserExtensionService(AbstractApplication.Log);
            // Subscribed before the first refresh below, so the result of that first scan reaches
            // the handler.
            _browserExtensionService.FinishScan += ReloadBrowserExtensionsFinished;

            InitCommands();

            // The command's async lambda is not awaited, so construction goes on while the first
            // scan runs.
            RefreshBrowserExtensionsCommand.Execute(null);

            SelectedView = DefaultView;
        }

        private void InitCommands()
        {
            ShowViewCommand = new RelayCommand(ShowView);

            OptimizeBrowserSettingsCommand = new RelayCommand(OptimizeBrowserSettings, CanOptimizeBrowserSettings);

            PerformCleaningCommand = new RelayCommand(PerformCleaning, CanPerformCleaning);

            // CanExecute is re-read whenever InvalidateRequerySuggested is called, which happens
            // once the scan finishes and once the list is applied.
            RefreshBrowserExtensionsCommand =
                new RelayCommand(async _ => await RefreshBrowserExtensions(), _ => !_isReloadingBrowserExtensions);

            OpenExtensionInBrowserCommand = new RelayCommandGeneric<string>(OpenExtensionInBrowser);
        }

        private void ShowView(object obj)
        {
            // Any parameter that is not a string sets SelectedView to null.
            SelectedView = obj as string;
        }

        #region views

        public string DefaultView { get; } = SettingsView;

        #endregion

        #region profiles

        private bool CanOptimizeBrowserSettings(object obj)
        {
            return GoogleChromeEntityViewModel.WrongSettingsCount > 0;
        }

        private void OptimizeBrowserSettings(object obj)
        {
            // When the reminder returns true, nothing is changed and no overlay is shown.
            if (BackupDialog.RemindOfBackup())
            {
                return;
            }

            var googleChromeBrowserViewModel =
                _gCleanBaseViewModel.BrowserEntityViewModels.FirstOrDefault(x =>
                    x.BrowserType == BrowserType.GOOGLE_CHROME);

            // The only test made is that Chrome is not running, not that it is installed.
            // Settings are only written in that case.
            var chromeNotActive =
                !App.LibraryManager.EntityManager.IsBrowserActive(BrowserType.GOOGLE_CHROME);

            // True when at least one profile has preferences sync on. A null profile list counts
            // as no sync.
            var anyPreferencesSyncEnabled =
                googleChromeBrowserViewModel.Profiles != null
                && googleChromeBrowserViewModel.Profiles.Any(x => x.IsPreferencesSyncEnabled());

            // Stays false unless the user confirms in the warning dialog.
            var runDisablePreferencesSync = false;
            
            if (chromeNotActive && anyPreferencesSyncEnabled
                                            && App.Settings.ShowGoogleChromePreferencesSyncWarning)
            {
                // Owner is the command parameter only when that parameter is a Window; otherwise
                // it is null.
                var googleChromeSyncWarningDialog = new GoogleChromePreferencesSyncWarningDialog
                {
                    Owner = obj as Window,
                    DataContext = _gCleanBaseViewModel
                };
                
                googleChromeSyncWarningDialog.ShowDialog();

                // A dialog closed without a choice cancels the whole operation. True turns sync
                // off before settings are written, and false writes settings without touching
                // sync.
                if (!googleChromeSyncWarningDialog.Result.HasValue)
                {
                    return;
                }

                if (googleChromeSyncWarningDialog.Result.Value)
                {
                    runDisablePreferencesSync = true;
                }
            }

            // Shown before the background work starts and hidden by the last continuation, which
            // runs whether or not the earlier stages faulted.
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            // Three chained stages: turn sync off in the background, then write the settings, then
            // hide the overlay on the UI context.
            Task.Factory.StartNew(() =>
            {
                if (runDisablePreferencesSync)
                {
                    foreach (var browserProfileViewModel in _gCleanBaseViewModel.GoogleChromeViewModel
                        .GoogleChromeEntityViewModel.Profiles)
                    {
                        browserProfileViewModel.DisablePreferencesSync();
                    }
                }
            }).LogExceptions(AbstractApplication.Log).ContinueWith(e =>
            {
                // The running check is taken once, before the dialog, and is not re-checked after
                // the user answers. If turning sync off failed, the settings are not written.
                if (chromeNotActive && !e.IsFaulted)
                {
                    googleChromeBrowserViewModel.OptimizeBrowserSettings();
                }
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                // TaskScheduler.FromCurrentSynchronizationContext captures the context at call
                // time, so the flag is set on the thread that ran the command.
                _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        private bool CanPerformCleaning(object obj)
        {
            return GoogleChromeEntityViewModel.OpenCleaningCount > 0;
        }

        private void PerformCleaning(object obj)
        {
            if (BackupDialog.RemindOfBackup())
            {
                return;
            }

            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            // Cleaning runs off the UI thread. The entity view model returns early when there is
            // nothing open.
            Task.Factory.StartNew(() => { GoogleChromeEntityViewModel.PerformCleaning();})
                .LogExceptions(AbstractApplication.Log).ContinueWith(task =>
                {
                    _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false;
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }


        /// <summary>
        /// Starts the Chrome executable from the entity view model and passes it the Web Store
        /// detail address for the given extension id.
        /// </summary>
        private void OpenExtensionInBrowser(string extensionId)
        {
            // ReSharper disable once PossibleNullReferenceException
            System.Diagnostics.Process.Start(_googleChromeEntityViewModel.Executable, "https://chromewebstore.google.com/detail/" + extensionId);
        }
        
        private async Task RefreshBrowserExtensions()
        {
            AbstractApplication.Log?.Info("[CMD] Reload browser extensions");
            // Set before awaiting the scan, and not reset in this method.
            _isReloadingBrowserExtensions = true;

            await _browserExtensionService.ScanForExtensions(CancellationToken.None);

            // Makes WPF re-query CanExecute on all commands once the scan task completes.
            CommandManager.InvalidateRequerySuggested();
        }

        private void ReloadBrowserExtensionsFinished(IEnumerable<BrowserExtension> browserExtensions)
        {
            // Invoke is synchronous, so the caller waits until the UI thread has applied the new
            // list.
            _dispatcher.Invoke(() =>
            {
                // The list is replaced, not merged, so an empty scan result empties it.
                _browserExtensions.Clear();
                        
                foreach (var browserExtension in browserExtensions)
                {
                    _browserExtensions.Add(browserExtension);
                }

                InvokePropertyChanged(nameof(AnyBrowserExtensions));
                InvokePropertyChanged(nameof(BrowserExtensionCount));
                // Cleared on the UI thread together with the list change, and the following
                // requery re-enables the refresh command.
                _isReloadingBrowserExtensions = false;

                CommandManager.InvalidateRequerySuggested();
            });
        }
    }
}
