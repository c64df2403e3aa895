/*
 * Feeds the cookie manager dialog for one browser and one cleaning type. It loads all cookies and
 * protected cookies on the thread pool, filters them by a source substring chosen from the
 * cleaning type, and fills the two bound lists on the UI thread. Protect, unprotect and delete
 * hand cookies to CookieManager and then reload both lists, which also records that something
 * changed. On close, that record decides whether the static change event fires before the dialog
 * result is set.
 */
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using AntiBrowserSpyLibrary.Cookies;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls;

namespace GoogleClean.ViewModel
{
    public class CookieManagerViewModel : ViewModelBase
    {
        #region Deklaration
        /// <summary>
        /// Signature of the static change event; subscribers learn which browser and cleaning type
        /// the closed dialog was for.
        /// </summary>
        public delegate void CookiesChangeDelegate(BrowserType browserType, BrowserCleaningType browserCleaningType);

        public ICommand CloseButton { get; set; }
        public ICommand MarkAllCookiesButton { get; set; }
        public ICommand MarkAllProtectedCookiesButton { get; set; }
        public ICommand ProtectMarkedCookiesButton { get; set; }
        public ICommand UnprotectMarkedCookiesButton { get; set; }
        public ICommand DeleteUnprotectedCookiesButton { get; set; }

        public BrowserType BrowserType { get; set; }

        public BrowserCleaningType BrowserCleaningType { get; set; }

        /// <summary>
        /// Set by every refresh except the initial one, so only protect, unprotect or delete make
        /// Close raise the change event.
        /// </summary>
        private bool mCookieChanges;

        /// <summary>
        /// A lowercase substring matched against the lowercased cookie sources; an empty value
        /// means no filter.
        /// </summary>
        private readonly string mCookieSearchString;
        private ObservableCollection<CookieListItem> mCookieList;

        public ObservableCollection<CookieListItem> CookieList
        {
            get { return mCookieList; }
            set
            {
                mCookieList = value;
                OnPropertyChanged("CookieList");
            }
        }

        private ObservableCollection<CookieListItem> mProtectedCookieList;

        public ObservableCollection<CookieListItem> ProtectedCookieList
        {
            get { return mProtectedCookieList; }
            set
            {
                mProtectedCookieList = value;
                OnPropertyChanged("ProtectedCookieList");
            }
        }

        /// <summary>
        /// Static, so one subscription receives the changes from every dialog instance.
        /// </summary>
        public static event CookiesChangeDelegate CookieManagerCookiesChanged;
        #endregion

        public CookieManagerViewModel(
            BrowserType browserType, 
            BrowserCleaningType browserCleaningType
            )
        {
            // In the designer nothing is loaded and the commands stay null.
            if (HelpProvider.IsDesign)
                return;
            
            BrowserType = browserType;
            BrowserCleaningType = browserCleaningType;

            switch (browserCleaningType)
            {
                case BrowserCleaningType.Cookies_Google:
                    mCookieSearchString = "google";
                    break;
                case BrowserCleaningType.Cookies_Youtube:
                    mCookieSearchString = "youtube";
                    break;
                default:
                    mCookieSearchString = "";
                    break;
            }

            // Passing init=true loads the lists without counting as a change.
            RefreshCookies(true);
            InitCommands();
        }

