using System.Windows;
using System.Windows.Controls;

namespace GRadar.View.Notifications
{
    /// <summary>
    /// Tells that the browser is masked (BrowserMaskNotificationViewModel).
    /// </summary>
    public partial class BrowserMaskNotification : UserControl
    {
        public BrowserMaskNotification()
        {
            InitializeComponent();
        }

        public void CloseView()
        {
            Window.GetWindow(this)?.Close();
        }
    }
}
