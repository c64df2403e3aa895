using AbLog.Commons;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorroVia.Chrome.Models;
using TorroVia.Core.Endpoint;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Storage;
using TorroVia.Core.Service;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// What the engine keeps for the current user under %APPDATA%\Obrotia\AntiBrowserSpyLibrary:
    /// its log, the user's preferences and protected cookies, the browser path overrides and the
    /// recommendations. It also builds the TorroVia browser behind each browser type: Google
    /// Chrome is served, and Internet Explorer's cookies; the other browsers have no model and
    /// count as not installed.
    /// </summary>
    internal static class LibraryStorage
    {
        private const string _protectedCookiesPrefix = "ProtectedCookies.";

        private static readonly object _lock = new object();
        private static SettingsKeeper _preferences;

        public static string DataFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obrotia", "AntiBrowserSpyLibrary");

        public static FileLog Log { get; } = new FileLog(Path.Combine(DataFolder, "AntiBrowserSpyLibrary.log"));

        public static SettingsKeeper Preferences
        {
            get
            {
                lock (_lock)
                {
                    return _preferences ??= new SettingsKeeper(ManagerType.XML, "Preferences", "AntiBrowserSpyLibrary", true);
                }
            }
        }

        /// <summary>
        /// Reads the preferences from disk again on their next use, so that what another program
        /// of the suite stored meanwhile (GClean and GRadar share them) counts.
        /// </summary>
        public static void ReloadPreferences()
        {
            lock (_lock)
            {
                _preferences = null;
            }
        }

        /// <summary>
        /// The recommended values of the settings and cleanings.
        /// </summary>
        public static RecommendationService Recommendations { get; } =
            new RecommendationService(new StorageEndpoint<RecommendationStorage>(Path.Combine(DataFolder, "Recommendations.json"), Log));

        /// <summary>
        /// Null for a browser that no model serves. With a profile path the browser is limited to
        /// that profile.
        /// </summary>
        public static IBrowser CreateBrowser(BrowserType browserType, string profilePath = null)
        {
            if (browserType != BrowserType.Chrome && browserType != BrowserType.GoogleChrome && browserType != BrowserType.IE)
            {
                return null;
            }

            var storageService = new BrowserStorageService(new StorageEndpoint<BrowserStorage>(Path.Combine(DataFolder, "Browsers.json"), Log));
            if (browserType == BrowserType.IE)
            {
                return new InternetExplorerBrowser(Log, storageService, Recommendations);
            }

            return profilePath == null
                ? new ChromeBrowser(Log, storageService, Recommendations, new ProtectedCookieSettings(browserType))
                : new ProfileChromeBrowser(Log, storageService, Recommendations, new ProtectedCookieSettings(browserType), profilePath);
        }

        /// <summary>
        /// The hosts whose cookies the user protects in the browser, without a leading dot.
        /// </summary>
        public static List<string> GetProtectedHosts(BrowserType browserType)
        {
            return Preferences.GetValue(_protectedCookiesPrefix + Canonical(browserType), string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public static void SetProtectedHosts(BrowserType browserType, IEnumerable<string> hosts)
        {
            Preferences.SetEntry(_protectedCookiesPrefix + Canonical(browserType), string.Join(";", hosts.Distinct()));
        }

        /// <summary>
        /// Both names of Google Chrome share one store.
        /// </summary>
        public static BrowserType Canonical(BrowserType browserType)
        {
            return browserType == BrowserType.Chrome ? BrowserType.GoogleChrome : browserType;
        }

        /// <summary>
        /// Hands the protected hosts to TorroVia, whose cookie cleaning spares them.
        /// </summary>
        private class ProtectedCookieSettings : IAppSettings
        {
            private readonly BrowserType _browserType;

            public ProtectedCookieSettings(BrowserType browserType)
            {
                _browserType = browserType;
            }

            public string ProtectedCookieDomains => string.Join(";", GetProtectedHosts(_browserType));
        }
    }
}
