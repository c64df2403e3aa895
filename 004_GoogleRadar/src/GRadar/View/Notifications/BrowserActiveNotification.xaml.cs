using System.Windows.Controls;

namespace GRadar.View.Notifications
{
    /// <summary>
    /// Asks what to do with a masked browser that still runs (BrowserActiveNotificationViewModel).
    /// </summary>
    public partial class BrowserActiveNotification : UserControl
    {
        public BrowserActiveNotification()
        {
            InitializeComponent();
        }
    }
}
