using System.Windows;
using System.Windows.Controls;

namespace GRadar.View.Notifications
{
    /// <summary>
    /// Lists the browser settings off their preferred value and offers to optimize them
    /// (SettingsChangedNotificationViewModel).
    /// </summary>
    public partial class SettingsChangedNotification : UserControl
    {
        public SettingsChangedNotification()
        {
            InitializeComponent();
        }

        public void CloseView()
        {
            Window.GetWindow(this)?.Close();
        }
    }
}
