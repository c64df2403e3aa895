/*
 * Ties a BackupDataInfo to the browser it belongs to and a file id, with public setters so it can
 * be serialized.
 */
using System;
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Backup
{
    public class BackupEntry
    {
        public BrowserType BrowserType { get; set; }
        public string FileId { get; set; }

        public BackupDataInfo BackupDataInfo { get; set; }

        [Obsolete("Do not use. Only here for deserialization.")]
        public BackupEntry()
        {
            // Starts with an empty info object so a deserializer can fill its properties instead
            // of finding null.
            this.BackupDataInfo = new BackupDataInfo();
        }

        internal BackupEntry(BackupDataInfo backupDataInfo, BrowserType browserType, string fileId)
        {
            this.BackupDataInfo = backupDataInfo;
            this.BrowserType = browserType;
            this.FileId = fileId;
        }
    }
}
