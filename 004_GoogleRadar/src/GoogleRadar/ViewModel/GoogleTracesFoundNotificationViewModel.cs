/*
 * Notice asking whether found traces should be deleted. Each button stores the choice in
 * GoogleTracesPerformLastAction when the remember box is checked and then closes through
 * CustomClose, which clears the traces tab's DialogVisible before it raises the base close
 * request.
 */
using System.Windows.Input;
using AntiBrowserSpyLibrary.Utils;
using GoogleRadar.Helper;
using System.Threading.Tasks;
using System.Windows;

namespace GoogleRadar.ViewModel
{
    public class GoogleTracesFoundNotificationViewModel : NotificationViewModel
    {
        #region fields

        private bool _performLastAction;

        #endregion

        #region properties

        public bool PerformLastAction
        {
            get { return _performLastAction; }
            set
            {
                _performLastAction = value;
                InvokePropertyChanged("PerformLastAction");
            }
        }

        public ICommand DeleteCommand { get; set; }
        public ICommand DoNotDeleteCommand { get; set; }
        public ICommand CustomCloseCommand { get; set; }

        #endregion

        #region constructor
        public GoogleTracesFoundNotificationViewModel(int duration = 5)
            : base(duration)
        {
            Duration = duration;

            InitCommands();
            // Stored values: 0 means no remembered choice, 1 means delete and 2 means keep; any
            // positive value pre-checks the box.
            PerformLastAction = GoogleRadarSettings.GoogleTracesPerformLastAction > 0;
        }
        #endregion

        #region methods

        private void InitCommands()
        {
            DeleteCommand = new RelayCommand((p) => this.Delete(p));
            DoNotDeleteCommand = new RelayCommand((p) => this.DoNotDelete(p));
            CustomCloseCommand = new RelayCommand((p) => this.CustomClose(p));
        }
        private void Delete(object obj)
        {
            // For example, with the box checked the setting becomes 1 and the found notice is
            // switched off; with it unchecked the setting goes back to 0.
            GoogleRadarSettings.GoogleTracesPerformLastAction = PerformLastAction ? 1 : 0;
            if (PerformLastAction) { GRadarViewModel.Instance.TabGoogleTracesViewModel.ShowTracesFound = false; }

            GRadarViewModel.Instance.MainWindowViewModel.SetIconToWorking();
            // Cleaning runs on a worker task that is not awaited, so the notice closes at once
            // while the icon shows the work in progress.
            Task.Factory.StartNew(() =>
            {
                GRadarViewModel.Instance.TabGoogleTracesViewModel.CleanTraces();
            });
            CustomClose(null);
        }
        private void DoNotDelete(object obj)
        {
            // Works like Delete but stores 2 and cleans nothing.
            GoogleRadarSettings.GoogleTracesPerformLastAction = PerformLastAction ? 2 : 0;
            if (PerformLastAction) { GRadarViewModel.Instance.TabGoogleTracesViewModel.ShowTracesFound = false; }
            CustomClose(null);
        }
        private void CustomClose(object obj)
        {
            GRadarViewModel.Instance.TabGoogleTracesViewModel.DialogVisible = false;
            CloseNotificationCommand.Execute(obj);
        }
        #endregion
    }
}
