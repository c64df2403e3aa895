/*
 * Main window that hides itself once it has loaded and leaves its TaskbarIcon visible; it shares
 * the GRadarViewModel singleton as its data context.
 */
using System.Windows;
using System.Windows.Controls;
using AntiBrowserSpyLibrary.Utils;
using GoogleRadar.Helper;
using GoogleRadar.ViewModel;

namespace GoogleRadar.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public static MainWindow Instance;
        public MainWindow()
        {
            InitializeComponent();
            Instance = this;
            DataContext = GRadarViewModel.Instance;            
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The icon is made visible first, so collapsing the window still leaves the icon on
            // screen.
            TaskbarIcon.Visibility = System.Windows.Visibility.Visible;

            if (Visibility == Visibility.Visible)
            {
                Visibility = Visibility.Collapsed;
            }
        }
    }
}
