using System.Threading.Tasks;
using System.Windows.Input;
using AntiBrowserSpyLibrary.Cookies;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// A cookie tab of Google Chrome: how many cookies of one kind it holds, deleting them all
    /// (protected ones spared) and the cookie manager filtered for them.
    /// </summary>
    public abstract class CookiesTabViewModel : ViewModelBase
    {
        private int _cookieCount = -1;

        protected CookiesTabViewModel(GCleanBaseViewModel baseViewModel, BrowserCleaningType cleaningType)
        {
            BaseViewModel = baseViewModel;
            CleaningType = cleaningType;
            DeleteCookiesButton = new RelayCommand(o => DeleteCookies());
            CookieManagerButton = new RelayCommand(o => OpenCookieManager());
            RefreshButton = new RelayCommand(o => Refresh());
            if (!HelpProvider.IsDesign)
            {
                Refresh();
            }
        }

        public GCleanBaseViewModel BaseViewModel { get; }

        public BrowserCleaningType CleaningType { get; }

        /// <summary>
        /// -1 while counting.
        /// </summary>
        public int CookieCount
        {
            get { return _cookieCount; }
            private set
            {
                _cookieCount = value;
                OnPropertyChanged();
            }
        }

        public ICommand DeleteCookiesButton { get; }

        public ICommand CookieManagerButton { get; }

        public ICommand RefreshButton { get; }

        public void Refresh()
        {
            Task.Run(() => CookieCount = CookieManager.CountCookies(BrowserType.GoogleChrome, CleaningType));
        }

        /// <summary>
        /// Shows the progress overlay of the tab while the cookies are deleted.
        /// </summary>
        protected abstract void ShowProgressOverlay(bool show);

        private void DeleteCookies()
        {
            ShowProgressOverlay(true);
            Task.Run(() => CleaningManager.CleanOption(BrowserType.GoogleChrome, CleaningType, true))
                .ContinueWith(t =>
                {
                    CookieCount = CookieManager.CountCookies(BrowserType.GoogleChrome, CleaningType);
                    ShowProgressOverlay(false);
                });
        }

        private void OpenCookieManager()
        {
            new CookieManagerDialog(BrowserType.GoogleChrome, CleaningType).ShowDialog();
            Refresh();
        }
    }
}
