using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.ViewModels;
using AbDefault;
using GClean.Helper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using TorroVia.Core.Models.Backup;

namespace GClean.ViewModel.ViewModels
{
    /// <summary>
    /// The backups of Chrome's profiles, kept by TorroVia's backup service: the Backup page lists
    /// them and creates and restores them.
    /// </summary>
    public class BackupViewModel : BaseViewModel
    {
        private List<BackupMetaData> _backups;
        private RestoreResult? _restoreResult;

        public ICommand CreateCommand { get; set; }

        public ICommand RestoreCommand { get; set; }

        public List<BackupMetaData> Backups
        {
            get => _backups;
            set => SetProperty(ref _backups, value);
        }

        /// <summary>
        /// The result of the last restore; null until the first.
        /// </summary>
        public RestoreResult? RestoreResult
        {
            get => _restoreResult;
            set => SetProperty(ref _restoreResult, value);
        }

        public BackupViewModel()
        {
            CreateCommand = new RelayCommand(Create);
            RestoreCommand = new RelayCommand(Restore);
            Run(proxy => { });
        }

        private void Create(object obj)
        {
            Run(proxy => proxy.CreateBackup());
        }

        private void Restore(object obj)
        {
            Run(proxy => RestoreResult = proxy.RestoreBackup((BackupMetaData)obj));
        }

        /// <summary>
        /// Runs the action on a worker thread and then reads the list again, so the page shows the
        /// backups as they are afterwards.
        /// </summary>
        private void Run(Action<BackupServiceProxy> action)
        {
            Task.Factory.StartNew(() =>
            {
                var proxy = new BackupServiceProxy();
                action(proxy);
                Backups = proxy.GetBackups();
            }).LogExceptions(AbstractApplication.Log);
        }
    }
}
