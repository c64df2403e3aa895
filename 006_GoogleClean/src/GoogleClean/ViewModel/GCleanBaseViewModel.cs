/*
 * Holds the single shared set of view models for the application, built on the first access to
 * Instance. The constructor builds the Google Chrome browser view model first, then the main
 * window, start, cookie and product tab view models, passing itself to each so they can reach
 * their siblings through these properties. Because the properties are assigned one by one, a view
 * model that reads a sibling in its own constructor only finds those created before it.
 */
using System;

namespace GoogleClean.ViewModel
{
    public class GCleanBaseViewModel : ViewModelBase
    {
        #region Deklaration
        public MainWindowViewModel MainWindowViewModel { get; set; }        
        public TabStartViewModel TabStartViewModel { get; set; }
        public TabGoogleCookiesViewModel TabGoogleCookiesViewModel { get; set; }
        public TabYouTubeCookiesViewModel TabYouTubeCookiesViewModel { get; set; }
        public BrowserViewModel GoogleChromeBrowserViewModel { get; set; }

        public GoogleEntityViewModel TabGoogleToolbarViewModel { get; set; }
        public GoogleEntityViewModel TabGoogleDesktopViewModel { get; set; }
        public GoogleEntityViewModel TabGoogleEarthViewModel { get; set; }
        public GoogleEntityViewModel TabGooglePicasaViewModel { get; set; }
        public GoogleEntityViewModel TabGoogleUpdaterViewModel { get; set; }


        public TabGoogleStreetviewViewModel TabGoogleStreetviewViewModel { get; set; }
        public TabGoogleSearchViewModel TabGoogleSearchViewModel { get; set; }
        public TabGoogleAnalyticsViewModel TabGoogleAnalyticsViewModel { get; set; }
        #endregion

        /// <summary>
        /// Lazy with a factory creates its value in a thread-safe way by default, so concurrent
        /// first reads of Instance still build one instance. An exception from the constructor is
        /// cached and thrown again on later reads.
        /// </summary>
        private static readonly Lazy<GCleanBaseViewModel> _instance = new Lazy<GCleanBaseViewModel>(() => new GCleanBaseViewModel());

        private GCleanBaseViewModel()
        {
            // Created before all tab view models, so it already exists when they receive this
            // instance.
            GoogleChromeBrowserViewModel = new BrowserViewModel(AntiBrowserSpyLibrary.Manager.EntityManager.Instance.GetBrowserByType(AntiBrowserSpyLibrary.Utils.BrowserType.GoogleChrome));
            
            MainWindowViewModel = new MainWindowViewModel(this);
            TabStartViewModel = new TabStartViewModel(this);
            TabGoogleCookiesViewModel = new TabGoogleCookiesViewModel(this);
            TabYouTubeCookiesViewModel = new TabYouTubeCookiesViewModel(this);

            // The five product tabs share one view model class and differ only in the product
            // entity looked up by GoogleType.
            TabGoogleToolbarViewModel = new GoogleEntityViewModel(this, AntiBrowserSpyLibrary.Manager.EntityManager.Instance.GetGoogleProductByType(AntiBrowserSpyLibrary.Utils.GoogleType.Toolbar));
            TabGoogleDesktopViewModel = new GoogleEntityViewModel(this, AntiBrowserSpyLibrary.Manager.EntityManager.Instance.GetGoogleProductByType(AntiBrowserSpyLibrary.Utils.GoogleType.DesktopSearchTool));
            TabGoogleEarthViewModel = new GoogleEntityViewModel(this, AntiBrowserSpyLibrary.Manager.EntityManager.Instance.GetGoogleProductByType(AntiBrowserSpyLibrary.Utils.GoogleType.GoogleEarth));
            TabGooglePicasaViewModel = new GoogleEntityViewModel(this, AntiBrowserSpyLibrary.Manager.EntityManager.Instance.GetGoogleProductByType(AntiBrowserSpyLibrary.Utils.GoogleType.Picasa));            
            TabGoogleUpdaterViewModel = new GoogleEntityViewModel(this, AntiBrowserSpyLibrary.Manager.EntityManager.Instance.GetGoogleProductByType(AntiBrowserSpyLibrary.Utils.GoogleType.Updater));

            TabGoogleStreetviewViewModel = new TabGoogleStreetviewViewModel(this);
            TabGoogleSearchViewModel = new TabGoogleSearchViewModel(this);    
            TabGoogleAnalyticsViewModel = new TabGoogleAnalyticsViewModel(this);
        }

        public static GCleanBaseViewModel Instance => _instance.Value;
    }
}
