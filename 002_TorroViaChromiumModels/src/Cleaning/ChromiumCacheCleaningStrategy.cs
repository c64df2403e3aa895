/*
 * Cleans cache data by combining four sub-strategies under the Cache data type. Two act inside
 * each profile folder: journal files and a fixed set of cache folders. The other two act once at
 * the browser's user data root (ProfilesPath): the system profile's journals, crash metrics files,
 * and two shared cache folders.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Cleaning;
using CytaLin.Commons.Interfaces;
using System.Collections.Generic;

namespace TorroVia.Chromium.Models.Cleaning
{
    public class ChromiumCacheCleaningStrategy : MultiCleaningStrategy
    {
        /// <summary>
        /// Wildcard pattern matched inside each profile folder.
        /// </summary>
        private static readonly string[] _profileFiles = new string[] { "*-journal" };
        /// <summary>
        /// Matched relative to the user data root rather than to a profile.
        /// </summary>
        private static readonly string[] _browserFiles = new string[] { @"System Profile\*-journal", "CrashpadMetrics.*" };

        /// <summary>
        /// Each folder is removed together with everything inside it, per profile.
        /// </summary>
        private static readonly FolderStrategy[] _profileFolders = new FolderStrategy[]
        {
            new FolderStrategy("Cache", FolderStrategyType.DeleteFolderAndContent),
            new FolderStrategy("File System", FolderStrategyType.DeleteFolderAndContent),
            new FolderStrategy("GPUCache", FolderStrategyType.DeleteFolderAndContent),
            new FolderStrategy("Media Cache", FolderStrategyType.DeleteFolderAndContent),
            new FolderStrategy("Service Worker", FolderStrategyType.DeleteFolderAndContent),
            new FolderStrategy("Storage", FolderStrategyType.DeleteFolderAndContent),
            new FolderStrategy("Thumbnails", FolderStrategyType.DeleteFolderAndContent),
        };

        /// <summary>
        /// Paths below the user data root, shared by all profiles.
        /// </summary>
        private static readonly FolderStrategy[] _browserFolders = new FolderStrategy[]
        {
            new FolderStrategy(@"ShaderCache\GPUCache", FolderStrategyType.DeleteFolderAndContent),
            new FolderStrategy(@"System Profile\Cache", FolderStrategyType.DeleteFolderAndContent),
        };


        public ChromiumCacheCleaningStrategy(ChromiumBrowserBase browser, ICytaLin log)
            : base(browser, CleaningDataType.Cache, log) { }

        /// <summary>
        /// Adds the sub-strategies in order: profile files, profile folders, browser files, then
        /// browser folders. The browser-level ones take ProfilesPath as their base directory.
        /// </summary>
        protected override void InitCleaningStrategies(List<ICleaningStrategy> cleaningStrategies)
        {
            cleaningStrategies.Add(new FileCleaningStrategy(_browser, CleaningDataType, _profileFiles, _log));
            cleaningStrategies.Add(new FolderCleaningStrategy(_browser, CleaningDataType, _profileFolders, _log));
            cleaningStrategies.Add(new BrowserFileCleaningStrategy(_browser, CleaningDataType, _browserFiles, (_browser as ChromiumBrowserBase).ProfilesPath, _log));
            cleaningStrategies.Add(new BrowserFolderCleaningStrategy(_browser, CleaningDataType, _browserFolders, (_browser as ChromiumBrowserBase).ProfilesPath, _log));
        }

        /// <summary>
        /// Cache entries are files and folders, not rows, so there is no column to list.
        /// </summary>
        public override IEnumerable<string> GetToBeDeletedEntries(string columnName)
        {
            throw new System.NotImplementedException();
        }
    }
}
