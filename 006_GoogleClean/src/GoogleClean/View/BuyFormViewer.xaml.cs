using System.Windows;
using GoogleClean.ViewModel;

namespace GoogleClean.View
{
    /// <summary>
    /// The offer of the full version; its button opens the purchase page.
    /// </summary>
    public partial class BuyFormViewer : Window
    {
        public BuyFormViewer()
        {
            Owner = MainWindow.Instance;
            Instance = this;
            InitializeComponent();
            DataContext = new BuyFormViewModel();
        }

        public static BuyFormViewer Instance { get; private set; }

        public void HideProgressBar()
        {
            ProgressBar.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the offer price beside the regular one: "%1 instead of %2".
        /// </summary>
        public void SetPrize(string price, string offerPrice)
        {
            BuyButton.Content = C.L.BuyYesOfferButton.Replace("%1", price).Replace("%2", offerPrice);
        }
    }
}
