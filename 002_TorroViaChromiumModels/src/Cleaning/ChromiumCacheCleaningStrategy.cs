using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Cleaning;
using CytaLin.Commons.Interfaces;
using System.Collections.Generic;

namespace TorroVia.Chromium.Models.Cleaning
{
    /// <summary>
    /// Cache cleaning combines four strategies: per-profile files and folders, plus files and
    /// folders under the browser's user data root.
    /// </summary>
    public class ChromiumCacheCleaningStrategy : MultiCleaningStrategy
    {
        /// <summary>
        /// "*-journal" matches the journal files that sit beside the profile's databases.
        /// </summary>
        private static readonly string[] _profileFiles = new string[] { "*-journal" };
        private static readonly string[] _browserFiles = new string[] { @"System Profile\*-journal", "CrashpadMetrics.*" };

        private static readonly FolderStrategy[] _profileFolders = new FolderStrategy[]
        {
            new FolderStrategy("Cache", FolderStrategyType.Delete),
            new FolderStrategy("File System", FolderStrategyType.Delete),
            new FolderStrategy("GPUCache", FolderStrategyType.Delete),
            new FolderStrategy("Media Cache", FolderStrategyType.Delete),
            new FolderStrategy("Service Worker", FolderStrategyType.Delete),
            new FolderStrategy("Storage", FolderStrategyType.Delete),
            new FolderStrategy("Thumbnails", FolderStrategyType.Delete),
        };

        private static readonly FolderStrategy[] _browserFolders = new FolderStrategy[]
        {
            new FolderStrategy(@"ShaderCache\GPUCache", FolderStrategyType.Delete),
            new FolderStrategy(@"System Profile\Cache", FolderStrategyType.Delete),
        };


        public ChromiumCacheCleaningStrategy(ChromiumBrowserBase browser, ICytaLin log)
            : base(browser, CleaningDataType.Cache, log) { }

        protected override void InitCleaningStrategies(List<ICleaningStrategy> cleaningStrategies)
        {
            cleaningStrategies.Add(new FileCleaningStrategy(_browser, CleaningDataType, _profileFiles, _log));
            cleaningStrategies.Add(new FolderCleaningStrategy(_browser, CleaningDataType, _profileFolders, _log));
            // These two expect _browser to be a ChromiumBrowserBase. Any other browser type gives
            // null here.
            cleaningStrategies.Add(new BrowserFileCleaningStrategy(_browser, CleaningDataType, _browserFiles, (_browser as ChromiumBrowserBase).ProfilesPath, _log));
            cleaningStrategies.Add(new BrowserFolderCleaningStrategy(_browser, CleaningDataType, _browserFolders, (_browser as ChromiumBrowserBase).ProfilesPath, _log));
        }
    }
}
