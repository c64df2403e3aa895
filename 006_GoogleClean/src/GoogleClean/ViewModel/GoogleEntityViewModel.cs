using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AbProcessManager;
using AntiBrowserSpyLibrary.Cleaning;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls.Tab;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The tab of one Google program: whether it is installed and running, the cleanings of its
    /// traces and its options, each on its own or all at once.
    /// </summary>
    public class GoogleEntityViewModel : ViewModelBase<GoogleEntity>
    {
        public GoogleEntityViewModel(GCleanBaseViewModel baseViewModel, GoogleEntity googleEntity) : base(googleEntity)
        {
            BaseViewModel = baseViewModel;
            CleanAllButton = new RelayCommand(o => CleanAll());
            RefreshButton = new RelayCommand(o => Refresh());
            OptimizeSettingsButton = new RelayCommand(o => OptimizeSettings());
            ShowLongDescriptionButton = new RelayCommand(o => BrowserManager.GetSettingBaseByType(((GoogleSetting)o).SettingType).ShowLongDescriptionCommand.Execute(null));
            CloseProgramButton = new RelayCommand(o => Task.Run(() => BrowserCloser.CloseRunningBrowser(KnownProcess.InternetExplorer, false, 10)).ContinueWith(t => Refresh()));
            if (!HelpProvider.IsDesign)
            {
                Refresh();
            }
        }

        public GCleanBaseViewModel BaseViewModel { get; }

        public string Name => Model.Name;

        public bool IsInstalled => Model.IsInstalled;

        public bool IsActive => Model.IsActive;

        public ObservableCollection<GoogleCleaning> Cleanings => Model.Cleanings;

        public ObservableCollection<GoogleSetting> Settings => Model.Settings;

        public ICommand CleanAllButton { get; }

        public ICommand OptimizeSettingsButton { get; }

        /// <summary>
        /// Shows the long description of the setting it is handed on the settings page.
        /// </summary>
        public ICommand ShowLongDescriptionButton { get; }

        public ICommand RefreshButton { get; }

        /// <summary>
        /// Closes Internet Explorer, which hosts Google Toolbar.
        /// </summary>
        public ICommand CloseProgramButton { get; }

        public void Refresh()
        {
            Task.Run(() =>
            {
                Model.Refresh();
                OnPropertyChanged(nameof(IsInstalled));
                OnPropertyChanged(nameof(IsActive));
            });
        }

        private void CleanAll()
        {
            ShowProgressOverlay(true);
            Task.Run(() =>
            {
                foreach (var cleaning in Cleanings.Where(c => c.CleanNeeded == CleaningResult.Warning))
                {
                    cleaning.CleanCommand.Execute(null);
                }
            }).ContinueWith(t => ShowProgressOverlay(false));
        }

        private void OptimizeSettings()
        {
            ShowProgressOverlay(true);
            Task.Run(() => Model.SetSettingsToPreferred()).ContinueWith(t => ShowProgressOverlay(false));
        }

        private void ShowProgressOverlay(bool show)
        {
            switch (Model.GoogleType)
            {
                case GoogleType.Toolbar:
                    TabGoogleToolbar.Instance?.ShowProgressOverlay(show);
                    break;
                case GoogleType.DesktopSearchTool:
                    TabGoogleDesktop.Instance?.ShowProgressOverlay(show);
                    break;
                case GoogleType.GoogleEarth:
                    TabGoogleEarth.Instance?.ShowProgressOverlay(show);
                    break;
                case GoogleType.Picasa:
                    TabGooglePicasa.Instance?.ShowProgressOverlay(show);
                    break;
                case GoogleType.Updater:
                    TabGoogleUpdater.Instance?.ShowProgressOverlay(show);
                    break;
            }
        }
    }
}
