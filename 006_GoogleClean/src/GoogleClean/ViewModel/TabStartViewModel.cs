/*
 * Runs the start page's quick clean: up to three optional steps, chosen by bound check boxes, on a
 * background task while the start tab shows a progress overlay. Chrome's Google and YouTube
 * cookies are cleaned through CleaningManager. Index.dat deletion starts IndexDatFileDeleter.exe
 * from the program folder with the argument "gc". When the task ends, the cookie tabs of the
 * shared GCleanBaseViewModel are refreshed so their counts match, and the overlay is hidden.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using AbSettings;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls.Tab;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The start page: the security summary and the quick cleaning of Google and YouTube cookies
    /// and of the index.dat files (done by IndexDatFileDeleter in the GoogleClean look).
    /// </summary>
    public class TabStartViewModel : ViewModelBase
    {
        /// <summary>
        /// Both cookie options start checked and index.dat deletion starts unchecked, so the quick
        /// clean button is enabled from the start.
        /// </summary>
        private bool _cleanGoogleCookies = true;
        private bool _cleanYouTubeCookies = true;
        private bool _deleteIndexDat;

        public TabStartViewModel(GCleanBaseViewModel baseViewModel)
        {
            BaseViewModel = baseViewModel;
            // CanExecute is false only when all three options are off.
            QuickCleanButton = new RelayCommand(o => QuickClean(), o => CleanGoogleCookies || CleanYouTubeCookies || DeleteIndexDat);
        }

        public GCleanBaseViewModel BaseViewModel { get; }

        public bool CleanGoogleCookies
        {
            get { return _cleanGoogleCookies; }
            set
            {
                _cleanGoogleCookies = value;
                OnPropertyChanged();
            }
        }

        public bool CleanYouTubeCookies
        {
            get { return _cleanYouTubeCookies; }
            set
            {
                _cleanYouTubeCookies = value;
                OnPropertyChanged();
            }
        }

        public bool DeleteIndexDat
        {
            get { return _deleteIndexDat; }
            set
            {
                _deleteIndexDat = value;
                OnPropertyChanged();
            }
        }

        public ICommand QuickCleanButton { get; }

        private void QuickClean()
        {
            TabStart.Instance?.ShowProgressOverlay(true, "Progress_Title_PerformAction");
            Task.Run(() =>
            {
                // The flags are read inside the task when each step runs, not when the button was
                // pressed.
                if (CleanGoogleCookies)
                {
                    CleaningManager.CleanOption(BrowserType.GoogleChrome, BrowserCleaningType.Cookies_Google, true);
                }

                if (CleanYouTubeCookies)
                {
                    CleaningManager.CleanOption(BrowserType.GoogleChrome, BrowserCleaningType.Cookies_Youtube, true);
                }

                if (DeleteIndexDat)
                {
                    // Catching here keeps a failed start of the deleter from faulting the task.
                    // The cookie steps before it have already run by then.
                    try
                    {
                        ExternalProcessStarter.StartExternalProcess(Path.Combine(AppContext.BaseDirectory, "IndexDatFileDeleter.exe"), "gc");
                    }
                    catch (Exception ex)
                    {
                        G.log(ex);
                    }
                }
            }).ContinueWith(t =>
            {
                // A ContinueWith with no options runs however the task ended, so the refresh and
                // the hiding of the overlay follow a faulted task too.
                BaseViewModel.TabGoogleCookiesViewModel.Refresh();
                BaseViewModel.TabYouTubeCookiesViewModel.Refresh();
                TabStart.Instance?.ShowProgressOverlay(false);
            });
        }
    }
}
