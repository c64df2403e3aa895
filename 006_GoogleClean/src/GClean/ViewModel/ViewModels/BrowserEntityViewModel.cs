/*
 * Wraps one browser entity for data binding, exposing its details, its profiles as profile view
 * models, merged setting and cleaning view models, and Google and YouTube cookie lists gathered
 * from every profile. The constructor must set Profiles before it builds the merged view models,
 * fills the cookie lists and subscribes to events, because all of those steps read Profiles.
 * Events from the entity and from the profiles become property change notifications and are raised
 * again with this view model as the sender. The cookie-cleaning commands run their work on a
 * background task, then clear the button's busy flag and re-query the commands on the UI thread.
 */
using System;
using System.Collections.Generic;
using AbLog.Commons.Interfaces;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbProcessManager;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Utils;
using MergedBrowserSetting = AntiBrowserSpyLibrary.Models.Setting.MergedBrowserSetting;
using MergedBrowserCleaning = AntiBrowserSpyLibrary.Models.Cleaning.MergedBrowserCleaning;
using AbCommons.Extensions;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Models.Cookies;
using AntiBrowserSpyLibrary.Storage;
using GClean.Commons.Controls;

namespace GClean.ViewModel.ViewModels
{
    public class BrowserEntityViewModel : BaseViewModel
    {
        /// <summary>
        /// Every use goes through ?. because the log can be null, and it is never set when the
        /// constructor returns early in design mode.
        /// </summary>
        private readonly IAbLog _log;

        /// <summary>
        /// Stays null in design mode, so the pass-through properties below read a real entity only
        /// when the view model was built outside the designer.
        /// </summary>
        private readonly BrowserEntity _browserEntity;

        #region Properties

        /// <summary>
        /// Stays null for a browser that is not installed, which is why the cookie count methods
        /// return 0 when it is null.
        /// </summary>
        private ObservableCollection<BrowserProfileViewModel> _profiles;
        public ICommand CleanGoogleCookiesCommand { get; private set; }

        public ICommand CleanYouTubeCookiesCommand { get; private set; }

        public ICommand CloseBrowserCommand { get; private set; }

        public ObservableCollection<BrowserProfileViewModel> Profiles
        {
            get => _profiles;
            set => SetProperty(ref _profiles, value);
        }

        private ObservableCollection<MergedBrowserSettingViewModel> _mergedBrowserSettingViewModels;

        public ObservableCollection<MergedBrowserSettingViewModel> MergedBrowserSettingViewModels
        {
            get => _mergedBrowserSettingViewModels;
            set => SetProperty(ref _mergedBrowserSettingViewModels, value);
        }

        private ObservableCollection<MergedBrowserCleaningViewModel> _mergedBrowserCleaningViewModels;

        public ObservableCollection<MergedBrowserCleaningViewModel> MergedBrowserCleaningViewModels
        {
            get => _mergedBrowserCleaningViewModels;
            set => SetProperty(ref _mergedBrowserCleaningViewModels, value);
        }


        private ObservableCollection<CookieListItem> _googleCookies;

        /// <summary>
        /// Be aware, little bit hacky! This collection is only updated when other cookie collections are updated.
        /// </summary>
        public ObservableCollection<CookieListItem> GoogleCookies
        {
            get => _googleCookies;
            set => SetProperty(ref _googleCookies, value);
        }

        private ObservableCollection<CookieListItem> _protectedGoogleCookies;

        /// <summary>
        /// Be aware, little bit hacky! This collection is only updated when other cookie collections are updated.
        /// </summary>
        public ObservableCollection<CookieListItem> ProtectedGoogleCookies
        {
            get => _protectedGoogleCookies;
            set => SetProperty(ref _protectedGoogleCookies, value);
        }

        /// <summary>
        /// The instance created in InitCookies is kept, and later changes go through UpdateList on
        /// it instead of assigning a new collection.
        /// </summary>
        private ObservableCollection<CookieListItem> _youTubeCookies;

        public ObservableCollection<CookieListItem> YouTubeCookies
        {
            get => _youTubeCookies;
            set => SetProperty(ref _youTubeCookies, value);
        }

        private ObservableCollection<CookieListItem> _protectedYouTubeCookies;

        public ObservableCollection<CookieListItem> ProtectedYouTubeCookies
        {
            get => _protectedYouTubeCookies;
            set => SetProperty(ref _protectedYouTubeCookies, value);
        }

        /// <summary>
        /// Returns the view model itself, so a binding to the whole object can be refreshed by
        /// raising PropertyChanged for Instance, as OnActiveStatusChanged does.
        /// </summary>
        public BrowserEntityViewModel Instance => this;

