using AbCommons.Commands;
using AbCommons.ViewModels;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    /// <summary>
    /// Base for panels that switch between named sub-views. The base view model is shared with
    /// derived panels.
    /// </summary>
    public class SlideInPanelBaseViewModel : BaseViewModel
    {
        #region Fields
        protected readonly GCleanBaseViewModel _gCleanBaseViewModel;
        private string _selectedView;
        #endregion

        #region Properties
        public string SelectedView
        {
            get => _selectedView;
            set => SetProperty(ref _selectedView, value);
        }

        public ICommand ShowViewCommand { get; set; }
        #endregion

        #region Constructor
        public SlideInPanelBaseViewModel(GCleanBaseViewModel gCleanBaseViewModel, string defaultView)
        {
            _gCleanBaseViewModel = gCleanBaseViewModel;
            ShowViewCommand = new RelayCommand(ShowView);
            SelectedView = defaultView;
        }
        #endregion

        #region Methods
        private void ShowView(object obj)
        {
            // A parameter that is not a string sets the view to null; there is no fallback to the
            // default view.
            SelectedView = obj as string;
        }
        #endregion
    }
}
