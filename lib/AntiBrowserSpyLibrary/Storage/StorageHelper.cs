using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.IO;
using System.Linq;
using TorroVia.Core.Endpoint;

namespace AntiBrowserSpyLibrary.Storage
{
    /// <summary>
    /// What the engine keeps on disk about the browsers: the backups TorroVia made of them.
    /// </summary>
    public static class StorageHelper
    {
        /// <summary>
        /// When the newest backup of the browser was made; null without one. Only Google Chrome
        /// is backed up.
        /// </summary>
        public static DateTime? GetLastBackupDate(BrowserType browserType)
        {
            if (LibraryStorage.Canonical(browserType) != BrowserType.GoogleChrome)
            {
                return null;
            }

            return new BackupEndpoint(LibraryStorage.Log, Path.Combine(LibraryStorage.DataFolder, "Backups")).GetBackups()
                .Where(b => b.BrowserVersions?.ContainsKey(TorroVia.Core.Enums.BrowserType.GoogleChrome) == true)
                .Max(b => (DateTime?)b.TimeStamp);
        }
    }
}
