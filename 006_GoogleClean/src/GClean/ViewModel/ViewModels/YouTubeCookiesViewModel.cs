/*
 * Specialises the cookie panel for YouTube cookies. The count is the sum of YouTubeCookieCount
 * over installed browsers that are not active. Deletion runs on a background task while the main
 * window shows a progress overlay, which is hidden again on the UI thread. The constructor
 * subscribes to each installed browser's cookie and active-status events, so later changes
 * recompute the count through the base-class handlers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using AbTelemetry;

namespace GClean.ViewModel.ViewModels
{
    public class YouTubeCookiesViewModel : BaseCookiesViewModel
    {
        private const string CookiesView = "YouTubeCookies";

        public YouTubeCookiesViewModel(GCleanBaseViewModel gCleanBaseViewModel) : base(gCleanBaseViewModel, CookiesView)
        {
            InitCookieCount();
        }

        /// <summary>
        /// Adding through the CookieCount setter applies the cap at each step. For example, counts
        /// of 60 and 70 store 60 and then 99. Active browsers are skipped in the sum but are still
        /// subscribed to.
        /// </summary>
        private void InitCookieCount()
        {
            foreach (BrowserEntityViewModel browserEntity in _gCleanBaseViewModel.BrowserEntityViewModels.Where(x => x.IsInstalled))
            {
                if (!browserEntity.IsActive)
                {
                    CookieCount += browserEntity.YouTubeCookieCount;
                }
                browserEntity.CookiesChanged += OnCookiesChanged;
                browserEntity.ActiveStatusChanged += OnActiveStatusChanged;
            }
        }
        /// <summary>
        /// Recomputes by assignment rather than accumulation. Inactive browsers with 30 and 50
        /// cookies give 80, while 60 and 70 give 130, which is stored as 99.
        /// </summary>
        protected override void GetCookieCount()
        {
            CookieCount = _gCleanBaseViewModel.BrowserEntityViewModels.Where(x => x.IsInstalled && !x.IsActive).Sum(x => x.YouTubeCookieCount);
        }

        /// <summary>
        /// Unlike the base commands, this one expects the parameter to be a ListBox itself, and it
        /// is enabled only when that list box has items.
        /// </summary>
        protected override bool CanDeleteAllUnprotectedCookies(object obj)
        {
            return obj is ListBox listBox && listBox.HasItems;
        }
        /// <summary>
        /// Cleans only the selected browser. The continuation runs on the UI context to hide the
        /// overlay, whatever the task's outcome.
        /// </summary>
        protected override void DeleteAllUnprotectedCookies(object obj)
        {
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            Task.Factory.StartNew(() => SelectedBrowserEntityViewModel.CleanYouTubeCookies()).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        protected override bool CanDeleteAllCookies(object obj)
        {
            // Enabled when at least one installed, inactive browser has one or more YouTube
            // cookies.
            return _gCleanBaseViewModel.BrowserEntityViewModels.Any(x => x.IsInstalled && !x.IsActive && x.YouTubeCookieCount > 0);
        }
        protected override void DeleteAllCookies(object obj)
        {
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            // Cleans each installed, inactive browser in turn on a background thread.
            Task.Factory.StartNew(() =>
            {
                List<bool> results = new List<bool>();
                foreach (BrowserEntityViewModel browserEntity in _gCleanBaseViewModel.BrowserEntityViewModels.Where((x => x.IsInstalled && !x.IsActive)))
                {
                    results.Add(browserEntity.CleanYouTubeCookies());
                }
                return results;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false;
                CommandManager.InvalidateRequerySuggested();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