        public BrowserType BrowserType => _browserEntity.BrowserType;

        public string Name => _browserEntity.Name;

        /// <summary>
        /// Builds the translation key from Name, so a Name of "X" is looked up as
        /// "GClean.Browser.X".
        /// </summary>
        public string TranslatedName => AbstractApplication.Language.GetTranslation($"GClean.Browser.{Name}");

        public string Version => _browserEntity.Version;

        public bool IsActive => _browserEntity.IsActive;

        /// <summary>
        /// Asks StorageHelper again on every read, so the value is not cached.
        /// </summary>
        public DateTime? LastBackup => StorageHelper.GetLastBackupDate(BrowserType);

        public bool IsInstalled => _browserEntity.IsInstalled;

        public string Executable => _browserEntity.Executable;

        public int WrongSettingsCount => _browserEntity.WrongSettingsCount;

        public int OpenCleaningCount => _browserEntity.OpenCleaningCount;

        /// <summary>
        /// Computed on every read, so 3 open cleanings and 2 wrong settings give 5, and both
        /// count-change handlers raise a notification for it.
        /// </summary>
        public int OverallOpenCount => OpenCleaningCount + WrongSettingsCount;

        /// <summary>
        /// The three cookie counts are summed over the profiles on each read, and their
        /// notifications are raised only in OnCookiesChanged.
        /// </summary>
        public int CookieCount => GetCookieCount();

        public int GoogleCookieCount => GetGoogleCookieCount();

        public int YouTubeCookieCount => GetYouTubeCookieCount();

        #endregion

        #region Events

        /// <summary>
        /// These events are raised with this view model as the sender, not the underlying entity.
        /// </summary>
        public event AntiBrowserSpyLibrary.Utils.Delegates.ProfilesChangedDelegate ProfilesChanged;
        public event AntiBrowserSpyLibrary.Utils.Delegates.IntChangedDelegate OpenCleaningCountChanged;
        public event AntiBrowserSpyLibrary.Utils.Delegates.IntChangedDelegate WrongSettingsCountChanged;
        public event AntiBrowserSpyLibrary.Utils.Delegates.DefaultDelegate CookiesChanged;
        public event AntiBrowserSpyLibrary.Utils.Delegates.DefaultDelegate ActiveStatusChanged;

        #endregion

        #region Constructor

        public BrowserEntityViewModel(IAbLog log, BrowserEntity browserEntity)
        {
            // Returns before any field, collection or command is set, so in design mode the
            // commands are null as well.
            if (HelpProvider.IsDesign)
            {
                return;
            }

            _log = log;
            _browserEntity = browserEntity;

            // Profiles, merged view models, cookie lists and listeners exist only for installed
            // browsers, while the commands are created in every case outside design mode.
            if (_browserEntity.IsInstalled)
            {
                // Must run first, since every later call in this block reads Profiles.
                Profiles = CreateBrowserProfileViewModels(_browserEntity.Profiles);

                CreateMergedBrowserSettings();
                CreateMergedBrowserCleanings();

                InitCookies();
                InitListener();
            }

            InitCommands();
        }

        /// <summary>
        /// Wandelt eine Liste von Browser-Profilen in Profil-ViewModels um
        /// </summary>
        /// <param name="profiles">Browser-Profile</param>
        /// <returns>Profil-ViewModels</returns>
        private ObservableCollection<BrowserProfileViewModel> CreateBrowserProfileViewModels(List<BrowserProfile> profiles)
        {
            // Creates one view model per profile in list order, and an empty list gives an empty
            // collection, which the merged view model builders then skip.
            var browserProfilesWithCookies = new ObservableCollection<BrowserProfileViewModel>();
            foreach (var profile in profiles)
            {
                browserProfilesWithCookies.Add(new BrowserProfileViewModel(profile));
            }

            return browserProfilesWithCookies;
        }

        #endregion

        #region Actions

        public void CreateMergedBrowserSettings()
        {
            // With no profiles the property keeps its previous value, null on the first call, and
            // OptimizeBrowserSettings then does nothing.
            if (Profiles != null && Profiles.Count > 0)
            {
                var mergedBrowserSettingViewModels = new List<MergedBrowserSettingViewModel>();
                foreach (var mergedBrowserSetting in _browserEntity.MergedBrowserSettings)
                {
                    mergedBrowserSettingViewModels.Add(new MergedBrowserSettingViewModel(mergedBrowserSetting));
                }

                // Assigns a whole new collection, so a rebuild raises a single property change
                // instead of one change per item.
                MergedBrowserSettingViewModels = new ObservableCollection<MergedBrowserSettingViewModel>(mergedBrowserSettingViewModels);
            }
        }

