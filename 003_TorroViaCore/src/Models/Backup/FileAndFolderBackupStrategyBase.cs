/*
 * Extends the file backup strategy to whole folders. Named files are collected first, then every
 * file found anywhere below each named folder. All paths are relative to the profile folder and
 * are read through the base class's GetBackupDataFromFiles. Folders that don't exist are skipped.
 */
using System.Collections.Generic;
using System.IO;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Backup
{
    public abstract class FileAndFolderBackupStrategyBase : FileBackupStrategyBase
    {
        private readonly string[] _folderNames;

        protected FileAndFolderBackupStrategyBase(BackupDataType backupDataType, string[] fileNames, string[] folderNames, ICytaLin log) : base(backupDataType,
            fileNames, log)
        {
            this._folderNames = folderNames;
        }

        public override List<BackupData> GetBackupData(IProfile profile)
        {
            if (profile == null)
            {
                _log.Info("Profile is null.");
                // A null profile yields null, not an empty list, so callers must check for it.
                return null;
            }

            var toReturn = new List<BackupData>();

            toReturn.AddRange(GetBackupDataFromFiles(profile, _fileNames));
            toReturn.AddRange(GetBackupDataFromDirectories(profile));

            return toReturn;
        }

        private IEnumerable<BackupData> GetBackupDataFromDirectories(IProfile profile)
        {
            var toReturn = new List<BackupData>();

            foreach (var folder in _folderNames)
            {
                var directoryPath = Path.Combine(profile.FullPath, folder);

                if (Directory.Exists(directoryPath))
                {
                    var files = new List<string>();

                    // SearchOption.AllDirectories walks every subfolder, so nested files are
                    // included; an empty folder adds nothing.
                    foreach (var file in Directory.GetFiles(directoryPath, "*", SearchOption.AllDirectories))
                    {
                        // The path below the profile folder is kept, so "Dir/a/x.js" is restored
                        // to "Dir/a/x.js" again.
                        files.Add(Path.GetRelativePath(profile.FullPath, file));
                    }

                    // The relative paths go to the same reader used for plain file names, so
                    // folder files are handled exactly like listed files.
                    toReturn.AddRange(GetBackupDataFromFiles(profile, files.ToArray()));
                }
            }

            return toReturn;
        }
    }
}
