using TorroVia.Core.Enums;
using TorroVia.Core.Models.Backup;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Chromium.Models.Backup
{
    /// <summary>
    /// Backs up one kind of profile data of a Chromium browser: the listed files and every file
    /// under the listed folders, all relative to the profile folder.
    /// </summary>
    public class ChromiumBackupStrategy : FileAndFolderBackupStrategyBase
    {
        public ChromiumBackupStrategy(BackupDataType backupDataType, string[] fileNames, string[] folderNames, ICytaLin log)
            : base(backupDataType, fileNames, folderNames, log) { }
    }
}