        public void CreateMergedBrowserCleanings()
        {
            // Same rule as the settings: without profiles the cleaning view models stay unset and
            // PerformCleaning skips.
            if (Profiles != null && Profiles.Count > 0)
            {
                var mergedBrowserCleaningViewModels = new List<MergedBrowserCleaningViewModel>();

                foreach (var mergedBrowserCleaning in _browserEntity.MergedBrowserCleanings)
                {
                    mergedBrowserCleaningViewModels.Add(new MergedBrowserCleaningViewModel(mergedBrowserCleaning));
                }

                MergedBrowserCleaningViewModels = new ObservableCollection<MergedBrowserCleaningViewModel>(mergedBrowserCleaningViewModels);
            }
        }

        private void InitCookies()
        {
            // The four lists are created empty first, because UpdateCookieCollections calls
            // UpdateList on them and would throw a NullReferenceException on null.
            GoogleCookies = new ObservableCollection<CookieListItem>();
            ProtectedGoogleCookies = new ObservableCollection<CookieListItem>();
            YouTubeCookies = new ObservableCollection<CookieListItem>();
            ProtectedYouTubeCookies = new ObservableCollection<CookieListItem>();

            // Each profile reloads its cookies before they are gathered, so the first fill
            // reflects what the profiles hold now.
            foreach (var profile in Profiles)
            {
                profile.CookieProvider.RefreshCookies();
            }

            UpdateCookieCollections();
        }

        private void InitListener()
        {
            _browserEntity.ProfilesChanged += OnProfilesChanged;

            _browserEntity.ActiveStatusChanged += OnActiveStatusChanged;

            // A change in the entity's count raises notifications for that count and for
            // OverallOpenCount, which is derived from it, then passes the old and new values on
            // unchanged.
            _browserEntity.OpenCleaningCountChanged += (sender, oldValue, newValue) =>
                                                      {
                                                          InvokePropertyChanged(nameof(OpenCleaningCount));
                                                          InvokePropertyChanged(nameof(OverallOpenCount));
                                                          OpenCleaningCountChanged?.Invoke(this, oldValue, newValue);
                                                      };

            _browserEntity.WrongSettingsCountChanged += (sender, oldValue, newValue) =>
                                                       {
                                                           InvokePropertyChanged(nameof(WrongSettingsCount));
                                                           InvokePropertyChanged(nameof(OverallOpenCount));
                                                           WrongSettingsCountChanged?.Invoke(this, oldValue, newValue);
                                                       };

            // Only the profiles present at construction are subscribed here, and profiles added
            // later are subscribed in OnProfilesChanged.
            foreach (var profile in Profiles)
            {
                profile.CookiesChanged += OnCookiesChanged;
            }
        }

        private void InitCommands()
        {
            CloseBrowserCommand = new RelayCommand(CloseBrowser);
            // WPF re-evaluates these CanExecute checks when InvalidateRequerySuggested is called,
            // which happens after cookie changes and after each cleaning finishes.
            CleanGoogleCookiesCommand = new RelayCommand(CleanGoogleCookies, CanCleanGoogleCookies);
            CleanYouTubeCookiesCommand = new RelayCommand(CleanYouTubeCookies, CanCleanYouTubeCookies);
        }

        private void OnProfilesChanged(object sender, List<BrowserProfile> addedProfiles, List<BrowserProfile> removedProfiles)
        {

            // The profile list is synced only while the browser is not active, and otherwise the
            // change is left out of Profiles but still forwarded below.
            if (!IsActive)
            {
                foreach (var addedProfile in addedProfiles)
                {
                    var browserProfileViewModel = new BrowserProfileViewModel(addedProfile);
                    browserProfileViewModel.CookiesChanged += OnCookiesChanged;

                    Profiles.Add(browserProfileViewModel);
                }

                foreach (var removedProfile in removedProfiles)
                {
                    // A removed profile is matched by FullPath, not by reference, and one with no
                    // matching view model is skipped.
                    var browserProfileViewModel = Profiles.FirstOrDefault(x => x.FullPath.Equals(removedProfile.FullPath));
                    if (browserProfileViewModel != null)
                    {
                        // Unsubscribes before removing, so the dropped view model can no longer
                        // trigger cookie list updates.
                        browserProfileViewModel.CookiesChanged -= OnCookiesChanged;
                        Profiles.Remove(browserProfileViewModel);
                    }
                }

                UpdateCookieCollections();
            }

            // Forwarded whether or not the browser is active.
            ProfilesChanged?.Invoke(this, addedProfiles, removedProfiles);
        }