        private void RefreshCookies(bool init=false)
        {
            if (!init)
                mCookieChanges = true;

            // Both lists are replaced by empty ones at once and filled later, so the dialog shows
            // empty lists until loading is done. Each load fills only the lists it created, so a
            // load still running from an earlier refresh adds nothing to the current ones.
            CookieList = new ObservableCollection<CookieListItem>();
            ProtectedCookieList = new ObservableCollection<CookieListItem>();
            ObservableCollection<CookieListItem> cookieList = CookieList;
            ObservableCollection<CookieListItem> protectedCookieList = ProtectedCookieList;

            ThreadPool.QueueUserWorkItem(d =>
            {
                // Both lookups run off the UI thread; only the adding below is sent to the
                // dispatcher, because the collections are bound to the dialog.
                ObservableCollection<CookieListItem> allCookiesList = CookieManager.RefreshAndGetCookieLists(BrowserType);
                ObservableCollection<CookieListItem> allProtectedCookieList = CookieManager.GetProtectedCookieList(BrowserType, false);

                Application.Current.Dispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    foreach (CookieListItem cookie in allCookiesList)
                    {
                        if (string.IsNullOrWhiteSpace(mCookieSearchString) || cookie.Source.ToLower().Contains(mCookieSearchString))
                            cookieList.Add(cookie);
                    }

                    foreach (CookieListItem protectedCookie in allProtectedCookieList)
                    {
                        if (string.IsNullOrWhiteSpace(mCookieSearchString) || protectedCookie.Source.ToLower().Contains(mCookieSearchString))
                            protectedCookieList.Add(protectedCookie);
                    }
                }));
            });
        }

        #region Init
        private void InitCommands()
        {
            CloseButton = new RelayCommand(Close);
            MarkAllCookiesButton = new RelayCommand(MarkAllCookies);
            MarkAllProtectedCookiesButton = new RelayCommand(MarkAllProtectedCookies);

            ProtectMarkedCookiesButton = new RelayCommand(ProtectMarkedCookies);
            UnprotectMarkedCookiesButton = new RelayCommand(UnprotectMarkedCookies);
            DeleteUnprotectedCookiesButton = new RelayCommand(DeleteUnprotectedCookies);
        }
        #endregion

        #region Commands
        private void Close(object obj)
        {
            if (CookieManagerCookiesChanged != null && mCookieChanges)
                CookieManagerCookiesChanged.Invoke(BrowserType, BrowserCleaningType);

            // Setting DialogResult ends the modal dialog.
            CookieManagerDialog.Handle.DialogResult = true;
        }

        private void MarkAllCookies(object obj)
        {
            // Works on the items the dialog's list box holds rather than on the view model
            // collection.
            foreach (CookieListItem cookie in CookieManagerDialog.Handle.CookieListBox.Items)
            {
                cookie.IsChecked = true;
            }
        }

        private void MarkAllProtectedCookies(object obj)
        {
            foreach (CookieListItem cookie in CookieManagerDialog.Handle.ProtectedCookieListBox.Items)
            {
                cookie.IsChecked = true;
            }
        }

        private void ProtectMarkedCookies(object obj)
        {
            // Only checked items of the unprotected list are collected. An empty selection still
            // reaches ProtectCookies and triggers a reload.
            ObservableCollection<CookieListItem> markedCookies = new ObservableCollection<CookieListItem>();

            foreach (CookieListItem cookie in CookieManagerDialog.Handle.CookieListBox.Items)
            {
                if (cookie.IsChecked)
                    markedCookies.Add(cookie);
            }

            CookieManager.ProtectCookies(markedCookies, BrowserType);
            RefreshCookies();
        }

        private void UnprotectMarkedCookies(object obj)
        {
            ObservableCollection<CookieListItem> markedCookies = new ObservableCollection<CookieListItem>();

            foreach (CookieListItem cookie in CookieManagerDialog.Handle.ProtectedCookieListBox.Items)
            {
                if (cookie.IsChecked)
                    markedCookies.Add(cookie);
            }

            CookieManager.UnProtectCookies(markedCookies, BrowserType);
            RefreshCookies();
        }

        private void DeleteUnprotectedCookies(object obj)
        {
            // Passes the whole current CookieList, checked or not, so every cookie in the filtered
            // list is deleted. While a load is still running, the list holds only what has been
            // added so far.
            CookieManager.DeleteCookies(CookieList, BrowserType);
            RefreshCookies();
        }
        #endregion
    }
}
