/*
 * Builds the dashboard's progress summary for Google Chrome and the installed Google apps. Refresh
 * first counts every available option, then rebuilds four lists that split settings and cleanings
 * into open and optimized entries. It takes the optimized and not optimized counts from the sizes
 * of the open lists, then turns them into a percentage with a matching label. The constructor runs
 * one Refresh and then hooks entity, cookie cleaning and language events; every entity or cookie
 * event triggers a full Refresh, while a language change only rebuilds the label.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using AbCommons.Helper;
using AbCommons.Models;
using AbCommons.ViewModels;
using AbDefault;
using AbLanguage;
using AbLanguage.Interface;
using AbLanguage.Model;
using AbLog.Commons;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons;
using GClean.Commons.Controls;
using GClean.Model;
using Application = System.Windows.Application;
using Task = System.Threading.Tasks.Task;

namespace GClean.ViewModel.ViewModels
{
    public class ProgressViewModel : BaseViewModel
    {
        #region Private Fields

        /// <summary>
        /// Supplies the browser entities, the Google app entities and the cleaning suggestions that
        /// the two cookie items are taken from.
        /// </summary>
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;
        private readonly ILanguage _language;
        private const int GRadarMultiplicator = 0;
        private int _allAvailableOptions;
        /// <summary>
        /// Found once in the constructor by cleaning type, and null when no suggestion has that
        /// type. GetAllAvailableOptions and UpdateCleaningOptions check for null before reading it;
        /// the YouTube field below is handled the same way.
        /// </summary>
        private BaseCleaningViewModel _googleCookiesBase;
        private int _notOptimizedOptionsCount;
        private int _optimizedOptionsCount;
        private double _overallProgress;
        /// <summary>
        /// Scale for the optimized ratio in CalculateProgress; at 100 it makes OverallProgress a
        /// percentage.
        /// </summary>
        private int _overallSettingsMultiplicator;
        private bool _isWebsiteVersion;
        private BaseCleaningViewModel _youTubeCookiesBase;

        #endregion Private Fields

        #region Public Properties

        public ObservableCollection<DashboardEntity> OpenCleaningsList { get; set; } = new ObservableCollection<DashboardEntity>();

        public ObservableCollection<DashboardEntity> OpenSettingsList { get; set; } = new ObservableCollection<DashboardEntity>();

        public ObservableCollection<DashboardEntity> OptimizedCleaningsList { get; set; } = new ObservableCollection<DashboardEntity>();

        public ObservableCollection<DashboardEntity> OptimizedSettingsList { get; set; } = new ObservableCollection<DashboardEntity>();

        /// <summary>
        /// The label is rebuilt only when SetProperty reports a real change, so assigning the same
        /// value again does not translate it again.
        /// </summary>
        public double OverallProgress
        {
            get { return _overallProgress; }
            set
            {
                if (SetProperty(ref _overallProgress, value))
                {
                    SetProgressLabel();
                }
            }
        }

        public int AllAvailableOptions
        {
            get => _allAvailableOptions;
            set => SetProperty(ref _allAvailableOptions, value);
        }

        public int OptimizedOptionsCount
        {
            get => _optimizedOptionsCount;
            set => SetProperty(ref _optimizedOptionsCount, value);
        }

        public int NotOptimizedOptionsCount
        {
            get => _notOptimizedOptionsCount;
            set => SetProperty(ref _notOptimizedOptionsCount, value);
        }

        public bool IsWebsiteVersion
        {
            get => _isWebsiteVersion;
            set => SetProperty(ref _isWebsiteVersion, value);
        }

        /// <summary>
        /// Its setter raises no notification; SetProgressLabel raises the change itself after
        /// assigning a new value.
        /// </summary>
        public string ProgressLabel { get; set; }

        #endregion Public Properties

        #region Constructors

        public ProgressViewModel(GCleanBaseViewModel gCleanBaseViewModel, ILanguage language, AppInformation appInfo)
        {
            _gCleanBaseViewModel = gCleanBaseViewModel;
            _language = language;
            _googleCookiesBase = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers);
            _youTubeCookiesBase = _gCleanBaseViewModel.CleaningSuggestionViewModel.Cleanings.FirstOrDefault(x => x.BrowserCleaningType == BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers);
            // A null appInfo counts as not the website version.
            IsWebsiteVersion = appInfo?.Purpose == Purpose.WebsiteVersion;

            // This must run before the first Refresh. CalculateProgress multiplies by this field,
            // which would still be 0 and give 0 progress whenever options exist.
            CalculateSettingsMultiplicator();
            Refresh();
            // Handlers attach after the initial Refresh. Entities that are not installed at this
            // point never get them.
            InitListener();
        }

        private void CalculateSettingsMultiplicator()
        {
            _overallSettingsMultiplicator = 100;
        }

        #endregion Constructors

        #region Private Methods

        private void SetProgressLabel()
        {
            // Only exactly 100 selects the fully optimized text; for example, 15 of 20 options
            // gives 75 and the improved text.
            ProgressLabel = AbstractApplication.Language.GetTranslation(OverallProgress == 100
                ? "GClean.Dashboard.Optimized"
                : "GClean.Dashboard.HaveBeenImproved");

            InvokePropertyChanged(nameof(ProgressLabel));
        }

        private void InitListener()
        {
            // Browser entities also report profile and cookie changes, which move the cookie items
            // between the lists. Google app entities only report status and count changes.
            foreach (var entityViewModel in _gCleanBaseViewModel.BrowserEntityViewModels.Where(x => x.IsInstalled))
            {
                entityViewModel.ActiveStatusChanged += EntityViewModel_ActiveStatusChanged;
                entityViewModel.ProfilesChanged += EntityViewModel_ProfilesChanged;
                entityViewModel.OpenCleaningCountChanged += EntityViewModel_OpenCleaningCountChanged;
                entityViewModel.WrongSettingsCountChanged += EntityViewModel_WrongSettingsCountChanged;
                entityViewModel.CookiesChanged += EntityViewModel_CookiesChanged;
            }

            foreach (var entityViewModel in _gCleanBaseViewModel.GoogleEntityViewModels.Where(x => x.IsInstalled))
            {
                entityViewModel.ActiveStatusChanged += EntityViewModel_ActiveStatusChanged;
                entityViewModel.OpenCleaningCountChanged += EntityViewModel_OpenCleaningCountChanged;
                entityViewModel.WrongSettingsCountChanged += EntityViewModel_WrongSettingsCountChanged;
            }

            // Any property change on either cookie cleaning triggers a full Refresh, since its
            // PreferredValue decides whether the cookie item is counted and listed.
            _googleCookiesBase.PropertyChanged += CookiesBase_PropertyChanged;
            _youTubeCookiesBase.PropertyChanged += CookiesBase_PropertyChanged;
            _language.LanguageChanged += OnLanguageChanged;
        }

        /// <summary>
        /// Only the label is translated again; the lists and counts are left as they are.
        /// </summary>
        private void OnLanguageChanged(LanguageMeta l)
        {
            SetProgressLabel();
        }

        /// <summary>
        /// This handler and the event handlers after it ignore their arguments and rebuild
        /// everything through Refresh.
        /// </summary>
        private void CookiesBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Refresh();
        }

        private void EntityViewModel_WrongSettingsCountChanged(object sender, int oldValue, int newValue)
        {
            Refresh();
        }

        private void EntityViewModel_OpenCleaningCountChanged(object sender, int oldValue, int newValue)
        {
            Refresh();
        }

        private void EntityViewModel_CookiesChanged(object sender)
        {
            Refresh();
        }

        private void EntityViewModel_ProfilesChanged(object sender, List<BrowserProfile> addedProfiles, List<BrowserProfile> removedProfiles)
        {
            Refresh();
        }

        private void EntityViewModel_ActiveStatusChanged(object sender)
        {
            Refresh();
        }

        /// <summary>
        /// Order matters here. The total comes first, the lists are rebuilt next, the counts read
        /// the open list sizes, and CalculateProgress uses those counts last. For example, 20
        /// options with 3 open settings and 2 open cleanings gives 15 optimized, 5 not optimized
        /// and 75 progress.
        /// </summary>
        private void Refresh()
        {
            AllAvailableOptions = GetAllAvailableOptions();
            UpdateSettings();
            UpdateCleaningOptions();
            OptimizedOptionsCount = AllAvailableOptions - OpenSettingsList.Count - OpenCleaningsList.Count;
            NotOptimizedOptionsCount = AllAvailableOptions - OptimizedOptionsCount;
            CalculateProgress();
        }

        private int GetAllAvailableOptions()
        {
            var result = 0;

            // One extra option is counted when HelpProvider reports a Windows version older than
            // 8. No open entry is ever added for it, so it always lands in the optimized count.
            result += HelpProvider.IsWindows8OrHigher() ? 0 : 1;

            // Each cookie cleaning counts only when the user chose to clean it, matching the only
            // case in which UpdateCleaningOptions lists it.
            if (_googleCookiesBase != null && _googleCookiesBase.PreferredValue == CleaningResult.Clean)
            {
                result++;
            }

            if (_youTubeCookiesBase != null && _youTubeCookiesBase.PreferredValue == CleaningResult.Clean)
            {
                result++;
            }

            // Only the first GoogleChrome entity that is installed and not active counts. Its
            // totals come from the managers' type lists for that browser, not from the entity's
            // own view models.
            var firstBrowserEntityViewModel = _gCleanBaseViewModel.BrowserEntityViewModels.FirstOrDefault(x => x.BrowserType == BrowserType.GoogleChrome && x.IsInstalled && !x.IsActive);
            if (firstBrowserEntityViewModel != null)
            {
                result += SettingManager.GetSettingTypesForBrowserType(firstBrowserEntityViewModel.BrowserType).Count;
                result += CleaningManager.GetCleaningTypesForBrowserType(firstBrowserEntityViewModel.BrowserType).Count;
            }

            // Each Google app that is installed and not active adds its own setting and cleaning
            // counts.
            foreach (var googleAppEntityViewModel in _gCleanBaseViewModel.GoogleEntityViewModels.Where(x => x.IsInstalled && !x.IsActive))
            {
                result += googleAppEntityViewModel.Settings.Count;
                result += googleAppEntityViewModel.Cleanings.Count;
            }

            return result;
        }

        /// <summary>
        /// Every setting at its preferred value goes to the optimized list and every other one to
        /// the open list. The open list's size is therefore the number of settings still to change.
        /// </summary>
        private void UpdateSettings()
        {
            //Clear Settings
            ViewHelper.ExecuteOnGuiThread(OpenSettingsList.Clear);
            ViewHelper.ExecuteOnGuiThread(OptimizedSettingsList.Clear);

            // Chrome settings and Google app settings are guarded separately, so an exception in
            // one is logged and the other still runs. Entries added before the exception stay in
            // the list.
            try
            {
                //Browser Settings
                var firstBrowserEntityViewModel = _gCleanBaseViewModel.BrowserEntityViewModels.FirstOrDefault(x => x.BrowserType == BrowserType.GoogleChrome && x.IsInstalled && !x.IsActive);
                if (firstBrowserEntityViewModel?.MergedBrowserSettingViewModels != null)
                {
                    foreach (var mergedBrowserSettingViewModel in firstBrowserEntityViewModel.MergedBrowserSettingViewModels)
                    {
                        if (mergedBrowserSettingViewModel.IsSetToPreferredValue)
                        {
                            AddEntity(new DashboardEntity
                            {
                                BrowserType = mergedBrowserSettingViewModel.BrowserType,
                                BrowserSettingType = mergedBrowserSettingViewModel.SettingType,
                                Name = mergedBrowserSettingViewModel.Title
                            }, OptimizedSettingsList);
                        }
                        else
                        {
                            AddEntity(new DashboardEntity
                            {
                                BrowserType = mergedBrowserSettingViewModel.BrowserType,
                                BrowserSettingType = mergedBrowserSettingViewModel.SettingType,
                                Name = mergedBrowserSettingViewModel.Title
                            }, OpenSettingsList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AbstractApplication.Log?.Error("Error while getting open settings count for Google Chrome", ex);
            }

            //Google App Settings
            try
            {
                foreach (var googleApp in _gCleanBaseViewModel.GoogleEntityViewModels.Where(x => x.IsInstalled && !x.IsActive))
                {
                    if (googleApp?.Settings != null)
                    {
                        foreach (var googleSettingViewModel in googleApp.Settings)
                        {
                            if (googleSettingViewModel.IsSetToPreferredValue)
                            {
                                AddEntity(new DashboardEntity
                                {
                                    GoogleType = googleSettingViewModel.GoogleType,
                                    GoogleSettingType = googleSettingViewModel.GoogleSettingType,
                                    Name = googleSettingViewModel.Title
                                }, OptimizedSettingsList);
                            }
                            else
                            {
                                AddEntity(new DashboardEntity
                                {
                                    GoogleType = googleSettingViewModel.GoogleType,
                                    GoogleSettingType = googleSettingViewModel.GoogleSettingType,
                                    Name = googleSettingViewModel.Title
                                }, OpenSettingsList);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AbstractApplication.Log?.Error("Error while getting open settings count for Google applications", ex);
            }
        }

        /// <summary>
        /// A cleaning is open only when it is not at its preferred value and its result is Clean.
        /// Every other case, including any other result, goes to the optimized list.
        /// </summary>
        private void UpdateCleaningOptions()
        {
            //Clear Cleanings
            ViewHelper.ExecuteOnGuiThread(OpenCleaningsList.Clear);
            ViewHelper.ExecuteOnGuiThread(OptimizedCleaningsList.Clear);

            //Browser Cleanings
            var firstBrowserEntityViewModel = _gCleanBaseViewModel.BrowserEntityViewModels.FirstOrDefault(x =>
                x.BrowserType == BrowserType.GoogleChrome && x.IsInstalled && !x.IsActive);
            if (firstBrowserEntityViewModel?.MergedBrowserCleaningViewModels != null)
            {
                foreach (var mergedBrowserCleaningViewModel in firstBrowserEntityViewModel.MergedBrowserCleaningViewModels)
                {
                    if (!mergedBrowserCleaningViewModel.IsSetToPreferredValue &&
                        mergedBrowserCleaningViewModel.Value == CleaningResult.Clean)
                    {
                        AddEntity(new DashboardEntity
                        {
                            BrowserType = mergedBrowserCleaningViewModel.BrowserType,
                            BrowserCleaningType = mergedBrowserCleaningViewModel.CleaningType,
                            Name = mergedBrowserCleaningViewModel.Title
                        }, OpenCleaningsList);
                    }
                    else
                    {
                        AddEntity(new DashboardEntity
                        {
                            BrowserType = mergedBrowserCleaningViewModel.BrowserType,
                            BrowserCleaningType = mergedBrowserCleaningViewModel.CleaningType,
                            Name = mergedBrowserCleaningViewModel.Title
                        }, OptimizedCleaningsList);
                    }
                }
            }


            //Google Cleanings
            foreach (var googleViewModel in _gCleanBaseViewModel.GoogleEntityViewModels.Where(x =>
                x.IsInstalled && !x.IsActive))
            {
                if (googleViewModel?.Cleanings != null)
                {
                    foreach (var googleCleaningViewModel in googleViewModel.Cleanings)
                    {
                        if (!googleCleaningViewModel.IsSetToPreferredValue && googleCleaningViewModel.Value == CleaningResult.Clean)
                        {
                            AddEntity(new DashboardEntity
                            {
                                GoogleType = googleCleaningViewModel.GoogleType,
                                GoogleCleaningType = googleCleaningViewModel.GoogleCleaningType,
                                Name = googleCleaningViewModel.Title
                            }, OpenCleaningsList);
                        }
                        else
                        {
                            AddEntity(new DashboardEntity
                            {
                                GoogleType = googleCleaningViewModel.GoogleType,
                                GoogleCleaningType = googleCleaningViewModel.GoogleCleaningType,
                                Name = googleCleaningViewModel.Title
                            }, OptimizedCleaningsList);
                        }
                    }
                }
            }

            //Google Cookies Cleanings
            if (_googleCookiesBase != null && _googleCookiesBase.PreferredValue == CleaningResult.Clean)
            {
                if (_gCleanBaseViewModel.BrowserEntityViewModels.Any(x => x.GoogleCookieCount > 0))
                {
                    AddEntity(new DashboardEntity
                    {
                        BrowserCleaningType = BrowserCleaningType.AllGoogleCookies,
                        Name = _googleCookiesBase.Title
                    }, OpenCleaningsList);
                }
                else
                {
                    AddEntity(new DashboardEntity
                    {
                        BrowserCleaningType = BrowserCleaningType.AllGoogleCookies,
                        Name = _googleCookiesBase.Title
                    }, OptimizedCleaningsList);
                }
            }
            // The same rule applies to the YouTube cookie item, using each entity's
            // YouTubeCookieCount.
            if (_youTubeCookiesBase != null && _youTubeCookiesBase.PreferredValue == CleaningResult.Clean)
            {
                if (_gCleanBaseViewModel.BrowserEntityViewModels.Any(x => x.YouTubeCookieCount > 0))
                {
                    AddEntity(new DashboardEntity
                    {
                        BrowserCleaningType = BrowserCleaningType.AllYoutubeCookies,
                        Name = _youTubeCookiesBase.Title
                    }, OpenCleaningsList);
                }
                else
                {
                    AddEntity(new DashboardEntity
                    {
                        BrowserCleaningType = BrowserCleaningType.AllYoutubeCookies,
                        Name = _youTubeCookiesBase.Title
                    }, OptimizedCleaningsList);
                }
            }
        }

        /// <summary>
        /// Adds through Application.Current.Dispatcher.Invoke when Dispatcher.CurrentDispatcher
        /// belongs to the current thread; otherwise adds directly on the calling thread.
        /// </summary>
        private void AddEntity(DashboardEntity dashboardEntity, ObservableCollection<DashboardEntity> list)
        {
            if (Dispatcher.CurrentDispatcher.Thread == Thread.CurrentThread)
            {
                Application.Current.Dispatcher.Invoke(() => { list.Add(dashboardEntity); });
            }
            else
            {
                list.Add(dashboardEntity);
            }
        }

        /// <summary>
        /// Divides the optimized count by the total and scales it by the multiplier. For example,
        /// 15 of 20 gives 0.75 × 100 = 75; the cast to double stops integer division from
        /// truncating the ratio to 0.
        /// </summary>
        private void CalculateProgress()
        {
            double overallSettingsPercentage = 0;

            if (AllAvailableOptions > 0)
            {
                overallSettingsPercentage = (double)OptimizedOptionsCount / AllAvailableOptions * _overallSettingsMultiplicator;
            }
            else
            {
                // With no options at all, the dashboard shows full progress instead of dividing by
                // zero.
                overallSettingsPercentage = 100.0;
            }

            OverallProgress = overallSettingsPercentage;
        }

        #endregion Private Methods
    }
}
