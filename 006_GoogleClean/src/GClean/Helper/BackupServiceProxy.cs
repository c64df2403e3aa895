/*
 * Wraps a backup service that works on one Chrome browser object, created once in the constructor
 * and reused by every call. CreateBackup only logs whether the service reported success.
 * GetBackups passes the service's list through unchanged. RestoreBackup builds a single restore
 * request for that browser.
 */
using TorroVia.Chrome.Models;
using TorroVia.Core.Endpoint;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Backup;
using TorroVia.Core.Service;
using AbCommons.Helper;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GClean.Helper
{
    public class BackupServiceProxy
    {
        private readonly BackupService _backupService;

        private readonly IBrowser _browser;

        public BackupServiceProxy()
        {
            // Backups are stored in a "Backups" folder under the application's local app data
            // path, and the endpoint and the service share the application logger.
            _backupService = new BackupService(new BackupEndpoint(AbDefault.AbstractApplication.Log, Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(AbDefault.AbstractApplication.AppInformation), "Backups")), 5, AbDefault.AbstractApplication.Log);
            _browser = new ChromeBrowser(AbDefault.AbstractApplication.Log, null, null, null);
        }

        public void CreateBackup()
        {
            if (_backupService.CreateBackup(new List<IBrowser> {_browser}, string.Empty, false))
            {
                AbDefault.AbstractApplication.Log?.Info($"Created backup for {_browser.BrowserType}");
            }
            else
            {
                AbDefault.AbstractApplication.Log?.Info($"Backup for {_browser.BrowserType} could not be created");
            }
        }

        public List<BackupMetaData> GetBackups()
        {
            return _backupService.GetBackups();
        }

        public RestoreResult RestoreBackup(BackupMetaData backup)
        {
            // Only the data types that the chosen backup holds for this browser's type are
            // requested for restore.
            var restoreRequest = new RestoreDataRequest(_browser, backup.GetBackupDataTypes(_browser.BrowserType).ToList());

            return _backupService.RestoreBackup(backup, new List<RestoreDataRequest>() {restoreRequest}, "");
        }

    }
}
