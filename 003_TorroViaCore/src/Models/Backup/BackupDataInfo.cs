/*
 * Describes one piece of backed-up data: its kind, its location, whether that location is a file
 * or a setting, when it was written and which profile owns it.
 */
using System;
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Backup
{
    public class BackupDataInfo
    {
        public BackupDataType BackupDataType { get; set; }
        public string BackupLocation { get; set; }
        public BackupLocationType BackupLocationType { get; set; }
        public DateTime LastWriteTime { get; set; }
        public string ProfileId { get; set; }

        /// <summary>
        /// Marked obsolete so any direct use in code raises a build warning, while a deserializer
        /// can still create an empty object and fill the setters.
        /// </summary>
        [Obsolete("Do not use. Only here for deserialization.")]
        public BackupDataInfo() { }

        internal BackupDataInfo(BackupDataType backupDataType, string backupLocation, BackupLocationType backupLocationType, DateTime lastWriteTime, string profileId)
        {
            this.BackupDataType = backupDataType;
            this.BackupLocation = backupLocation;
            this.BackupLocationType = backupLocationType;
            this.LastWriteTime = lastWriteTime;
            this.ProfileId = profileId;
        }
    }
}
