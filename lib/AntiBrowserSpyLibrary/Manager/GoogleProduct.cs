using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorroVia.Core.Helpers;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// What the engine knows of one Google program: its process, the folders it is installed
    /// to (below Program Files) and, per cleaning, the folder and file patterns of its traces.
    /// </summary>
    internal class GoogleProduct
    {
        private static readonly List<GoogleProduct> _products = new List<GoogleProduct>
        {
            new GoogleProduct(GoogleType.GoogleEarth, "Google Earth", "googleearth", new[] { @"Google\Google Earth Pro", @"Google\Google Earth" })
            {
                Traces =
                {
                    [Actions.ClearCacheFolder] = (() => Path.Combine(EnvironmentHelper.CurrentLocalLowAppDataPath, @"Google\GoogleEarth"), new[] { "dbCache.dat", "dbCache.dat.index" })
                }
            },
            new GoogleProduct(GoogleType.Picasa, "Picasa", "Picasa3", new[] { @"Google\Picasa3" })
            {
                Traces =
                {
                    [Actions.ClearPicasaCache] = (() => Path.Combine(EnvironmentHelper.CurrentLocalAppDataPath, @"Google\Picasa2\db3"), new[] { "thumbs*.db" })
                }
            },
            new GoogleProduct(GoogleType.Toolbar, "Google Toolbar", "iexplore", new[] { @"Google\Google Toolbar" }),
            new GoogleProduct(GoogleType.DesktopSearchTool, "Google Desktop", "GoogleDesktop", new[] { @"Google\Google Desktop Search" }),
            new GoogleProduct(GoogleType.Updater, "Google Update", "GoogleUpdate", new[] { @"Google\Update" })
        };

        private readonly string[] _installFolders;

        private GoogleProduct(GoogleType googleType, string name, string processName, string[] installFolders)
        {
            GoogleType = googleType;
            Name = name;
            ProcessName = processName;
            _installFolders = installFolders;
        }

        public GoogleType GoogleType { get; }

        public string Name { get; }

        public string ProcessName { get; }

        /// <summary>
        /// Per cleaning: the folder (found when it is cleaned) and the file patterns in it.
        /// </summary>
        public Dictionary<Actions, (Func<string> Folder, string[] Files)> Traces { get; } = new Dictionary<Actions, (Func<string>, string[])>();

        public bool IsInstalled
        {
            get
            {
                var programFolders = new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 }
                    .Select(Environment.GetFolderPath).Where(f => !string.IsNullOrEmpty(f));
                return programFolders.Any(p => _installFolders.Any(i => Directory.Exists(Path.Combine(p, i))))
                    || (GoogleType == GoogleType.DesktopSearchTool && GoogleManager.GetGoogleDesktopInstallDir() != null);
            }
        }

        /// <summary>
        /// Null for a program the engine does not know.
        /// </summary>
        public static GoogleProduct Get(GoogleType googleType)
        {
            return _products.FirstOrDefault(p => p.GoogleType == googleType);
        }
    }
}
