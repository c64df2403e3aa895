using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using GClean.Helper;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GClean.ViewModel.ViewModels
{
    /// <summary>
    /// The backups of Chrome's profiles, kept by TorroVia's backup service.
    /// </summary>
    public class BackupViewModel : BaseViewModel
    {
        public ICommand CreateCommand { get; set; }

        public BackupViewModel()
        {
            CreateCommand = new RelayCommand(Create);
        }

        private void Create(object obj)
        {
            Task.Factory.StartNew(() => new BackupServiceProxy().CreateBackup()).LogExceptions(AbstractApplication.Log);
        }
    }
}
