/*
 * Clears a set of named subfolders under one browser path. Each FolderStrategy gives a folder
 * name, which is joined to that path, and a strategy type that is passed to the base helpers. A
 * null or empty strategy list counts as clean and as a successful cleanup.
 */
using NorlaDex.Commons;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using System.IO;

namespace TorroVia.Core.Models.Cleaning
{
    public sealed class BrowserFolderCleaningStrategy : FolderCleaningStrategy
    {
        private readonly string _browserPath;

        public BrowserFolderCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, FolderStrategy[] folderStrategies, string browserPath, ICytaLin log)
            : base(browser, cleaningDataType, folderStrategies, log)
        {
            _browserPath = browserPath;
        }

        protected override bool CleanUpFolders()
        {
            bool dataIntegral = true;


            if (_folderStrategies == null || _folderStrategies.Length == 0)
            {
                return dataIntegral;
            }

            foreach (var folderStrategy in _folderStrategies)
            {
                // The &= does not short-circuit, so every folder is still cleared after an earlier
                // one fails, and the overall result is false if any of them failed.
                dataIntegral &= FolderCleaningStrategy.ClearFolder(Path.Combine(_browserPath, folderStrategy.FolderName),
                    folderStrategy.FolderStrategyType, _log);
            }

            return dataIntegral;
        }


        protected override bool AreFoldersCleaned()
        {
            var result = true;
            if (_folderStrategies == null || _folderStrategies.Length == 0)
            {
                return result;
            }

            foreach (var folderStrategy in _folderStrategies)
            {
                // The check stops at the first folder that is not clean and returns false. Folders
                // after it are not examined.
                if (!FolderCleaningStrategy.IsFolderClean(Path.Combine(_browserPath, folderStrategy.FolderName), folderStrategy.FolderStrategyType))
                {
                    return false;
                }
            }

            return result;
        }
    }
}
