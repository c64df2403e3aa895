using System.Windows;
using System.Windows.Controls;
using GRadar.ViewModel.ViewModels;

namespace GRadar.View.Notifications
{
    /// <summary>
    /// Asks whether to delete the Google traces found (GoogleTracesFoundNotificationViewModel).
    /// </summary>
    public partial class GoogleTracesFoundNotification : UserControl
    {
        private bool _closed;

        public GoogleTracesFoundNotification()
        {
            InitializeComponent();
            Unloaded += OnUnloaded;
        }

        public void CloseView()
        {
            if (!_closed)
            {
                _closed = true;
                Window.GetWindow(this)?.Close();
            }
        }

        /// <summary>
        /// A notice that closed unanswered (its time ran out) still closes through CustomClose, so
        /// that the next find asks again.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (!_closed)
            {
                _closed = true;
                (DataContext as GoogleTracesFoundNotificationViewModel)?.CustomCloseCommand.Execute(null);
            }
        }
    }
}
