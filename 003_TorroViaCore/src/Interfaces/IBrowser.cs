/*
 * The central contract for one browser: it reports its type, paths, version and state, lists
 * profiles, setting files and settings, launches and closes the browser, and hands out its
 * recommendation service and its backup and cleaning strategies. ExecutablePath and ProfilesPath
 * are read-only properties, so changes go through UpdateExecutablePath and UpdateProfilesPath, and
 * the GetDefault methods give the default paths.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Service;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface IBrowser
    {
        BrowserType BrowserType { get; }

        ICookieInformationProvider CookieProvider { get; }

        string BrowserDownloadUrl { get; }

        string ExecutablePath { get; }

        string ProfilesPath { get; }

        bool UpdateExecutablePath(string path);
        bool UpdateProfilesPath(string path);

        string GetVersion();

        bool IsActive();

        bool IsInstalled();

        bool IsDefaultBrowser();

        IEnumerable<IProfile> GetProfiles();

        IEnumerable<ISettingFile> GetAllSettingFiles();

        IEnumerable<ISettingFile> GetAllProfileSettingFiles();

        IEnumerable<ISetting> GetAllSettings();

        void LaunchBrowser(string args = null);

        void CloseBrowser();

        RecommendationService GetRecommendationService();

        List<IBackupStrategy> GetBackupStrategies();

        List<ICleaningStrategy> GetCleaningStrategies();

        string GetDefaultExecutablePath();

        string GetDefaultProfilesPath();
    }
}
