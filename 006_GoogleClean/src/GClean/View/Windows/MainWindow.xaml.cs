using System.Windows.Input;

namespace GClean.View.Windows
{
    /// <summary>
    /// The main window: the menu column on the left and the page of
    /// MainWindowViewModel.SelectedView on the right. App sets its DataContext to the
    /// GCleanBaseViewModel; the dashboard and GRadar view models reach SettingsMenuButton,
    /// GRadarMenuButton and Settings by name.
    /// </summary>
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window has no title bar, so its header moves it.
        /// </summary>
        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
