using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Utils;
using System.Linq;

namespace GClean.ViewModel.ViewModels
{
    /// <summary>
    /// Base of the page of one Google program: it finds the program's entity view model.
    /// </summary>
    public class GoogleViewBaseViewModel : BaseViewModel
    {
        public GoogleEntityViewModel GoogleEntityViewModel { get; }

        public GoogleViewBaseViewModel(GCleanBaseViewModel gCleanBaseViewModel, GoogleType googleType)
        {
            GoogleEntityViewModel = gCleanBaseViewModel.GoogleEntityViewModels.FirstOrDefault(x => x.GoogleType == googleType);
        }
    }
}
