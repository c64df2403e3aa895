/*
 * Builds BackupData in three ways: from a stored BackupEntry, from a file with its own write time,
 * or from a setting. Only the setting variant is public.
 */
using System;
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Backup
{
    public static class BackupDataFactory
    {
        internal static BackupData Create(BackupEntry backupEntry, byte[] content)
        {
            // Passes the entry's BackupDataInfo object itself, so the entry and the new BackupData
            // share one instance.
            return new BackupData(content, backupEntry.BackupDataInfo);
        }

        internal static BackupData CreateFromFile(BackupDataType backupDataType, string profileId, byte[] content, string backupLocation, DateTime lastWriteTime)
        {
            return new BackupData(content, new BackupDataInfo(backupDataType, backupLocation, BackupLocationType.File, lastWriteTime, profileId));
        }

        public static BackupData CreateFromSetting(BackupDataType backupDataType, string profileId, byte[] content, string backupLocation)
        {
            // Unlike CreateFromFile, the write time is the current time from DateTimeProvider.Now
            // rather than a value from the caller.
            return new BackupData(content, new BackupDataInfo(backupDataType, backupLocation, BackupLocationType.Setting, AlbeLix.Helpers.DateTimeProvider.Now, profileId));
        }
    }
}
