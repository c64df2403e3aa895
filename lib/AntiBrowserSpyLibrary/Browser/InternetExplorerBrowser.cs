/*
 * Presents Internet Explorer to the browser library as a cookie-only browser.
 * InternetExplorerBrowser counts it as installed when the current user's cookie folder exists, and
 * offers that folder as its single profile. It returns empty lists of settings, setting files,
 * backup strategies and cleaning strategies. InternetExplorerProfile serves as its own cookie
 * provider and reads the host list from the folder through InternetExplorerCookieStore.
 */
using AntiBrowserSpyLibrary.Cookies;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models;
using TorroVia.Core.Models.Cookies;
using TorroVia.Core.Service;

namespace AntiBrowserSpyLibrary.Browser
{
    /// <summary>
    /// Internet Explorer as far as the programs ask for it: its cookies. It is installed when its
    /// cookie folder exists, which is its one profile; it has no settings, cleaning strategies or
    /// backups.
    /// </summary>
    internal class InternetExplorerBrowser : BrowserBase
    {
        public InternetExplorerBrowser(ICytaLin log, BrowserStorageService storageService, RecommendationService recommendationService)
            : base(log, storageService, recommendationService, null, BrowserType.InternetExplorer, "iexplore", null)
        {
            CookieProvider = new BrowserCookieProvider(this, log);
        }

        public override string BrowserDownloadUrl => null;

        public override string GetDefaultExecutablePath()
        {
            // Program Files is resolved for the bitness of the running process, so a 32-bit
            // process gets the x86 folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Internet Explorer", "iexplore.exe");
        }

        public override string GetDefaultProfilesPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
        }

        public override bool IsInstalled()
        {
            // Directory.Exists returns false for a null or empty path instead of throwing, so an
            // unresolved path just means not installed.
            return Directory.Exists(ProfilesPath);
        }

        public override IEnumerable<IProfile> GetProfiles()
        {
            // The installed check runs again on every call, so a cookie folder removed since start
            // yields no profile rather than one pointing at nothing.
            return IsInstalled() ? new[] { new InternetExplorerProfile(ProfilesPath) } : Enumerable.Empty<IProfile>();
        }

        public override IEnumerable<ISetting> GetAllSettings() => Enumerable.Empty<ISetting>();

        public override IEnumerable<ISettingFile> GetAllSettingFiles() => Enumerable.Empty<ISettingFile>();

        public override IEnumerable<ISettingFile> GetAllProfileSettingFiles() => Enumerable.Empty<ISettingFile>();

        public override void LaunchBrowser(string args = null)
        {
            // A null args becomes an empty argument string; the returned Process, which may be
            // null, is disposed at once because the browser is not tracked afterwards.
            Process.Start(ExecutablePath, args ?? string.Empty)?.Dispose();
        }

        public override RecommendationService GetRecommendationService() => _recommendationService;

        public override List<IBackupStrategy> GetBackupStrategies() => new List<IBackupStrategy>();

        public override List<ICleaningStrategy> GetCleaningStrategies() => new List<ICleaningStrategy>();
    }

    /// <summary>
    /// The one profile of Internet Explorer: its cookie folder, whose cookie hosts it lists.
    /// </summary>
    internal class InternetExplorerProfile : IProfile, ICookieInformationProvider
    {
        public InternetExplorerProfile(string fullPath)
        {
            Name = "Internet Explorer";
            FullPath = fullPath;
            // Being the only profile, it is always the default one.
            IsDefault = true;
        }

        public string Name { get; set; }

        public string FullPath { get; set; }

        public bool IsDefault { get; set; }

        public bool IsRelative { get; set; }

        public ICookieInformationProvider CookieProvider => this;

        public IExtensionInfoProvider ExtensionInfoProvider => null;

        /// <summary>
        /// Listing single cookies is not supported, as for the other browsers.
        /// </summary>
        public IEnumerable<ICookieInformation> Cookies => throw new NotSupportedException();

        /// <summary>
        /// The hosts are read from the folder on each call, so they reflect its current contents.
        /// </summary>
        public IEnumerable<string> GetDistinctHosts() => InternetExplorerCookieStore.GetHosts(FullPath);
    }
}