        private void OnCookiesChanged(object sender)
        {
            // Rebuilds the combined lists, raises notifications for the three computed counts,
            // re-queries the commands so the clean buttons follow the new counts, then forwards
            // the event.
            UpdateCookieCollections();

            InvokePropertyChanged(nameof(CookieCount));
            InvokePropertyChanged(nameof(GoogleCookieCount));
            InvokePropertyChanged(nameof(YouTubeCookieCount));
            CommandManager.InvalidateRequerySuggested();
            
            CookiesChanged?.Invoke(this);
        }

        private void OnActiveStatusChanged(object sender)
        {
            // A change in active status affects the counts shown and the command checks, and
            // raising Instance refreshes bindings that take the whole view model.
            InvokePropertyChanged(nameof(IsActive));
            InvokePropertyChanged(nameof(WrongSettingsCount));
            InvokePropertyChanged(nameof(OpenCleaningCount));
            InvokePropertyChanged(nameof(OverallOpenCount));
            InvokePropertyChanged(nameof(Instance));

            ActiveStatusChanged?.Invoke(this);
        }

        private bool CanCleanGoogleCookies(object obj)
        {
            // Enabled only for an installed browser that is not running and has at least one
            // Google cookie, so a count of 0 disables the button.
            return IsInstalled && !IsActive && GoogleCookieCount > 0;
        }

