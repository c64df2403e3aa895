/*
 * Settings window bound to the shared GRadarViewModel singleton. It is hidden and shown rather
 * than closed, so the instance kept in the static Instance can be reopened on a chosen tab.
 */
using GoogleRadar.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Manager;

namespace GoogleRadar.View
{
    /// <summary>
    /// Interaction logic for ConfigWindow.xaml
    /// </summary>
    public partial class ConfigWindow : Window
    {
        /// <summary>
        /// Points to the window constructed most recently.
        /// </summary>
        public static ConfigWindow Instance;

        public ConfigWindow()
        {
            InitializeComponent();
            Instance = this;

            DataContext = GRadarViewModel.Instance;
            InitMoveWindow();
        }
        private void InitMoveWindow()
        {
            // Pressing the left mouse button on Header starts a window drag.
            this.Header.MouseLeftButtonDown += (d, e) => DragMove();
        }
        
        /// <summary>
        /// tab is an index into MainTabControl. Showing the window also puts it back in the
        /// taskbar.
        /// </summary>
        public void ShowWindow(int tab)
        {
            MainTabControl.SelectedIndex = tab;
            Visibility = System.Windows.Visibility.Visible;
            ShowInTaskbar = true;
        }
        public int GetSelectedTab()
        {
            return MainTabControl.SelectedIndex;
        }
        public void CloseWindow()
        {
            // The window is hidden instead of closed, so ShowWindow can reuse it.
            Visibility = System.Windows.Visibility.Collapsed;
            ShowInTaskbar = false;
        }
    }
}
