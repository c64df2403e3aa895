/*
 * Holds a backup's raw bytes together with the BackupDataInfo that describes them; the shorthand
 * properties read straight through to that info object.
 */
using System;
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Backup
{
    public class BackupData
    {
        public byte[] Content { get; }

        /// <summary>
        /// These read through on every access, so a later change to the shared BackupDataInfo shows
        /// up here too.
        /// </summary>
        internal BackupDataType BackupDataType => BackupDataInfo.BackupDataType;
        internal string ProfileId => BackupDataInfo.ProfileId;
        internal string BackupLocation => BackupDataInfo.BackupLocation;

        public BackupLocationType BackupLocationType => BackupDataInfo.BackupLocationType;
        internal DateTime LastWriteTime => BackupDataInfo.LastWriteTime;


        internal BackupDataInfo BackupDataInfo { get; }

        internal BackupData(byte[] content, BackupDataInfo backupDataInfo)
        {
            this.BackupDataInfo = backupDataInfo;
            this.Content = content;
        }
    }
}
