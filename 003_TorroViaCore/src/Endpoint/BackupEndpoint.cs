using CytaLin.Commons.Interfaces;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using TorroVia.Core.Exceptions;
using TorroVia.Core.Models.Backup;

namespace TorroVia.Core.Endpoint
{
    /// <summary>
    /// Keeps each backup as one zip archive in the backup folder: its metadata plus one entry per
    /// content file, named by the file id. With a password the content entries are AES encrypted,
    /// and reading them with a wrong password throws a ZipException.
    /// </summary>
    public class BackupEndpoint
    {
        private const string _metaDataEntryName = "metadata.json";

        private readonly ICytaLin _log;
        private readonly string _backupFolder;

        public BackupEndpoint(ICytaLin log, string backupFolder)
        {
            _log = log;
            _backupFolder = backupFolder;
        }

        /// <summary>
        /// Sets ArchivePath of the metadata to the new archive. A failed write leaves no archive
        /// behind.
        /// </summary>
        public void AddBackup(BackupMetaData backupMetaData, Dictionary<string, byte[]> contentByFileId, string password)
        {
            Directory.CreateDirectory(_backupFolder);
            var archivePath = Path.Combine(_backupFolder, $"{backupMetaData.TimeStamp:yyyyMMdd_HHmmss}_{Guid.NewGuid():N}.zip");
            backupMetaData.ArchivePath = archivePath;
            try
            {
                using (var zipStream = new ZipOutputStream(File.Create(archivePath)))
                {
                    // The metadata stays unencrypted, so backups can be listed before a password is
                    // asked for.
                    WriteEntry(zipStream, _metaDataEntryName, JsonSerializer.SerializeToUtf8Bytes(backupMetaData), false);
                    if (backupMetaData.HasPassword)
                    {
                        zipStream.Password = password;
                    }

                    foreach (var content in contentByFileId)
                    {
                        WriteEntry(zipStream, content.Key, content.Value, backupMetaData.HasPassword);
                    }
                }
            }
            catch (Exception)
            {
                File.Delete(archivePath);
                throw;
            }
        }

        /// <summary>
        /// Archives whose metadata cannot be read are logged and left out.
        /// </summary>
        public List<BackupMetaData> GetBackups()
        {
            var backups = new List<BackupMetaData>();
            if (!Directory.Exists(_backupFolder))
            {
                return backups;
            }

            foreach (var archivePath in Directory.GetFiles(_backupFolder, "*.zip"))
            {
                try
                {
                    using (var zipFile = new ZipFile(archivePath))
                    {
                        var metaData = JsonSerializer.Deserialize<BackupMetaData>(ReadEntry(zipFile, _metaDataEntryName));
                        metaData.ArchivePath = archivePath;
                        backups.Add(metaData);
                    }
                }
                catch (Exception ex)
                {
                    _log?.Warn($"Skipping unreadable backup {archivePath}", ex);
                }
            }

            return backups.OrderBy(b => b.TimeStamp).ToList();
        }

        public void DeleteBackup(BackupMetaData backupMetaData)
        {
            File.Delete(backupMetaData.ArchivePath);
        }

        public BackupData GetBackupData(BackupMetaData backupMetaData, BackupEntry backupEntry, string password)
        {
            using (var zipFile = new ZipFile(backupMetaData.ArchivePath))
            {
                if (!string.IsNullOrEmpty(password))
                {
                    zipFile.Password = password;
                }

                return BackupDataFactory.Create(backupEntry, ReadEntry(zipFile, backupEntry.FileId));
            }
        }

        private static void WriteEntry(ZipOutputStream zipStream, string name, byte[] content, bool encrypted)
        {
            var entry = new ZipEntry(name) { DateTime = DateTime.Now };
            if (encrypted)
            {
                entry.AESKeySize = 256;
            }

            zipStream.PutNextEntry(entry);
            zipStream.Write(content, 0, content.Length);
            zipStream.CloseEntry();
        }

        private static byte[] ReadEntry(ZipFile zipFile, string name)
        {
            var entry = zipFile.GetEntry(name) ?? throw new BackupEntryNotFoundException($"{name} is missing in {zipFile.Name}");
            using (var input = zipFile.GetInputStream(entry))
            using (var buffer = new MemoryStream())
            {
                input.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }
}
