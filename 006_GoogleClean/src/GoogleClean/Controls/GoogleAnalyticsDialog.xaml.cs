/*
 * A window owned by the main window that keeps the main window's popup overlay shown while it is
 * loaded and hides it again when it closes. The static Instance refers to the most recently
 * constructed dialog.
 */
using GoogleClean.View;
using System.Windows;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for GoogleAnalyticsDialog.xaml
    /// </summary>
    public partial class GoogleAnalyticsDialog : Window
    {
        public static GoogleAnalyticsDialog Instance { get; set; }

        public GoogleAnalyticsDialog()
        {
            // Owner and Instance are set before the XAML is loaded, so both are already in place
            // when InitializeComponent runs.
            Owner = MainWindow.Instance;
            Instance = this;
            InitializeComponent();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(false);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(true);
        }
    }
}
