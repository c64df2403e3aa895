using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Storage;
using TorroVia.Core.Service;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace TorroVia.Core.Models
{
    /// <summary>
    /// Base of every browser: its paths, with the overrides that BrowserStorageService keeps, and
    /// its running processes, found by process name.
    /// </summary>
    public abstract class BrowserBase : IBrowser
    {
        protected readonly ICytaLin _log;
        protected readonly BrowserType _browserType;
        protected readonly string _defaultUserDataPathPart;
        protected readonly BrowserStorageService _storageService;
        protected readonly RecommendationService _recommendationService;
        protected readonly IAppSettings _appSettings;
        protected string _version;
        protected string _executablePath;
        protected string _profilesPath;

        /// <summary>
        /// The executable path is set here, before any subclass constructor runs, because the
        /// Chromium base reads the version from it in its constructor. GetDefaultExecutablePath is
        /// therefore called before the subclass fields are assigned.
        /// </summary>
        protected BrowserBase(ICytaLin log, BrowserStorageService storageService, RecommendationService recommendationService,
            IAppSettings appSettings, BrowserType browserType, string defaultProcessName, string defaultUserDataPathPart)
        {
            _log = log;
            _storageService = storageService;
            _recommendationService = recommendationService;
            _appSettings = appSettings;
            _browserType = browserType;
            _defaultUserDataPathPart = defaultUserDataPathPart;
            ProcessName = defaultProcessName;

            var pathData = storageService?.GetBrowserPathData(browserType);
            _profilesPath = pathData?.ProfilePath;
            _executablePath = string.IsNullOrWhiteSpace(pathData?.ExecutablePath) ? GetDefaultExecutablePath() : pathData.ExecutablePath;
        }

        public BrowserType BrowserType => _browserType;

        public string ProcessName { get; }

        public ICookieInformationProvider CookieProvider { get; protected set; }

        public abstract string BrowserDownloadUrl { get; }

        public string ExecutablePath => _executablePath;

        /// <summary>
        /// The user data folder that holds the profiles: the stored override, else the default.
        /// </summary>
        public string ProfilesPath => string.IsNullOrWhiteSpace(_profilesPath) ? GetDefaultProfilesPath() : _profilesPath;

        /// <summary>
        /// Only an existing file is accepted; it is stored, so it applies to later instances too.
        /// </summary>
        public bool UpdateExecutablePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return false;
            }

            _executablePath = path;
            SavePathData();
            return true;
        }

        /// <summary>
        /// Only an existing folder is accepted; it is stored, so it applies to later instances too.
        /// </summary>
        public bool UpdateProfilesPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                return false;
            }

            _profilesPath = path;
            SavePathData();
            return true;
        }

        public string GetVersion() => _version;

        public virtual bool IsActive()
        {
            var processes = Process.GetProcessesByName(ProcessName);
            foreach (var process in processes)
            {
                process.Dispose();
            }

            return processes.Length > 0;
        }

        public virtual bool IsDefaultBrowser()
        {
            return ExternalBrowserHelper.ArePathsEqual(ExternalBrowserHelper.GetSystemDefaultBrowserExecutablePath(_log), _executablePath);
        }

        /// <summary>
        /// Asks every window of the browser to close, so it can save its session, and ends the
        /// processes that are still running 5 seconds later.
        /// </summary>
        public virtual void CloseBrowser()
        {
            var processes = Process.GetProcessesByName(ProcessName);
            foreach (var process in processes)
            {
                try
                {
                    process.CloseMainWindow();
                }
                catch (Exception ex)
                {
                    _log?.Debug($"Could not close the window of {_browserType} process {process.Id}", ex);
                }
            }

            foreach (var process in processes)
            {
                try
                {
                    if (!process.WaitForExit(5000))
                    {
                        process.Kill();
                    }
                }
                catch (Exception ex)
                {
                    _log?.Warn($"Could not end {_browserType} process {process.Id}", ex);
                }
                finally
                {
                    process.Dispose();
                }
            }
        }

        public abstract IEnumerable<ISetting> GetAllSettings();

        public abstract string GetDefaultExecutablePath();

        public abstract string GetDefaultProfilesPath();

        public abstract bool IsInstalled();

        public abstract IEnumerable<IProfile> GetProfiles();

        public abstract IEnumerable<ISettingFile> GetAllSettingFiles();

        public abstract IEnumerable<ISettingFile> GetAllProfileSettingFiles();

        public abstract void LaunchBrowser(string args = null);

        public abstract RecommendationService GetRecommendationService();

        public abstract List<IBackupStrategy> GetBackupStrategies();

        public abstract List<ICleaningStrategy> GetCleaningStrategies();

        private void SavePathData()
        {
            _storageService?.SaveBrowserPathData(new BrowserPathData
            {
                BrowserType = _browserType,
                ExecutablePath = _executablePath,
                ProfilePath = _profilesPath
            });
        }
    }
}
