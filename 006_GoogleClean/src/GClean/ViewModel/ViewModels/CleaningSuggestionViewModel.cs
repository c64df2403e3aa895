using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Manager.Static;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    /// <summary>
    /// The cleaning options page: one row per browser cleaning the engine offers, each holding the
    /// user's choice whether it runs.
    /// </summary>
    public class CleaningSuggestionViewModel : BaseViewModel
    {
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;

        public ObservableCollection<BaseCleaningViewModel> Cleanings { get; set; }

        public ICommand ResetCleaningSuggestionsCommand { get; set; }

        public CleaningSuggestionViewModel(GCleanBaseViewModel gCleanBaseViewModel)
        {
            _gCleanBaseViewModel = gCleanBaseViewModel;
            Cleanings = new ObservableCollection<BaseCleaningViewModel>(SuggestionManager.BaseCleanings.Select(x => new BaseCleaningViewModel(x)));
            ResetCleaningSuggestionsCommand = new RelayCommand(ResetCleaningSuggestions);
        }

        private void ResetCleaningSuggestions(object obj)
        {
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;
            Task.Factory.StartNew(ResetCleaningSuggestions).LogExceptions(AbstractApplication.Log)
                .ContinueWith(task => _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Returns each cleaning the user has changed to its default by flipping it once.
        /// </summary>
        public void ResetCleaningSuggestions()
        {
            foreach (var cleaning in Cleanings.Where(x => x.IsUserPreferredValue))
                cleaning.ToggleSuggestion();
        }
    }
}
