/*
 * Clears named folders under every browser profile, either by emptying each folder or by removing
 * it, and checks the outcome. Each FolderStrategy names a folder relative to the profile folder
 * and says how to treat it. Cleanup continues after failures and reports false; the check stops at
 * the first folder that is not clean.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public class FolderCleaningStrategy : CleaningStrategyBase
    {
        protected readonly FolderStrategy[] _folderStrategies;

        public FolderCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, FolderStrategy[] folderStrategies, ICytaLin log) : base(browser,
            cleaningDataType, log)
        {
            this._folderStrategies = folderStrategies;
        }

        protected override bool DoCleanUp()
        {
            return CleanUpFolders();
        }

        protected override bool IsAllCleaned()
        {
            return AreFoldersCleaned();
        }

        protected virtual bool CleanUpFolders()
        {
            var toReturn = true;

            // Null or empty strategies leave nothing to clean and count as success.
            if (_folderStrategies == null || _folderStrategies.Length == 0)
                return toReturn;

            foreach (var profile in _browser.GetProfiles())
            {
                // For profile P and FolderStrategy("Cache", DeleteFolderContentOnly), this empties
                // P/Cache but keeps the folder.
                foreach (var folderStrategy in _folderStrategies)
                    toReturn &= ClearFolder(Path.Combine(profile.FullPath, folderStrategy.FolderName), folderStrategy.FolderStrategyType, _log);
            }

            return toReturn;
        }

        protected virtual bool AreFoldersCleaned()
        {
            var toReturn = true;
            if (_folderStrategies == null || _folderStrategies.Length == 0)
                return toReturn;

            foreach (var profile in _browser.GetProfiles())
            {
                foreach (var folderStrategy in _folderStrategies)
                {
                    // Returns at the first folder, in any profile, that is not clean.
                    if (!IsFolderClean(Path.Combine(profile.FullPath, folderStrategy.FolderName), folderStrategy.FolderStrategyType))
                        return false;
                }
            }

            return toReturn;
        }

        public static bool IsFolderClean(string fullFolderPath, FolderStrategyType folderStrategyType)
        {
            // A missing folder counts as clean for both strategy types.
            if (!Directory.Exists(fullFolderPath))
                return true;

            switch (folderStrategyType)
            {
                case FolderStrategyType.DeleteFolderContentOnly:
                    // Checks both files and subfolders directly inside, so an empty subfolder
                    // still counts as content.
                    return Directory.GetFiles(fullFolderPath).Length == 0 && Directory.GetDirectories(fullFolderPath).Length == 0;
                case FolderStrategyType.DeleteFolderAndContent:
                    // The folder should have been removed, so merely existing means not clean,
                    // even when it is empty.
                    return false;
                default:
                    // This throw is not caught here, unlike in ClearFolder.
                    throw new ArgumentOutOfRangeException(nameof(folderStrategyType), "Invalid FolderStrategyType used");
            }
        }

        public static bool ClearFolder(string fullFolderPath, FolderStrategyType folderStrategyType, ICytaLin log)
        {
            // Nothing to clear counts as success.
            if (!Directory.Exists(fullFolderPath))
                return true;

            try
            {
                switch (folderStrategyType)
                {
                    case FolderStrategyType.DeleteFolderContentOnly:
                        FileHelper.DeleteDirectoryContents(fullFolderPath, true);
                        return true;
                    case FolderStrategyType.DeleteFolderAndContent:
                        // The recursive delete removes the folder with everything beneath it.
                        Directory.Delete(fullFolderPath, true);
                        return true;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(folderStrategyType), "Invalid FolderStrategyType used");
                }
            }
            catch (Exception e)
            {
                // Any failure, including the unknown-type exception thrown above, is logged and
                // reported as false instead of propagating.
                log?.Error($"Error while clearing folder {fullFolderPath}", e);
                return false;
            }

        }

        public override IEnumerable<string> GetToBeDeletedEntries(string columnName)
        {
            throw new NotImplementedException();
        }
    }
}
