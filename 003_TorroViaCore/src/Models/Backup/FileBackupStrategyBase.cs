using System;
using System.Collections.Generic;
using System.IO;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using AbLog.Commons.Interfaces;

namespace TorroVia.Core.Models.Backup;

/// <summary>
/// Backs up a fixed list of files, given relative to the profile folder, and writes them back on
/// restore. Derived types supply the data type and the file names.
/// </summary>
public abstract class FileBackupStrategyBase : IBackupStrategy
{
    protected readonly BackupDataType _backupDataType;
    protected readonly IAbLog _log;
    protected readonly string[] _fileNames;

    protected FileBackupStrategyBase(BackupDataType backupDataType, string[] fileNames, IAbLog log)
    {
        _fileNames = fileNames;
        _backupDataType = backupDataType;
        _log = log;
    }

    public BackupDataType GetBackupDataType()
    {
        return _backupDataType;
    }

    /// <summary>
    /// Gets all <see cref="BackupData"/> entries for the specified profile.
    /// </summary>
    /// <param name="profile">The profile for which to retrieve backup data.</param>
    /// <returns>A list of <see cref="BackupData"/> objects representing the backup data for the specified profile.  The list
    /// will be empty if there are no backup files available for the profile, and <see langword="null"/> if the profile is <see langword="null"/>.</returns>
    public virtual List<BackupData> GetBackupData(IProfile profile)
    {
        if (profile == null)
        {
            _log.Info("Profile is null.");
            return null;
        }

        var list = new List<BackupData>();
        list.AddRange(GetBackupDataFromFiles(profile, _fileNames));
        return list;
    }

    public virtual RestoreResult RestoreFromBackup(BackupData backupData, IProfile profile, BrowserType browserType)
    {
        if (profile == null)
        {
            _log.Info($"Profile is null.");
            return RestoreResult.Failed;
        }

        try
        {
            // BackupLocation is built as profile.Name joined with the file name, so swapping the
            // leading name for FullPath gives back the original path. For example,
            // "Default\Cookies" becomes "<FullPath>\Cookies". Missing folders are created.
            var targetFileInfo = new FileInfo(Path.Combine(profile.FullPath, Path.GetRelativePath(profile.Name, backupData.BackupLocation)));
            targetFileInfo.Directory.Create();
            WriteRestoredFile(targetFileInfo.FullName, backupData.Content);
            // Gives the restored file the timestamp it had at backup time, not the time of the
            // restore.
            File.SetLastWriteTime(targetFileInfo.FullName, backupData.LastWriteTime);
        }
        catch (Exception ex)
        {
            _log?.Error($"Error while restoring {backupData.BackupDataType} for profile {backupData.ProfileId} for browser {browserType}", ex);
            return RestoreResult.Failed;
        }

        return RestoreResult.Successful;
    }

    /// <summary>
    /// Hook so derived strategies can change how the restored bytes reach the disk.
    /// </summary>
    protected virtual void WriteRestoredFile(string targetPath, byte[] content)
    {
        File.WriteAllBytes(targetPath, content);
    }

    /// <summary>
    /// Retrieves backup data from the specified files within the profile's directory.
    /// </summary>
    /// <remarks>This method safely reads the contents of the specified files while handling any exceptions
    /// that may occur (e.g., if a file does not exist or cannot be accessed).</remarks>
    /// <param name="profile">The profile that contains the paths to the files for which backup data is to be retrieved. Cannot be null.</param>
    /// <param name="fileNames">An array of file names to retrieve from the profile's directory. Each file name should be relative to the
    /// profile's path.</param>
    /// <returns>A collection of <see cref="BackupData"/> objects representing the contents of the specified files within the
    /// profile.</returns>
    protected IEnumerable<BackupData> GetBackupDataFromFiles(IProfile profile, string[] fileNames)
    {
        var list = new List<BackupData>();
        // Files that don't exist are skipped without logging. A file that fails to read is logged
        // and skipped, so one locked file doesn't stop the rest.
        foreach (var chromeFile in fileNames)
        {
            var fileName = Path.Combine(profile.FullPath, chromeFile);
            // Stored relative to the profile name so RestoreFromBackup can map it onto whatever
            // FullPath the target profile has.
            var backupLocation = Path.Combine(profile.Name, chromeFile);

            try
            {
                var fileInfo = new FileInfo(fileName);
                if (fileInfo.Exists)
                {
                    list.Add(
                        BackupDataFactory.CreateFromFile(_backupDataType, profile.Name, File.ReadAllBytes(fileInfo.FullName), backupLocation, fileInfo.LastWriteTime));
                }
            }
            catch (Exception ex)
            {
                _log?.Error($"Can't backup Google Chrome {_backupDataType} for profile {profile.Name}: {fileName} " + ex);
            }
        }

        return list;
    }
}
