/*
 * Holds a static table of the known Google programs, one GoogleProduct each, built once when the
 * type is first used. Each entry is filled through collection initializers on its Traces and
 * Settings dictionaries. Trace folders are kept as delegates and are resolved only when a cleaning
 * asks for them. Get and GetBySetting search the table linearly and return the first match or
 * null, and IsInstalled probes the file system on every read.
 */
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorroVia.Core.Helpers;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// What the engine knows of one Google program: its process, the folders it is installed
    /// to (below Program Files), per cleaning the folder and file patterns of its traces, and per
    /// option the registry value that switches it (a DWORD, 1 for on) with the value recommended.
    /// </summary>
    internal class GoogleProduct
    {
        /// <summary>
        /// Registry key paths shared by several options. The first three are read under the current
        /// user and the update key under the local machine.
        /// </summary>
        private const string _toolbarOptions = @"Software\Google\NavClient\1.1\Options";
        private const string _desktopPreferences = @"Software\Google\Google Desktop\Preferences";
        private const string _earthOptions = @"Software\Google\Google Earth Plus";
        private const string _updateKey = @"SOFTWARE\Google\Update";

        /// <summary>
        /// Entry order matters only to the linear searches below: if a type or setting appeared
        /// twice, the first entry would win.
        /// </summary>
        private static readonly List<GoogleProduct> _products = new List<GoogleProduct>
        {
            new GoogleProduct(GoogleType.GoogleEarth, "Google Earth", "googleearth", new[] { @"Google\Google Earth Pro", @"Google\Google Earth" })
            {
                // The folder delegates read the app-data path when a cleaning runs, not when this
                // static table is built. Both cleanings here use the same folder with different
                // file patterns, and a pattern such as "*history*" matches any file name
                // containing that word.
                Traces =
                {
                    [Actions.ClearCacheFolder] = (() => Path.Combine(EnvironmentHelper.CurrentLocalLowAppDataPath, @"Google\GoogleEarth"), new[] { "dbCache.dat", "dbCache.dat.index" }),
                    [Actions.ClearHistory] = (() => Path.Combine(EnvironmentHelper.CurrentLocalLowAppDataPath, @"Google\GoogleEarth"), new[] { "*history*" })
                },
                Settings =
                {
                    [SettingType.EarthUsageStatistics] = (RegistryHive.CurrentUser, _earthOptions, "UsageStats", false),
                    [SettingType.EarthUserId] = (RegistryHive.CurrentUser, _earthOptions, "SendUserId", false),
                    [SettingType.EarthUseHttps] = (RegistryHive.CurrentUser, _earthOptions, "UseHttps", true)
                }
            },
            new GoogleProduct(GoogleType.Picasa, "Picasa", "Picasa3", new[] { @"Google\Picasa3" })
            {
                // Uses the LocalAppData path, unlike the LocalLow path of the first entry.
                Traces =
                {
                    [Actions.ClearPicasaCache] = (() => Path.Combine(EnvironmentHelper.CurrentLocalAppDataPath, @"Google\Picasa2\db3"), new[] { "thumbs*.db" })
                },
                Settings =
                {
                    [SettingType.PicasaStatistics] = (RegistryHive.CurrentUser, @"Software\Google\Picasa\Picasa2\Preferences", "SendUsageStats", false)
                }
            },
            new GoogleProduct(GoogleType.Toolbar, "Google Toolbar", "iexplore", new[] { @"Google\Google Toolbar" })
            {
                // This entry and the two after it have no Traces, so they offer options only and
                // no cleanings.
                Settings =
                {
                    [SettingType.ToolbarSearchHistory] = (RegistryHive.CurrentUser, _toolbarOptions, "SearchHistory", false),
                    [SettingType.ToolbarAutocompleteForms] = (RegistryHive.CurrentUser, _toolbarOptions, "AutoFill", false),
                    [SettingType.ToolbarStatistics] = (RegistryHive.CurrentUser, _toolbarOptions, "SendUsageStats", false),
                    [SettingType.ToolbarMisspelledUrls] = (RegistryHive.CurrentUser, _toolbarOptions, "SuggestUrls", false),
                    [SettingType.ToolbarPageRank] = (RegistryHive.CurrentUser, _toolbarOptions, "PageRank", false),
                    [SettingType.ToolbarOnlineBookmarks] = (RegistryHive.CurrentUser, _toolbarOptions, "Bookmarks", false),
                    [SettingType.ToolbarSuggestSearchStrings] = (RegistryHive.CurrentUser, _toolbarOptions, "Suggest", false),
                    [SettingType.ToolbarGeoLocation] = (RegistryHive.CurrentUser, _toolbarOptions, "Location", false),
                    [SettingType.ToolbarSearchWithoutUrl] = (RegistryHive.CurrentUser, _toolbarOptions, "BrowseByName", false),
                    [SettingType.ToolbarPrefetch] = (RegistryHive.CurrentUser, _toolbarOptions, "Prefetch", false)
                }
            },
            new GoogleProduct(GoogleType.DesktopSearchTool, "Google Desktop", "GoogleDesktop", new[] { @"Google\Google Desktop Search" })
            {
                Settings =
                {
                    [SettingType.DesktopRemoteSearching] = (RegistryHive.CurrentUser, _desktopPreferences, "RemoteSearch", false),
                    [SettingType.DesktopCrashReports] = (RegistryHive.CurrentUser, _desktopPreferences, "SendStats", false),
                    [SettingType.DesktopFileEncryption] = (RegistryHive.CurrentUser, _desktopPreferences, "EncryptIndex", true)
                }
            },
            new GoogleProduct(GoogleType.Updater, "Google Update", "GoogleUpdate", new[] { @"Google\Update" })
            {
                // All three values live under LocalMachine rather than CurrentUser, each at a
                // different key: the update key itself, a client-state subkey below it, and a
                // policies key.
                Settings =
                {
                    [SettingType.UpdateUserid] = (RegistryHive.LocalMachine, _updateKey, "SendUserId", false),
                    [SettingType.UpdateStatistics] = (RegistryHive.LocalMachine, _updateKey + @"\ClientState\{430FD4D0-B729-4F61-AA34-91526481799D}", "usagestats", false),
                    [SettingType.UpdateAutoupdate] = (RegistryHive.LocalMachine, @"SOFTWARE\Policies\Google\Update", "UpdateDefault", true)
                }
            }
        };

        /// <summary>
        /// Paths relative to a Program Files folder; if any one of them exists, the program counts
        /// as installed.
        /// </summary>
        private readonly string[] _installFolders;

        /// <summary>
        /// Private, so the only instances are the entries of the static table.
        /// </summary>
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

        /// <summary>
        /// Per option: where it is switched and whether on is recommended.
        /// </summary>
        public Dictionary<SettingType, (RegistryHive Hive, string Key, string Value, bool Recommended)> Settings { get; } = new Dictionary<SettingType, (RegistryHive, string, string, bool)>();

        public bool IsInstalled
        {
            get
            {
                // Both Program Files folders are tried. A folder GetFolderPath cannot resolve
                // comes back empty and is skipped, so Path.Combine never gets an empty root.
                var programFolders = new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 }
                    .Select(Environment.GetFolderPath).Where(f => !string.IsNullOrEmpty(f));
                // Example: a desktop-search entry with no folder below either Program Files is
                // still installed when GoogleManager.GetGoogleDesktopInstallDir returns a non-null
                // directory. For every other type, only the folders count.
                return programFolders.Any(p => _installFolders.Any(i => Directory.Exists(Path.Combine(p, i))))
                    || (GoogleType == GoogleType.DesktopSearchTool && GoogleManager.GetGoogleDesktopInstallDir() != null);
            }
        }

        /// <summary>
        /// Null for a program the engine does not know.
        /// </summary>
        public static GoogleProduct Get(GoogleType googleType)
        {
            // Returns the first entry with this type.
            return _products.FirstOrDefault(p => p.GoogleType == googleType);
        }

        /// <summary>
        /// The program an option belongs to; null for any other setting.
        /// </summary>
        public static GoogleProduct GetBySetting(SettingType settingType)
        {
            // Finds the entry whose Settings has this key. A setting type listed in two entries
            // would resolve to the first.
            return _products.FirstOrDefault(p => p.Settings.ContainsKey(settingType));
        }
    }
}
