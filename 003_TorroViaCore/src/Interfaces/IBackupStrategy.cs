/*
 * A backup strategy names its data type, collects BackupData from a profile and restores one
 * entry, reporting a RestoreResult.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Models.Backup;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface IBackupStrategy
    {
        BackupDataType GetBackupDataType();

        List<BackupData> GetBackupData(IProfile profile);

        RestoreResult RestoreFromBackup(BackupData backupData, IProfile profile, BrowserType browserType);
    }
}
