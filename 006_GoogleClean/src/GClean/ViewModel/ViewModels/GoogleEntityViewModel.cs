/*
 * Wraps a GoogleEntity for binding. It exposes the entity's type, name, install and active state,
 * its wrong-settings and open-cleaning counts, and their sum. For an installed entity it builds
 * one view model per setting and per cleaning, and it relays the entity's change events both as
 * property notifications and as its own events with itself as sender. Optimize and clean calls
 * reach the entity only when there is something to do, and a close command ends the matching
 * browser process on a background task.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbDefault;
using AbLog.Commons.Interfaces;
using AbProcessManager;
using AntiBrowserSpyLibrary;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleEntityViewModel : BaseViewModel
    {
        public event AntiBrowserSpyLibrary.Utils.Delegates.IntChangedDelegate OpenCleaningCountChanged;
        public event AntiBrowserSpyLibrary.Utils.Delegates.IntChangedDelegate WrongSettingsCountChanged;

        public event AntiBrowserSpyLibrary.Utils.Delegates.DefaultDelegate ActiveStatusChanged;

        private readonly IAbLog _log;

        /// <summary>
        /// Every property except Settings, Cleanings and IEBrowser reads through to this entity, so
        /// each value reflects the entity's state at the time it is read.
        /// </summary>
        private readonly GoogleEntity _googleEntity;

        #region commands

        public ICommand CloseBrowserCommand { get; set; }

        #endregion

        #region properties

        /// <summary>
        /// Set only for the EDGE type and left null for any other type.
        /// </summary>
        public BrowserEntity IEBrowser { get; set; }

        public GoogleType GoogleType => _googleEntity.GoogleType;

        public string Name => _googleEntity.Name;

        public bool IsInstalled => _googleEntity.IsInstalled;

        public bool IsActive => _googleEntity.IsActive;

        /// <summary>
        /// Settings and Cleanings stay null when the entity is not installed, because they are
        /// built only in that case.
        /// </summary>
        public ObservableCollection<GoogleSettingViewModel> Settings { get; set; }
        public ObservableCollection<GoogleCleaningViewModel> Cleanings { get; set; }

        public int WrongSettingsCount => _googleEntity.WrongSettingsCount;

        public int OpenCleaningCount => _googleEntity.OpenCleaningCount;

        /// <summary>
        /// Example: 2 open cleanings and 3 wrong settings give 5. It is raised again whenever
        /// either part changes.
        /// </summary>
        public int OverallOpenCount => OpenCleaningCount + WrongSettingsCount;

        #endregion

        public GoogleEntityViewModel(IAbLog log, GoogleEntity googleEntity)
        {
            if (HelpProvider.IsDesign)
            {
                return;
            }

            _log = log;
            _googleEntity = googleEntity;

            // Listeners are attached only for an installed entity, so a not-installed one never
            // raises notifications through this view model.
            if (_googleEntity.IsInstalled)
            {
                InitGoogleSettingViewModels();
                InitGoogleCleaningViewModels();

                InitListener();
            }

            // Runs whether or not the entity is installed.
            if (googleEntity.GoogleType == GoogleType.EDGE)
            {
                IEBrowser = App.LibraryManager.EntityManager.GetBrowserByType(BrowserType.INTERNET_EXPLORER);
            }

            InitCommands();
        }

        private void InitGoogleSettingViewModels()
        {
            // The collection is filled before it is assigned, and Settings raises no change
            // notification when set.
            ObservableCollection<GoogleSettingViewModel> googleSettingViewModels = new ObservableCollection<GoogleSettingViewModel>();
            
            foreach (GoogleSetting googleSetting in _googleEntity.Settings)
            {
                googleSettingViewModels.Add(new GoogleSettingViewModel(googleSetting));
            }

            Settings = googleSettingViewModels;
        }

        private void InitGoogleCleaningViewModels()
        {
            ObservableCollection<GoogleCleaningViewModel> googleCleaningViewModels = new ObservableCollection<GoogleCleaningViewModel>();
            
            foreach (GoogleCleaning googleCleaning in _googleEntity.Cleanings)
            {
                googleCleaningViewModels.Add(new GoogleCleaningViewModel(googleCleaning));
            }

            Cleanings = googleCleaningViewModels;
        }

        private void InitCommands()
        {
            CloseBrowserCommand = new RelayCommand(CloseBrowser);
        }

        private void InitListener()
        {
            // An active-status change can shift both counts, so all four properties are re-raised
            // and command enablement is re-queried before the event is passed on.
            _googleEntity.ActiveStatusChanged += (e) =>
            {
                InvokePropertyChanged(nameof(IsActive));
                InvokePropertyChanged(nameof(WrongSettingsCount));
                InvokePropertyChanged(nameof(OpenCleaningCount));
                InvokePropertyChanged(nameof(OverallOpenCount));

                CommandManager.InvalidateRequerySuggested();

                ActiveStatusChanged?.Invoke(this);
            };

            // Each count is raised together with the sum derived from it. Example: 2 open
            // cleanings plus 3 wrong settings gives 5.
            _googleEntity.OpenCleaningCountChanged += (sender, oldValue, newValue) =>
            {
                InvokePropertyChanged(nameof(OpenCleaningCount));
                InvokePropertyChanged(nameof(OverallOpenCount));

                // Passed on with this view model as sender and the entity's old and new values
                // unchanged.
                OpenCleaningCountChanged?.Invoke(this, oldValue, newValue);
            };

            _googleEntity.WrongSettingsCountChanged += (sender, oldValue, newValue) =>
            {
                InvokePropertyChanged(nameof(WrongSettingsCount));
                InvokePropertyChanged(nameof(OverallOpenCount));

                WrongSettingsCountChanged?.Invoke(this, oldValue, newValue);
            };
        }

        public void OptimizeSettings()
        {
            // Returns without action when settings were never built or the count is 0 or below.
            // Example: WrongSettingsCount 0 leaves the entity untouched.
            if (Settings == null || WrongSettingsCount <= 0)
            {
                return;
            }

            _googleEntity.SetSettingsToPreferred();
        }

        public void PerformCleaning()
        {
            // Same guard as OptimizeSettings, applied to the cleanings and the open-cleaning
            // count.
            if (Cleanings == null || OpenCleaningCount <= 0)
            {
                return;
            }

            _googleEntity.PerformCleaning();
        }

        private void CloseBrowser(object obj)
        {
            // The task is not awaited, so the command returns at once. Types other than EDGE and
            // CHROME end no process.
            Task.Factory.StartNew(() =>
            {
                switch (GoogleType)
                {
                    case GoogleType.EDGE:
                        ProcessChecker.ExitProcess(KnownProcess.MS_EDGE, _log);
                        break;
                    case GoogleType.CHROME:
                        ProcessChecker.ExitProcess(KnownProcess.GOOGLE_CHROME, _log);
                        break;
                }
            });
        }

        public override string ToString()
        {
            // Example result: "GoogleEntityViewModel - Type: CHROME".
            return $"{nameof(GoogleEntityViewModel)} - Type: {GoogleType.ToString()}";
        }
    }
}
