using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using GRadar.View.Notifications;

namespace GRadar.ViewModel.ViewModels
{
    /// <summary>
    /// Tray notice that the GClean service has masked the browser.
    /// </summary>
    public class BrowserMaskNotificationViewModel : BaseViewModel
    {
        public ICommand CloseCommand { get; }

        public BrowserMaskNotificationViewModel(BrowserMaskNotification userControl)
        {
            CloseCommand = new RelayCommand(o => userControl.CloseView());
        }
    }
}
