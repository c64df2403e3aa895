using System.Windows;
using GoogleClean.ViewModel;

namespace GoogleClean.View
{
    /// <summary>
    /// The program's window with one tab per Google trace.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set before the tabs are built, since the Street View tab hooks the tab control.
        /// </summary>
        public MainWindow()
        {
            Instance = this;
            InitializeComponent();
            DataContext = GCleanBaseViewModel.Instance;
        }

        public static MainWindow Instance { get; private set; }

        /// <summary>
        /// Dims the window behind a dialog, or ends the dimming.
        /// </summary>
        public void TogglePopupOverlay(bool show = true)
        {
            PopupOverlay.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
