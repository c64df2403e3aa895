/*
 * Backs the traces-found notice, where the user deletes or keeps the traces and can remember the
 * choice. Creating it raises the static IconStateChanged with Warning, which GRadarBaseViewModel
 * sends to the tray icon. Delete and DoNotDelete store 1 or 2 in GoogleTracesPerformLastAction
 * when PerformLastAction is checked, or 0 when it is not. When checked, they also turn off
 * AskForCleaningPermission, so later finds go through ShowTracesExist without a notice. Both end
 * in CustomClose.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using GRadar.Model;
using GRadar.Model.Delegates;
using GRadar.View;
using GRadar.View.Notifications;

namespace GRadar.ViewModel.ViewModels
{
    public class GoogleTracesFoundNotificationViewModel : BaseViewModel
    {
        private readonly GoogleTracesFoundNotification _userControl;

        private bool _performLastAction;

        /// <summary>
        /// Static, so one subscription in GRadarBaseViewModel covers every instance.
        /// </summary>
        public static event IconStateDelegate IconStateChanged;

        #region Properties

        public bool PerformLastAction
        {
            get => _performLastAction;
            set => SetProperty(ref _performLastAction, value);
        }

        #endregion

        #region Commands

        public ICommand DeleteCommand { get; set; }
        public ICommand DoNotDeleteCommand { get; set; }
        public ICommand CustomCloseCommand { get; set; }

        #endregion
        
        public GoogleTracesFoundNotificationViewModel(GoogleTracesFoundNotification userControl)
        {
            _userControl = userControl;

            InitCommands();

            // Any positive value checks the box, so a remembered keep (2) shows it checked just
            // like a remembered delete (1).
            PerformLastAction = App.GRadarSettings.GoogleTracesPerformLastAction > 0;

            IconStateChanged?.Invoke(this, IconState.Warning);
        }

        private void InitCommands()
        {
            DeleteCommand = new RelayCommand(Delete);
            DoNotDeleteCommand = new RelayCommand(DoNotDelete);
            CustomCloseCommand = new RelayCommand(CustomClose);
        }

        private void Delete(object obj)
        {
            // Checked stores 1 and stops asking for permission. Unchecked stores 0 and leaves the
            // permission setting as it was.
            App.GRadarSettings.GoogleTracesPerformLastAction = PerformLastAction ? 1 : 0;
            if (PerformLastAction)
            {
                App.GRadarSettings.GoogleTracesAskForCleaningPermission = false;
            }

            IconStateChanged?.Invoke(this, IconState.Working);
            // Cleaning runs on a pool thread so the notice closes at once; the icon leaves Working
            // only when CleanFinished sets it back to Default, or to Warning when traces remain.
            Task.Factory.StartNew(() =>
            {
                App.GRadarBaseViewModel.CleanTraces();
            });

            CustomClose(null);
        }

        private void DoNotDelete(object obj)
        {
            App.GRadarSettings.GoogleTracesPerformLastAction = PerformLastAction ? 2 : 0;
            if (PerformLastAction)
            {
                App.GRadarSettings.GoogleTracesAskForCleaningPermission = false;
            }
                
            CustomClose(null);
        }

        private void CustomClose(object obj)
        {
            // Without clearing this flag, ShowTracesExist would return early forever and no later
            // found notice would open.
            App.GRadarBaseViewModel.GoogleTracesDialogVisible = false;
            _userControl.CloseView();
        }
    }
}
