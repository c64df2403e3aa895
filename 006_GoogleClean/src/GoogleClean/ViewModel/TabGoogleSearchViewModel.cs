using System.Windows.Input;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The request to Google to remove search results about oneself (EU judgement C-131/12).
    /// </summary>
    public class TabGoogleSearchViewModel : ViewModelBase
    {
        private const string _removalFormUrl = "https://reportcontent.google.com/forms/rtbf";

        public TabGoogleSearchViewModel(GCleanBaseViewModel baseViewModel)
        {
            BaseViewModel = baseViewModel;
            OpenGoogleFormButton = new RelayCommand(o => AbGui.Helper.CreateProcess(_removalFormUrl));
        }

        public GCleanBaseViewModel BaseViewModel { get; }

        public ICommand OpenGoogleFormButton { get; }
    }
}
