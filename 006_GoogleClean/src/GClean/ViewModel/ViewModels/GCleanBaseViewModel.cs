/*
 * Builds the root view model that holds one view model per browser and per Google product from the
 * library's entity manager, plus every page and dialog view model. Both entity collections are
 * filled before any child view model is constructed, so they are already set when each child
 * receives this root. The log, language, app info and telemetry service are passed to the children
 * that take them.
 */
using AbCommons.Models;
using AbCommons.ViewModels;
using AbLanguage.Interface;
using AbLog.Commons.Interfaces;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Models;
using GClean.Services;
using System.Collections.ObjectModel;


namespace GClean.ViewModel.ViewModels
{
    public class GCleanBaseViewModel : BaseViewModel
    {
        private readonly IAbLog _log;

        private readonly ILanguage _language;

        private readonly AppInformation _appInfo;

        private readonly TelemetryService _telemetryService;
        /// <summary>
        /// Set once by the init methods below, though the public setter lets other code replace the
        /// collection.
        /// </summary>
        public ObservableCollection<GoogleEntityViewModel> GoogleEntityViewModels { get; set; }
        public ObservableCollection<BrowserEntityViewModel> BrowserEntityViewModels { get; set; }


        public ProgressViewModel ProgressViewModel { get; private set; }

        public MainWindowViewModel MainWindowViewModel { get; private set; }

        public DashboardViewModel DashboardViewModel { get; private set; }

        public GRadarViewModel GRadarViewModel { get; private set; }

        public TrackingCookiesViewModel TrackingCookiesViewModel { get; set; }

        public YouTubeCookiesViewModel YouTubeCookiesViewModel { get; set; }

        #region Browser

        public GoogleChromeViewModel GoogleChromeViewModel { get; set; }

        #endregion

        #region GoogleEntities

        public GoogleEarthViewModel GoogleEarthViewModel { get; set; }

        public GoogleToolbarViewModel GoogleToolbarViewModel { get; set; }

        public GoogleAndMeViewModel GoogleAndMeViewModel { get; set; }

        #endregion

        public SecuritySuggestionViewModel SecuritySuggestionViewModel { get; set; }

        public CleaningSuggestionViewModel CleaningSuggestionViewModel { get; set; }

        public SettingsViewModel SettingsViewModel { get; set; }

        public GoogleChromeSyncWarningDialogViewModel GoogleChromeSyncWarningDialogViewModel { get; set; }

        public GRadarAutostartDialogViewModel GRadarAutostartDialogViewModel { get; set; }

        public BackupViewModel BackupViewModel { get; set; }

        public WizardViewModel WizardViewModel { get; set; }
        
        /// <summary>
        /// The order of construction matters: entity collections first, then the child view models,
        /// with ProgressViewModel last.
        /// </summary>
        public GCleanBaseViewModel(IAbLog log, ILanguage language, AppInformation appInfo, TelemetryService telemetryService)
        {
            _log = log;
            _telemetryService = telemetryService;
            _language = language;
            _appInfo = appInfo;

            // Google products are wrapped before browsers, and both must come before the children
            // that receive this.
            InitGoogleEntityViewModels();
            InitBrowserEntityViewModels();

            SecuritySuggestionViewModel = new SecuritySuggestionViewModel(this);
            CleaningSuggestionViewModel = new CleaningSuggestionViewModel(this);
            MainWindowViewModel = new MainWindowViewModel(this);
            DashboardViewModel = new DashboardViewModel(this);
            GRadarViewModel = new GRadarViewModel(this, _telemetryService);
            TrackingCookiesViewModel = new TrackingCookiesViewModel(this);
            YouTubeCookiesViewModel = new YouTubeCookiesViewModel(this);
            GoogleChromeViewModel = new GoogleChromeViewModel(this, _telemetryService);

            GoogleEarthViewModel = new GoogleEarthViewModel(this, _telemetryService);
            GoogleToolbarViewModel = new GoogleToolbarViewModel(this, _telemetryService);
            GoogleAndMeViewModel = new GoogleAndMeViewModel(this);

            // The only child created without a reference to this root.
            BackupViewModel = new BackupViewModel();
            SettingsViewModel = new SettingsViewModel(this);
            GoogleChromeSyncWarningDialogViewModel = new GoogleChromeSyncWarningDialogViewModel(this);
            GRadarAutostartDialogViewModel = new GRadarAutostartDialogViewModel(this);
            WizardViewModel = new WizardViewModel(this);
            // Created last and given the language and app info in addition to this root.
            ProgressViewModel = new ProgressViewModel(this, _language, _appInfo);
        }

        private void InitBrowserEntityViewModels()
        {
            var browserEntityViewModels = new ObservableCollection<BrowserEntityViewModel>();

            // Every browser the entity manager lists is wrapped, including browsers that are not
            // installed, whose view models have no profiles.
            foreach (var browserEntity in LibraryManager.Instance.EntityManager.Browser)
            {
                browserEntityViewModels.Add(new BrowserEntityViewModel(_log, browserEntity));
            }

            BrowserEntityViewModels = browserEntityViewModels;
        }

        private void InitGoogleEntityViewModels()
        {
            var googleEntityViewModels = new ObservableCollection<GoogleEntityViewModel>();

            // Each product is wrapped with the same shared log in entity manager order.
            foreach (var googleEntity in LibraryManager.Instance.EntityManager.GoogleProducts)
            {
                googleEntityViewModels.Add(new GoogleEntityViewModel(_log, googleEntity));
            }

            GoogleEntityViewModels = googleEntityViewModels;
        }
    }
}
