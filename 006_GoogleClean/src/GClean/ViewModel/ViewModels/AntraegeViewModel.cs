/*
 * View model for the AntrageView slide-in panel. The base is given the view name "StreetView", and
 * the panel owns a GoogleStreetViewModel child plus a SelectedGoogleSearchView string that raises
 * change notifications. OpenGoogleSearchInBrowserCommand opens the fixed GoogleSearchUrl form
 * through InternetHelper.OpenUrl.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using AbCommons.Commands;
using AbDefault;
using AntiBrowserSpyLibrary.Utils;

namespace GClean.ViewModel.ViewModels
{
    public class AntraegeViewModel : SlideInPanelBaseViewModel
    {
        private const string GoogleSearchUrl =
            "https://support.google.com/legal/contact/lr_eudpa?product=websearch";
        
        private const string StreetViewView = "StreetView";

        private string _selectedGoogleSearchView;
        
        public string SelectedGoogleSearchView
        {
            get => _selectedGoogleSearchView;
            set => SetProperty(ref _selectedGoogleSearchView, value);
        }

        public GoogleStreetViewModel GoogleStreetViewModel { get; set; }

        public ICommand OpenGoogleSearchInBrowserCommand { get; set; }

        /// <summary>
        /// The StreetViewView constant is the view name handed to the base constructor.
        /// </summary>
        public AntraegeViewModel(GCleanBaseViewModel gCleanBaseViewModel) : base(gCleanBaseViewModel, StreetViewView)
        {
            GoogleStreetViewModel = new GoogleStreetViewModel();
 
            InitCommands();
        }
        
        private void InitCommands()
        {
            OpenGoogleSearchInBrowserCommand = new RelayCommand(OpenGoogleSearchInBrowser);
        }
        
        /// <summary>
        /// The command parameter is ignored, because the target is always GoogleSearchUrl.
        /// </summary>
        private void OpenGoogleSearchInBrowser(object obj)
        {
            // Any exception from opening the browser is logged through the application log and not
            // rethrown, so the command never propagates a failure.
            try
            {
                AbCommons.Helper.InternetHelper.OpenUrl(GoogleSearchUrl);
            }
            catch (Exception e)
            {
                AbstractApplication.Log.Error("Error while opening Google Search form with default browser", e);
            }
        }
    }
}
