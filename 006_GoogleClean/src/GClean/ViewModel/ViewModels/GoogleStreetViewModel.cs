/*
 * Drives a two-step guide. It starts on "Start". When the maps page is opened in the default
 * browser it moves to "Step2", and ShowViewCommand can switch to any named view. SelectedView is
 * what the bound view uses to pick the visible step.
 */
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbDefault;
using System.Diagnostics;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleStreetViewModel : BaseViewModel
    {
        #region Fields
        private const string StartView = "Start";
        private const string Step2View = "Step2";
        private const string GoogleMapsUrl = "https://www.google.de/maps/";
        private string _selectedView;
        #endregion

        #region Properties
        /// <summary>
        /// Read-only; the constructor copies it into SelectedView so the guide always starts on
        /// "Start".
        /// </summary>
        public string DefaultView { get; } = StartView;
        public string SelectedView
        {
            get => _selectedView;
            set => SetProperty(ref _selectedView, value);
        }
        public ICommand ShowViewCommand { get; set; }
        public ICommand OpenGoogleStreetViewCommand { get; set; }
        #endregion

        #region Constructor
        public GoogleStreetViewModel()
        {
            InitCommands();
            SelectedView = DefaultView;
        }
        #endregion

        #region Methods
        private void InitCommands()
        {
            ShowViewCommand = new RelayCommand(ShowView);
            OpenGoogleStreetViewCommand = new RelayCommand(OpenGoogleStreetView);
        }
        private void ShowView(object obj)
        {
            // A parameter that is not a string sets SelectedView to null.
            SelectedView = obj as string;
        }
        /// <summary>
        /// Step2 is set inside the try after OpenUrl, so the guide only advances if opening the
        /// browser did not throw; otherwise the current step stays and the error is logged.
        /// </summary>
        private void OpenGoogleStreetView(object obj)
        {
            try
            {
                AbCommons.Helper.InternetHelper.OpenUrl(GoogleMapsUrl);
                SelectedView = Step2View;
            }
            catch (System.Exception e)
            {
                AbstractApplication.Log?.Error("Error while opening Google Street View with default browser", e);
            }
        }
        #endregion
    }
}
