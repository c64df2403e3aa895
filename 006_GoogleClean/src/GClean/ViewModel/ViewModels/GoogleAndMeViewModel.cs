/*
 * Slide-in panel whose first subview is "GoogleHistory". It owns a GoogleStreetViewModel for its
 * Street View guide. Its two commands open fixed web pages in the default browser through
 * InternetHelper.OpenUrl. A failure to open a page is written to the application log and not
 * rethrown, so the panel stays usable. Switching between subviews comes from the inherited
 * ShowViewCommand and SelectedView, while SelectedGoogleSearchView is a separate string the panel
 * exposes for binding.
 */
using AbCommons.Commands;
using AbDefault;
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleAndMeViewModel : SlideInPanelBaseViewModel
    {
        #region Fields
        /// <summary>
        /// Passed to the base constructor as the panel's starting SelectedView.
        /// </summary>
        private const string InitialView = "GoogleHistory";
        private const string GoogleSearchUrl = "https://support.google.com/legal/contact/lr_eudpa?product=websearch";
        private const string GoogleHistoryUrl = "https://myactivity.google.com/myactivity";
        private string _selectedGoogleSearchView;
        #endregion

        #region Properties
        public string SelectedGoogleSearchView
        {
            get => _selectedGoogleSearchView;
            set => SetProperty(ref _selectedGoogleSearchView, value);
        }
        public GoogleStreetViewModel GoogleStreetViewModel { get; set; }

        public ICommand OpenGoogleSearchInBrowserCommand { get; set; }
        public ICommand OpenGoogleHistoryInBrowserCommand { get; private set; }
        #endregion

        #region Constructor
        public GoogleAndMeViewModel(GCleanBaseViewModel gCleanBaseViewModel) : base(gCleanBaseViewModel, InitialView)
        {
            // Created once per panel, so the Street View guide keeps its step while the panel
            // lives.
            GoogleStreetViewModel = new GoogleStreetViewModel();

            InitCommands();
        }
        #endregion

        #region Methods
        private void InitCommands()
        {
            OpenGoogleSearchInBrowserCommand = new RelayCommand(OpenGoogleSearchInBrowser);
            OpenGoogleHistoryInBrowserCommand = new RelayCommand(OpenGoogleHistoryInBrowser);
        }
        /// <summary>
        /// Exceptions from opening the browser are logged and swallowed; the command parameter is
        /// ignored.
        /// </summary>
        private void OpenGoogleSearchInBrowser(object obj)
        {
            try
            {
                AbCommons.Helper.InternetHelper.OpenUrl(GoogleSearchUrl);
            }
            catch (Exception e)
            {
                // Log is accessed with ?., so when no logger is set the error is dropped silently.
                AbstractApplication.Log?.Error("Error while opening Google Search form with default browser", e);
            }
        }
        /// <summary>
        /// Same pattern as the search command, for the activity history page.
        /// </summary>
        private void OpenGoogleHistoryInBrowser(object obj)
        {
            try
            {
                AbCommons.Helper.InternetHelper.OpenUrl(GoogleHistoryUrl);
            }
            catch (Exception e)
            {
                AbstractApplication.Log?.Error("Error while opening Google History with default browser", e);
            }
        }
        #endregion
    }
}
