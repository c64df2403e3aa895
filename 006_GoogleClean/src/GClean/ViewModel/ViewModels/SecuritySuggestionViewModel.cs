/*
 * Builds the bindable list of browser security settings from SuggestionManager.BaseSettings. Each
 * kept model is wrapped in a BaseSettingViewModel, and seventeen listed setting types are dropped.
 * The wizard looks up the saved-login and auto-fill entries in this Settings collection, so those
 * two types have to stay in the list. The reset command shows the main window's progress overlay,
 * flips every setting whose IsUserPreferredValue is true on a worker task, and hides the overlay
 * again on the calling thread's context.
 */
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    public class SecuritySuggestionViewModel : BaseViewModel
    {
        #region Fields
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;
        private ObservableCollection<BaseSettingViewModel> _settings;
        #endregion

        #region Properties
        public ObservableCollection<BaseSettingViewModel> Settings
        {
            get => _settings;
            set => SetProperty(ref _settings, value);
        }

        public ICommand ResetSecuritySuggestionsCommand { get; set; }
        #endregion

        #region Constructor
        public SecuritySuggestionViewModel(GCleanBaseViewModel gCleanBaseViewModel)
        {
            // At design time the constructor returns early, leaving Settings null and the reset
            // command unset.
            if (HelpProvider.IsDesign)
                return;

            _gCleanBaseViewModel = gCleanBaseViewModel;

            InitSettings();
            ResetSecuritySuggestionsCommand = new RelayCommand(ResetSecuritySuggestions);
        }
        #endregion

        #region Methods
        private void InitSettings()
        {
            var settings = new List<BaseSettingViewModel>();
            // The order of the source list is kept in the resulting collection.
            foreach (var baseSetting in SuggestionManager.BaseSettings)
            {
                // These seventeen types are left out of this list; every other setting is wrapped.
                if (baseSetting.BrowserSettingType == BrowserSettingType.BlockPersonalizedAds ||
                    baseSetting.BrowserSettingType == BrowserSettingType.BlockSocialPlugins ||
                    baseSetting.BrowserSettingType == BrowserSettingType.ClearWhenClose ||
                    baseSetting.BrowserSettingType == BrowserSettingType.KeepWhenClosingTabsAndWindows ||
                    baseSetting.BrowserSettingType == BrowserSettingType.EncryptedHTTPSVersion ||
                    baseSetting.BrowserSettingType == BrowserSettingType.DisableRevertingSecureConnection ||
                    baseSetting.BrowserSettingType == BrowserSettingType.DoNotShowWebhistoryInOmniboxAndStartPageAnymore ||
                    baseSetting.BrowserSettingType == BrowserSettingType.DisableWebhistory ||
                    baseSetting.BrowserSettingType == BrowserSettingType.PredictLoading ||
                    baseSetting.BrowserSettingType == BrowserSettingType.DisableSearchSuggest ||
                    baseSetting.BrowserSettingType == BrowserSettingType.PreloadPages ||
                    baseSetting.BrowserSettingType == BrowserSettingType.PredictSearchStartPage ||
                    baseSetting.BrowserSettingType == BrowserSettingType.DisableGoogleAlternateErrorPages ||
                    baseSetting.BrowserSettingType == BrowserSettingType.TranslationService ||
                    baseSetting.BrowserSettingType == BrowserSettingType.DragAndDropBackgroundPicture ||
                    baseSetting.BrowserSettingType == BrowserSettingType.OnlyMobileOptimizedPagesFromGoogleSearch ||
                    baseSetting.BrowserSettingType == BrowserSettingType.MetricsReporting)
                {
                    continue;
                }

                settings.Add(new BaseSettingViewModel(baseSetting));
            }

            // Assigned once through the property, so bindings get one change notification instead
            // of one per item.
            Settings = new ObservableCollection<BaseSettingViewModel>(settings);
        }
        private void ResetSecuritySuggestions(object obj)
        {
            AbstractApplication.Log?.Info("[CMD] Start resetting security suggestions");
            // Set on the calling thread before the work starts; the continuation below clears it.
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;
            // The reset runs off the calling thread; LogExceptions writes faults to the
            // application log.
            Task.Factory.StartNew(() =>
            {
                ResetSecuritySuggestions();
            }).LogExceptions(AbstractApplication.Log)
            .ContinueWith(task =>
            {
                // Runs on the synchronization context captured when the command ran. It is
                // attached without continuation options, so it is not limited to successful
                // completion.
                _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        public void ResetSecuritySuggestions()
        {
            // Each matching setting is flipped once through the dialog-free public toggle, so no
            // alignment dialog appears during the bulk reset.
            foreach (var setting in Settings.Where(x => x.IsUserPreferredValue))
                setting.ToggleSuggestion();
        }
        #endregion
    }
}
