using System.Windows.Controls;

namespace GRadar.View.Notifications
{
    /// <summary>
    /// Lists the browser settings GRadar optimized (SettingsOptimizedNotificationViewModel).
    /// </summary>
    public partial class SettingsOptimizedNotification : UserControl
    {
        public SettingsOptimizedNotification()
        {
            InitializeComponent();
        }
    }
}
