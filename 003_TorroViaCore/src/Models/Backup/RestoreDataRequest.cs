/*
 * Pairs a browser with the backup data types to restore for it; both properties stay settable
 * after construction.
 */
using System.Collections.Generic;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;

namespace TorroVia.Core.Models.Backup;

public class RestoreDataRequest
{
    public RestoreDataRequest(IBrowser browser, List<BackupDataType> backupDataTypes)
    {
        Browser = browser;
        BackupDataTypes = backupDataTypes;
    }

    public IBrowser Browser { get; set; }

    public List<BackupDataType> BackupDataTypes { get; set; }
}
