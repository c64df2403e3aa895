using System.Windows;
using System.Windows.Controls;

namespace GRadar.View.Notifications
{
    /// <summary>
    /// Tells that the Google traces were deleted (GoogleTracesDeletedNotificationViewModel).
    /// </summary>
    public partial class GoogleTracesDeletedNotification : UserControl
    {
        public GoogleTracesDeletedNotification()
        {
            InitializeComponent();
        }

        public void CloseView()
        {
            Window.GetWindow(this)?.Close();
        }
    }
}
