/*
 * Describes one backup archive: its entries, time stamp, path, whether it was automatic or
 * password protected, and each browser's version.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Backup
{
    public class BackupMetaData
    {
        public List<BackupEntry> BackupEntries { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public string ArchivePath { get; set; }
        public bool IsAutomatic { get; set; }

        public bool HasPassword { get; set; }

        public Dictionary<BrowserType, string> BrowserVersions { get; set; }

        public BackupMetaData()
        {
            this.BackupEntries = new List<BackupEntry>();
        }

        public IEnumerable<BackupDataType> GetBackupDataTypes(BrowserType browserType)
        {
            // A deferred query, so it reflects the list at the time it is enumerated; it filters
            // by browser and drops repeated types, so two entries of one type for the same browser
            // yield that type once.
            return this.BackupEntries.Where(be => be.BrowserType == browserType).Select(be => be.BackupDataInfo.BackupDataType).Distinct();
        }
    }
}
