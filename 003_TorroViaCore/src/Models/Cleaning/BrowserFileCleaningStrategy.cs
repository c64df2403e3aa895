/*
 * Cleans a fixed list of file names under one browser folder. Both the cleanup and the check hand
 * the work to the static base helpers, passing that folder as the base path. A null or empty list
 * counts as cleaned, and counts as a successful cleanup.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public class BrowserFileCleaningStrategy : FileCleaningStrategy
    {
        private readonly string _browserFilesPath;

        public BrowserFileCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, string[] files,
            string browserFilesPath, ICytaLin log) : base(browser, cleaningDataType, files, log)
        {
            _browserFilesPath = browserFilesPath;
        }

        protected override bool CleanUpFiles()
        {
            // Starts as true and is AND-ed with the helper's result, so one failed file makes the
            // whole cleanup report false.
            var dataIntegral = true;

            if (_files == null || _files.Length == 0)
            {
                return dataIntegral;
            }

            dataIntegral &= FileCleaningStrategy.CleanupFilesFromBasePath(_browserFilesPath, _files, _log);

            return dataIntegral;

        }

        protected override bool AreFilesCleaned()
        {
            if (_files == null || _files.Length == 0)
            {
                return true;
            }

            // The helper checks every listed file under the browser path, and any leftover makes
            // this return false.
            if (!FileCleaningStrategy.AreFilesCleanedFromBasePath(_browserFilesPath, _files))
            {
                return false;
            }

            return true;
        }
    }
}
