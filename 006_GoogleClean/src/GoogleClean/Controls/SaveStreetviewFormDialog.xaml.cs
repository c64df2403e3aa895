/*
 * A window owned by the main window that shows the main window's popup overlay while loaded and
 * hides it when closed. The static Instance refers to the most recently constructed dialog.
 */
using GoogleClean.View;
using System.Windows;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for SaveStreetviewFormDialog.xaml
    /// </summary>
    public partial class SaveStreetviewFormDialog : Window
    {
        public static SaveStreetviewFormDialog Instance { get; set; }

        public SaveStreetviewFormDialog()
        {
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
