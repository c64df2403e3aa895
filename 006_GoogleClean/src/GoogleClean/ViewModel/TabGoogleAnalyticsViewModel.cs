/*
 * Offers a toggle that blocks or unblocks Google Analytics through GoogleAnalyticsManager, behind
 * a confirmation dialog. The toggle command opens a GoogleAnalyticsDialog whose data context is
 * this view model, so the dialog's buttons bind back to ProceedButton and CancelButton. Both
 * commands close the dialog through GoogleAnalyticsDialog.Instance. Proceed asks for the opposite
 * of the current state and then reads the state again, so IsBlocked shows what the manager reports
 * rather than what was requested.
 */
using System;
using System.Windows.Input;
using AbSettings;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// Blocking Google Analytics through the hosts file, after the user confirms the warning.
    /// Windows 8 and later restore the hosts entries of well-known sites, so there it is not
    /// offered.
    /// </summary>
    public class TabGoogleAnalyticsViewModel : ViewModelBase
    {
        private bool _isBlocked;

        public TabGoogleAnalyticsViewModel(GCleanBaseViewModel baseViewModel)
        {
            BaseViewModel = baseViewModel;
            // IsSupported is fixed at construction. On Windows 8 and later the toggle command's
            // CanExecute always stays false.
            IsSupported = !HelpProvider.IsWindows8OrHigher();
            ToggleBlockingButton = new RelayCommand(o => ToggleBlocking(), o => IsSupported);
            ProceedButton = new RelayCommand(o => Proceed());
            CancelButton = new RelayCommand(o => GoogleAnalyticsDialog.Instance.DialogResult = false);
            // In the designer the manager is not queried, and IsBlocked keeps its default false.
            if (!HelpProvider.IsDesign)
            {
                _isBlocked = GoogleAnalyticsManager.IsBlocked();
            }
        }

        public GCleanBaseViewModel BaseViewModel { get; }

        public bool IsSupported { get; }

        public bool IsBlocked
        {
            get { return _isBlocked; }
            private set
            {
                _isBlocked = value;
                OnPropertyChanged();
            }
        }

        public ICommand ToggleBlockingButton { get; }

        public ICommand ProceedButton { get; }

        public ICommand CancelButton { get; }

        private void ToggleBlocking()
        {
            var dialog = new GoogleAnalyticsDialog { DataContext = this };
            dialog.ShowDialog();
        }

        private void Proceed()
        {
            // Only access and I/O errors are caught here. Any other exception leaves Proceed
            // before the state is read back and before the dialog closes.
            try
            {
                GoogleAnalyticsManager.SetBlocked(!IsBlocked);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is System.IO.IOException)
            {
                G.log(ex);
            }

            // The state is read back even after a caught error, so a failed write leaves the shown
            // state as it was.
            IsBlocked = GoogleAnalyticsManager.IsBlocked();
            GoogleAnalyticsDialog.Instance.DialogResult = true;
        }
    }
}
