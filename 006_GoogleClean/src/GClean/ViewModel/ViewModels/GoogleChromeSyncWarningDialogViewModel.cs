/*
 * View model for a dialog; it only keeps the passed application view model in a read-only field.
 */
using AbCommons.ViewModels;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleChromeSyncWarningDialogViewModel : BaseViewModel
    {
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;
        public GoogleChromeSyncWarningDialogViewModel(GCleanBaseViewModel gCleanBaseViewModel)
        {
            _gCleanBaseViewModel = gCleanBaseViewModel;
        }
    }
}
