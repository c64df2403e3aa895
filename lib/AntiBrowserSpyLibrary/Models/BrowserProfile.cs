/*
 * Binds one browser profile folder to the current models. The constructor creates a browser object
 * limited to the profile, wraps each base setting around its matching legacy setting, and wraps
 * each base cleaning around this profile. Cookie state lives in two lists, unprotected and
 * protected hosts, which RefreshCookies rebuilds and announces through CookiesChanged. The Google
 * and YouTube lists and all three counts are filtered from the unprotected list on every read.
 * Every action that changes cookies, whether cleaning or protection, ends with RefreshCookies so
 * the lists and listeners catch up.
 */
using AntiBrowserSpyLibrary.Interfaces.Cookies;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Models.Cookies;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorroVia.Core.Interfaces;
using CookieManager = AntiBrowserSpyLibrary.Cookies.CookieManager;

namespace AntiBrowserSpyLibrary.Models
{
    /// <summary>
    /// One profile folder of a browser with its settings, cleanings and cookies. It is its own
    /// cookie provider; its cookie lists are read by RefreshCookies.
    /// </summary>
    public class BrowserProfile : ICookieProvider
    {
        internal BrowserProfile(BrowserType browserType, IProfile profile)
        {
            BrowserType = browserType;
            Profile = profile;
            // The browser is created for this profile's path, so reads, writes and the running
            // check made through it concern this profile.
            Browser = LibraryStorage.CreateBrowser(browserType, profile.FullPath);
            // The older profile wrapper is built only for its legacy settings list, which the next
            // line searches.
            var legacySettings = new Entities.BrowserProfile(browserType, Browser, profile).Settings;
            // First throws if a base setting's LegacyType is not among the legacy settings built
            // for this browser, so every base setting must have a counterpart the browser reports.
            Settings = SuggestionManager.BaseSettings.Select(s => new BrowserSetting(s, this, legacySettings.First(l => l.SettingType == s.LegacyType))).ToList();
            Cleanings = SuggestionManager.BaseCleanings.Select(c => new BrowserCleaning(c, this)).ToList();
        }

        public event DefaultDelegate CookiesChanged;

        public BrowserType BrowserType { get; }

        public string Name => Profile.Name;

        public string FullPath => Profile.FullPath;

        public bool IsRelative => Profile.IsRelative;

        /// <summary>
        /// Last segment of the profile path; a path ending in a separator would give an empty name.
        /// </summary>
        public string FolderName => Path.GetFileName(FullPath);

        public ICookieProvider CookieProvider => this;

        public IEnumerable<BrowserSetting> Settings { get; }

        /// <summary>
        /// The hosts with cookies the user does not protect.
        /// </summary>
        public List<CookieListItem> Cookies { get; private set; } = new List<CookieListItem>();

        public List<CookieListItem> ProtectedCookies { get; private set; } = new List<CookieListItem>();

        /// <summary>
        /// Filtered afresh from Cookies on every read, so the counts below reflect the last
        /// RefreshCookies.
        /// </summary>
        public List<CookieListItem> GoogleCookies => Filter(BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers);

        public List<CookieListItem> YouTubeCookies => Filter(BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers);

        public int CookieCount => Cookies.Count;

        public int GoogleCookieCount => GoogleCookies.Count;

        public int YouTubeCookieCount => YouTubeCookies.Count;

        /// <summary>
        /// The browser limited to this profile.
        /// </summary>
        internal IBrowser Browser { get; }

        internal IProfile Profile { get; }

        internal List<BrowserCleaning> Cleanings { get; }

        public void RefreshSettings()
        {
            foreach (var setting in Settings)
            {
                setting.Refresh();
            }
        }

        public void RefreshSettingsPreferredValues()
        {
            foreach (var setting in Settings)
            {
                setting.BaseSetting.RefreshPreferredValue();
            }
        }

        public void RefreshCookies()
        {
            // Hosts are read once, and both lists below are derived from this same read, split by
            // the protected hosts of this browser type.
            var hosts = CookieManager.GetHosts(Profile.CookieProvider);
            Cookies = CookieManager.GetUnprotectedHosts(hosts, BrowserType).Select(h => new CookieListItem(h)).ToList();
            ProtectedCookies = CookieManager.GetExistingProtectedHosts(hosts, BrowserType).Select(h => new CookieListItem(h)).ToList();
            // Raised only after both lists have been replaced, passing this profile.
            CookiesChanged?.Invoke(this);
        }

        public void ProtectCookies(List<CookieListItem> cookies)
        {
            // Protection is stored by browser type, so it affects every profile of the browser;
            // RefreshCookies then rebuilds this profile's lists.
            CookieManager.ProtectHosts(BrowserType, cookies.Select(c => c.Source));
            RefreshCookies();
        }

