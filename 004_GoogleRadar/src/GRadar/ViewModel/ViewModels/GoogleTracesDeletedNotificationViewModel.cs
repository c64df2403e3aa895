using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using GRadar.Model.Delegates;
using GRadar.View.Notifications;

namespace GRadar.ViewModel.ViewModels
{
    /// <summary>
    /// Tray notice that the Google traces were deleted; its checkbox turns the notice off.
    /// </summary>
    public class GoogleTracesDeletedNotificationViewModel : BaseViewModel
    {
        private readonly GoogleTracesDeletedNotification _userControl;

        private bool _doNotShowAgain;

        public static event IconStateDelegate IconStateChanged;

        public bool DoNotShowAgain
        {
            get => _doNotShowAgain;
            set => SetProperty(ref _doNotShowAgain, value);
        }

        public ICommand CustomCloseCommand { get; set; }

        public GoogleTracesDeletedNotificationViewModel(GoogleTracesDeletedNotification userControl)
        {
            _userControl = userControl;
            CustomCloseCommand = new RelayCommand(CustomClose);

            IconStateChanged?.Invoke(this, IconState.Default);
        }

        private void CustomClose(object obj)
        {
            if (DoNotShowAgain)
            {
                App.GRadarSettings.GoogleTracesShowCleaningNotification = false;
            }

            _userControl.CloseView();
        }
    }
}