        private void CleanGoogleCookies(object obj)
        {

            _log?.Info($"[CMD] Start cleaning cookies for {BrowserType}");

            // The command parameter must be the CookieButton, and without it the method logs and
            // returns without touching any button.
            if (obj is not CookieButton button)
            {
                _log?.Debug($"Missing CommandParameter for CookieButton ({BrowserType})");
                return;
            }

            // Marked busy on the calling thread before the work starts, and cleared in the
            // continuation.
            button.Processing = true;

            Task.Factory.StartNew(() =>
            {
                var resultList = new List<bool>();

                _log?.Info($"Processing {Profiles.Count} profiles...");

                // Every profile is cleaned even after one fails, because the results are collected
                // first and combined afterwards.
                foreach (var profile in Profiles)
                {
                    resultList.Add(profile.CleanGoogleCookies());
                }

                // All returns false if any profile fails, so [true, false, true] gives false, and
                // true when there are no profiles.
                return resultList.All(x => x);

            }).LogExceptions(_log).ContinueWith(task =>
            {
                // The continuation uses the caller's synchronization context, so the button update
                // and the re-query run on the UI thread, and the combined result is only logged.
                button.Processing = false;

                _log?.Info($"Task.Result = {task.Result}");

                CommandManager.InvalidateRequerySuggested();

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private bool CanCleanYouTubeCookies(object obj)
        {
            // Same check as for Google cookies, but based on the YouTube cookie count.
            return IsInstalled && !IsActive && YouTubeCookieCount > 0;
        }

        private void CleanYouTubeCookies(object obj)
        {

            _log?.Info("[CMD] Start cleaning YouTube cookies");

            if (obj is not CookieButton button)
            {
                _log?.Debug($"Missing CommandParameter for CookieButton ({BrowserType})");
                return;
            }

            button.Processing = true;

            // Mirrors the Google cleaning, calling CleanYouTubeCookies on every profile and
            // combining the results with All.
            Task.Factory.StartNew(() =>
            {
                var resultList = new List<bool>();

                _log?.Info($"Processing {Profiles.Count} profiles...");

                foreach (var profile in Profiles)
                {
                    resultList.Add(profile.CleanYouTubeCookies());
                }

                return resultList.All(x => x);

            }).LogExceptions(_log).ContinueWith(task =>
            {
                button.Processing = false;

                _log?.Info($"Task.Result = {task.Result}");

                CommandManager.InvalidateRequerySuggested();

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Schließt den ausgewählten Browser
        /// </summary>
        private void CloseBrowser(object obj)
        {
            // Runs on a background task with no continuation, so the caller gets no result, and a
            // browser type without a case here ends no process.
            Task.Factory.StartNew(() =>
            {
                _log?.Info(($"Closing all browser instances for '{BrowserType}'"));

                // Maps each browser type to its known process and passes the log to ExitProcess.
                switch (BrowserType)
                {
                    case BrowserType.GoogleChrome:
                        ProcessChecker.ExitProcess(KnownProcess.Chrome, _log);
                        break;
                    case BrowserType.Firefox:
                        ProcessChecker.ExitProcess(KnownProcess.Firefox, _log);
                        break;
                    case BrowserType.Edge:
                        ProcessChecker.ExitProcess(KnownProcess.Edge, _log);
                        break;
                    case BrowserType.Opera:
                        ProcessChecker.ExitProcess(KnownProcess.Opera, _log);
                        break;
                    case BrowserType.Brave:
                        ProcessChecker.ExitProcess(KnownProcess.Brave, _log);
                        break;
                    case BrowserType.Vivaldi:
                        ProcessChecker.ExitProcess(KnownProcess.Vivaldi, _log);
                        break;
                    case BrowserType.Yandex:
                        ProcessChecker.ExitProcess(KnownProcess.YandexBrowser, _log);
                        break;
                }
            });
        }

        public void OptimizeBrowserSettings()
        {
            // Delegates only when the merged settings were built, which means an installed browser
            // with profiles, and at least one setting is wrong.
            if (MergedBrowserSettingViewModels != null && WrongSettingsCount > 0)
            {
                _browserEntity.SetSettingsToPreferred();
            }
        }

        public void PerformCleaning()
        {
            // Delegates only when the merged cleanings were built and at least one cleaning is
            // open.
            if (MergedBrowserCleaningViewModels != null && OpenCleaningCount > 0)
            {
                _browserEntity.PerformCleaning();
            }
        }

        #endregion

        #region Cookies

        private int GetCookieCount()
        {
            if (Profiles == null)
            {
                return 0;
            }

            return Profiles.Sum(x => x.CookieCount);
        }

        private int GetGoogleCookieCount()
        {
            if (Profiles == null)
            {
                return 0;
            }

            return Profiles.Sum(x => x.GoogleCookieCount);
        }

        private int GetYouTubeCookieCount()
        {
            if (Profiles == null)
            {
                return 0;
            }

            return Profiles.Sum(x => x.YouTubeCookieCount);
        }

        /// <summary>
        /// Runs on the caller's thread, unlike the commands, and needs a non-null Profiles because
        /// foreach over null throws. Every profile is tried before the results are combined.
        /// </summary>
        public bool CleanCookies()
        {
            var resultList = new List<bool>();

            foreach (var profile in Profiles)
            {
                resultList.Add(profile.CleanCookies());
            }

            return resultList.All(x => x);
        }

        /// <summary>
        /// Synchronous version of the Google command's work, with the same all-profiles rule and
        /// the same result for an empty list.
        /// </summary>
        public bool CleanGoogleCookies()
        {
            var resultList = new List<bool>();

            foreach (var profile in Profiles)
            {
                resultList.Add(profile.CleanGoogleCookies());
            }

            return resultList.All(x => x);
        }

        public bool CleanYouTubeCookies()
        {
            var resultList = new List<bool>();

            foreach (var profile in Profiles)
            {
                resultList.Add(profile.CleanYouTubeCookies());
            }

            return resultList.All(x => x);
        }

        private void UpdateCookieCollections()
        {
            // Google lists are rebuilt before YouTube lists, each gathered from the current
            // Profiles.
            UpdateGoogleCookieCollections();
            UpdateYouTubeCookieCollections();
        }

        private void UpdateGoogleCookieCollections()
        {
            // New lists gather each profile's cookies in profile order, so duplicates across
            // profiles are kept.
            var cookies = new List<CookieListItem>();
            var protectedCookies = new List<CookieListItem>();

            foreach (var profile in Profiles)
            {
                cookies.AddRange(profile.GoogleCookies);
                protectedCookies.AddRange(profile.ProtectedGoogleCookies);
            }

            // The update is applied through the application dispatcher, and Invoke blocks the
            // caller until the bound lists have been changed on the UI thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                GoogleCookies.UpdateList(cookies);
                ProtectedGoogleCookies.UpdateList(protectedCookies);
            });
        }

        private void UpdateYouTubeCookieCollections()
        {
            var cookies = new List<CookieListItem>();
            var protectedCookies = new List<CookieListItem>();

            foreach (var profile in Profiles)
            {
                cookies.AddRange(profile.YouTubeCookies);
                protectedCookies.AddRange(profile.ProtectedYouTubeCookies);
            }

            // Same dispatcher rule as the Google lists, so it is safe to call from a background
            // thread only while the application dispatcher is running.
            Application.Current.Dispatcher.Invoke(() =>
            {
                YouTubeCookies.UpdateList(cookies);
                ProtectedYouTubeCookies.UpdateList(protectedCookies);
            });
        }
        #endregion

        public override string ToString()
        {
            // Includes only the browser type, so two view models of the same type print the same
            // text.
            return $"BrowserEntityViewModel - Type: {BrowserType.ToString()}";
        }
    }
}