        public void UnprotectCookies(List<CookieListItem> cookies)
        {
            CookieManager.UnprotectHosts(BrowserType, cookies.Select(c => c.Source));
            RefreshCookies();
        }

        /// <summary>
        /// Chrome syncs the Preferences of a signed-in profile unless preference sync is off, and
        /// would bring back settings changed here.
        /// </summary>
        public bool IsPreferencesSyncEnabled()
        {
            // Example: a signed-in profile with keep_everything_synced missing gives true through
            // its default. With that flag false and sync.preferences missing it gives false. A
            // profile that is not signed in gives false whatever the flags.
            var preferences = SettingManager.GetPreferencesFile(FullPath);
            return SettingManager.IsSignedIn(preferences)
                && (preferences.ReadBoolSetting("sync.keep_everything_synced", true) || preferences.ReadBoolSetting("sync.preferences", false));
        }

        /// <summary>
        /// False while the browser runs, as it writes its Preferences when it closes.
        /// </summary>
        public bool DisablePreferencesSync()
        {
            var preferences = SettingManager.GetPreferencesFile(FullPath);
            // The chain stops at the first false: while the browser runs nothing is written, and
            // if the first write fails the second is not tried.
            return !Browser.IsActive()
                && preferences.WriteBoolSetting("sync.keep_everything_synced", false)
                && preferences.WriteBoolSetting("sync.preferences", false);
        }

        /// <summary>
        /// Per setting that differed from its preferred value, whether it was set to it.
        /// </summary>
        public Dictionary<BrowserSettingType, bool> SetSettingsToPreferredValues()
        {
            // ToList fixes the set of wrong settings before any toggle changes
            // IsSetToPreferredValue. The value stored per type is what Toggle returned, and a
            // repeated BrowserSettingType would make ToDictionary throw.
            return Settings.Where(s => !s.IsSetToPreferredValue).ToList()
                .ToDictionary(s => s.BaseSetting.BrowserSettingType, s => s.Toggle(s.BaseSetting.PreferredValue));
        }

        /// <summary>
        /// Per open cleaning of the browser's page (not the Google and YouTube cookies, which have
        /// their own pages), whether no traces remain.
        /// </summary>
        public Dictionary<BrowserCleaningType, bool> PerformCleaning()
        {
            // Runs only the cleanings still away from their preferred value whose type is listed
            // for this browser type, mapping each type to what PerformCleaning returned.
            var results = Cleanings.Where(c => !c.IsSetToPreferredValue && CleaningManager.GetCleaningTypesForBrowserType(BrowserType).Contains(c.BaseCleaning.BrowserCleaningType)).ToList()
                .ToDictionary(c => c.BaseCleaning.BrowserCleaningType, c => c.PerformCleaning());
            // Cleanings can remove cookies, so the lists are reread before the results are
            // returned.
            RefreshCookies();
            return results;
        }

        public CleaningResult IsCookiesCleanNeeded()
        {
            return ToCleaningResult(Cookies);
        }

        public CleaningResult IsGoogleCookiesCleanNeeded()
        {
            return ToCleaningResult(GoogleCookies);
        }

        public CleaningResult IsYouTubeCookiesCleanNeeded()
        {
            return ToCleaningResult(YouTubeCookies);
        }

        public bool CleanCookies()
        {
            return Clean(BrowserCleaningType.Cookies);
        }

        public bool CleanGoogleCookies()
        {
            return Clean(BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers);
        }

        public bool CleanYouTubeCookies()
        {
            return Clean(BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers);
        }

        /// <summary>
        /// Clean while the list has cookies, as the cleanings' values.
        /// </summary>
        private static CleaningResult ToCleaningResult(List<CookieListItem> cookies)
        {
            // Example: three cookies give Clean and an empty list gives Cleaned.
            return cookies.Count > 0 ? CleaningResult.Clean : CleaningResult.Cleaned;
        }

        private bool Clean(BrowserCleaningType cleaningType)
        {
            // First throws if this profile has no cleaning of the requested type.
            var cleaned = Cleanings.First(c => c.BaseCleaning.BrowserCleaningType == cleaningType).PerformCleaning();
            RefreshCookies();
            return cleaned;
        }

        private List<CookieListItem> Filter(BrowserCleaningType cleaningType)
        {
            // The filter is a host predicate tested only against unprotected hosts, so protected
            // hosts never appear in the Google or YouTube lists.
            var hostFilter = CleaningManager.GetCookieFilter(cleaningType);
            return Cookies.Where(c => hostFilter(c.Source)).ToList();
        }
    }
}
