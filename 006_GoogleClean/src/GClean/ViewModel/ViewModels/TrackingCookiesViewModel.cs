/*
 * Counts and deletes Google cookies across the installed browsers listed by the shared
 * GCleanBaseViewModel. The count sums GoogleCookieCount over installed browsers that are not
 * active, both at construction and whenever GetCookieCount recomputes it. Change events from every
 * installed browser are subscribed at construction. Deleting either cleans the selected browser or
 * every installed, inactive browser on a worker task, and the main window's progress overlay is
 * shown until the task ends.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using AntiBrowserSpyLibrary.Utils;

namespace GClean.ViewModel.ViewModels {
    public class TrackingCookiesViewModel : BaseCookiesViewModel {
        #region PrivateVariables

        private const string CookiesView = "TrackingCookies";

        #endregion

        #region Init

        public TrackingCookiesViewModel(GCleanBaseViewModel gCleanBaseViewModel) : base(gCleanBaseViewModel, CookiesView) {
            InitCookieCount();
        }

        private void InitCookieCount() {
            // Adds to CookieCount rather than assigning it; active browsers are subscribed to but
            // not counted.
            foreach (var browserEntityViewModel in _gCleanBaseViewModel.BrowserEntityViewModels.Where(x => x.IsInstalled)) {
                if (!browserEntityViewModel.IsActive)
                    CookieCount += browserEntityViewModel.GoogleCookieCount;

                browserEntityViewModel.CookiesChanged += OnCookiesChanged;
                browserEntityViewModel.ActiveStatusChanged += OnActiveStatusChanged;
            }
        }

        protected override void GetCookieCount() {
            // Recomputes from scratch: installed inactive browsers with 5 and 2 cookies and an
            // active one with 4 give 7.
            CookieCount = _gCleanBaseViewModel.BrowserEntityViewModels.Where(x => x.IsInstalled && !x.IsActive).Sum(x => x.GoogleCookieCount);
        }

        #endregion

        #region DeleteUnprotected

        protected override bool CanDeleteAllUnprotectedCookies(object obj) {
            // Enabled only when the parameter is a ListBox with items; a null parameter or any
            // other parameter disables it.
            return (obj as ListBox)?.HasItems == true;
        }

        protected override void DeleteAllUnprotectedCookies(object obj) {
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            // Only the selected browser is cleaned, and the overlay is hidden whether or not the
            // cleaning throws.
            Task.Factory.StartNew(() => SelectedBrowserEntityViewModel.CleanGoogleCookies()).LogExceptions(AbstractApplication.Log).ContinueWith(_ => {
                _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        #region DeleteAll

        protected override bool CanDeleteAllCookies(object obj) {
            // Enabled when at least one installed, inactive browser still has Google cookies,
            // which is the same set DeleteAllCookies cleans.
            return _gCleanBaseViewModel.BrowserEntityViewModels.Any(x => x.IsInstalled && !x.IsActive && x.GoogleCookieCount > 0);
        }

        protected override void DeleteAllCookies(object obj) {
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            Task.Factory.StartNew(() => {
                    var ret = new System.Collections.Generic.List<bool>();

                    // Browsers are cleaned one after another, and each success flag is collected
                    // into the task result; the later requery re-checks the delete commands
                    // against the new counts.
                    foreach (BrowserEntityViewModel entity in _gCleanBaseViewModel.BrowserEntityViewModels.Where(x => x.IsInstalled && !x.IsActive))
                        ret.Add(entity.CleanGoogleCookies());

                    return ret;
                })
                .LogExceptions(AbstractApplication.Log)
                .ContinueWith(_ => {
                    _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false;
                    CommandManager.InvalidateRequerySuggested();
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion
    }
}
