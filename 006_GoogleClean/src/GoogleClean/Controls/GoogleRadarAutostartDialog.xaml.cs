/*
 * An autostart prompt window that registers itself in the static Instance, toggles the main
 * window's popup overlay while shown, and exposes the Status check box as a don't-ask-again flag.
 */
using System.ComponentModel;
using System.Windows;
using GoogleClean.View;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for GoogleRadarAutostartDialog.xaml
    /// </summary>
    public partial class GoogleRadarAutostartDialog
    {
        public static GoogleRadarAutostartDialog Instance { get; set; }

        public GoogleRadarAutostartDialog()
        {
            Owner = MainWindow.Instance;
            // Instance is set before InitializeComponent, and nothing in this class clears it when
            // the window closes.
            Instance = this;
            InitializeComponent();
        }

        #region Events

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(false);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay();
        }

        #endregion

        public void SetDontAskAgainStatus(bool askStatus)
        {
            Status.IsChecked = askStatus;
        }

        public bool GetDontAskAgainStatus()
        {
            // An indeterminate box counts as false.
            return Status.IsChecked ?? false;
        }
    }
}
