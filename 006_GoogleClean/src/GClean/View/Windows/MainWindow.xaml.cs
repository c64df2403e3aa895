using System.Windows;
using System.Windows.Input;
using AbDefault;
using AbDefault.Model.TrialScreen;

namespace GClean.View.Windows
{
    /// <summary>
    /// The main window: the menu column on the left and the page of
    /// MainWindowViewModel.SelectedView on the right. App sets its DataContext to the
    /// GCleanBaseViewModel; the dashboard and GRadar view models reach SettingsMenuButton,
    /// GRadarMenuButton and Settings by name. It shows the buy screen when a view model asks.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// The full price, as on the old GoogleClean's buy form (14,90 €); the offers are
        /// computed from it.
        /// </summary>
        private const double FullPrice = 14.90;

        public MainWindow()
        {
            InitializeComponent();

            // The buy button asks for the trial screen (first-time discount), the dashboard's
            // GRadar feature button for the special offer.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowTrialScreen += sender => ShowBuyScreen(true);
            App.GCleanBaseViewModel.DashboardViewModel.ShowGRadarScreen += sender => ShowBuyScreen(false);
        }

        private void ShowBuyScreen(bool firstTimeDiscount)
        {
            var parameter = new TrialScreenParameter
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                AppInformation = AbstractApplication.AppInformation,
                Price = FullPrice,
                Language = AbstractApplication.Language,
                Feature1Key = "GClean.BuyScreen.Feature1",
                Feature2Key = "GClean.BuyScreen.Feature2",
                Feature3Key = "GClean.BuyScreen.Feature3",
                Feature4Key = "GClean.BuyScreen.Feature4",
                Feature5Key = "GClean.BuyScreen.Feature5"
            };
            new BuyScreenWindow(parameter, firstTimeDiscount) { Owner = this }.ShowDialog();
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
