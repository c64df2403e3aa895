using AbProcessManager;
using AntiBrowserSpyLibrary.Cookies;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using CleaningDataType = TorroVia.Core.Enums.CleaningDataType;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Cleaning;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// Checks and performs one cleaning of a browser or a Google program. Browser data goes
    /// through the cleaning strategies of TorroVia; Google and YouTube cookies are the cookies
    /// whose host names them (Google's also those of its ad server doubleclick.net), protected
    /// ones spared; Internet Explorer's browser cookies are its Google cookies. A check gives
    /// NeedsTobeCleaned when traces are
    /// found, Cleaned when none are, NotInstalled when there is nothing to look in, and Undefined
    /// for a cleaning the engine does not offer; a cleaning gives Cleaned, or NeedsTobeCleaned
    /// when traces remain (for example while the browser runs). The overloads on a profile or a
    /// GoogleCleaningType serve the current programs: their check gives TracesExist for found
    /// traces, and their cleaning returns whether none remain.
    /// </summary>
    public static class CleaningManager
    {
        private static readonly BrowserCleaningType[] _chromeCleanings =
        {
            BrowserCleaningType.History,
            BrowserCleaningType.Cache,
            BrowserCleaningType.Cookies,
            BrowserCleaningType.DOMCookies,
            BrowserCleaningType.DownloadList,
            BrowserCleaningType.ClearAutoFillHistory,
            BrowserCleaningType.ClearSavedForParticularDomains
        };

        /// <summary>
        /// Deleting all cookies and cached sites is only recommended when the user chose it, and
        /// deleting form entries and passwords when TorroVia recommends it; every other cleaning
        /// is.
        /// </summary>
        public static bool IsCleaningRecommended(BrowserCleaningType cleaningType)
        {
            switch (cleaningType)
            {
                case BrowserCleaningType.COOKIES:
                case BrowserCleaningType.Cookies:
                case BrowserCleaningType.BrowserCookies:
                    return SettingManager.GetPreferredValue(SettingType.GENERALBROWSER_DELETE_COOKIES);
                case BrowserCleaningType.INTERNETSITES:
                    return SettingManager.GetPreferredValue(SettingType.INTERNET_FAVORITES_DELETE_CACHES);
                case BrowserCleaningType.ClearAutoFillHistory:
                    return LibraryStorage.Recommendations.GetCleaningRecommendation(CleaningDataType.FormData, false);
                case BrowserCleaningType.ClearSavedForParticularDomains:
                    return LibraryStorage.Recommendations.GetCleaningRecommendation(CleaningDataType.Password, false);
                default:
                    return true;
            }
        }

        public static CleaningResult CheckCleaningOption(BrowserType browserType, BrowserCleaningType cleaningType)
        {
            var entity = EntityRegistry.Instance.GetBrowserByType(browserType);
            if (entity.Browser == null || !entity.Browser.GetProfiles().Any())
            {
                return CleaningResult.NotInstalled;
            }

            return Check(entity.Browser, browserType, cleaningType, CleaningResult.NeedsTobeCleaned);
        }

        public static CleaningResult CleanOption(BrowserType browserType, BrowserCleaningType cleaningType, bool refresh)
        {
            var entity = EntityRegistry.Instance.GetBrowserByType(browserType);
            if (entity.Browser == null || !entity.Browser.GetProfiles().Any())
            {
                return CleaningResult.NotInstalled;
            }

            return Clean(entity.Browser, browserType, cleaningType, CleaningResult.NeedsTobeCleaned);
        }

        public static CleaningResult CheckCleaningOption(Models.BrowserProfile profile, BrowserCleaningType cleaningType)
        {
            return Check(profile.Browser, profile.BrowserType, cleaningType, CleaningResult.TracesExist);
        }

        /// <summary>
        /// With onlyWhenClosed nothing is cleaned while the browser runs.
        /// </summary>
        public static bool CleanOption(Models.BrowserProfile profile, BrowserCleaningType cleaningType, bool onlyWhenClosed)
        {
            return !(onlyWhenClosed && profile.Browser.IsActive())
                && Clean(profile.Browser, profile.BrowserType, cleaningType, CleaningResult.TracesExist) == CleaningResult.Cleaned;
        }

        public static List<BrowserCleaningType> GetCleaningTypesForBrowserType(BrowserType browserType)
        {
            return LibraryStorage.Canonical(browserType) == BrowserType.GoogleChrome ? _chromeCleanings.ToList() : new List<BrowserCleaningType>();
        }

        /// <summary>
        /// Removes the YouTube cookies from every profile of Google Chrome.
        /// </summary>
        public static void CleanGlobalOption(SystemCleaningType cleaningType, bool onlyWhenClosed)
        {
            foreach (var profile in LibraryManager.Instance.EntityManager.GetBrowserByType(BrowserType.GoogleChrome).Profiles)
            {
                CleanOption(profile, BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers, onlyWhenClosed);
                profile.RefreshCookies();
            }
        }

        public static CleaningResult CheckCleaningOption(GoogleType googleType, Actions action)
        {
            var product = GoogleProduct.Get(googleType);
            if (product == null || !product.Traces.TryGetValue(action, out var traces))
            {
                return CleaningResult.Undefined;
            }

            if (!FileCleaningStrategy.AreFilesCleanedFromBasePath(traces.Folder(), traces.Files))
            {
                return CleaningResult.NeedsTobeCleaned;
            }

            return product.IsInstalled ? CleaningResult.Cleaned : CleaningResult.NotInstalled;
        }

        /// <summary>
        /// With onlyWhenClosed a running program is left alone, since it holds its files open.
        /// </summary>
        public static CleaningResult CleanOption(GoogleType googleType, Actions action, bool onlyWhenClosed)
        {
            var product = GoogleProduct.Get(googleType);
            if (product == null || !product.Traces.TryGetValue(action, out var traces))
            {
                return CleaningResult.Undefined;
            }

            if (onlyWhenClosed && ProcessChecker.IsActive(product.ProcessName))
            {
                return CleaningResult.NeedsTobeCleaned;
            }

            FileCleaningStrategy.CleanupFilesFromBasePath(traces.Folder(), traces.Files, LibraryStorage.Log);
            return FileCleaningStrategy.AreFilesCleanedFromBasePath(traces.Folder(), traces.Files) ? CleaningResult.Cleaned : CleaningResult.NeedsTobeCleaned;
        }

        public static CleaningResult CheckCleaningOption(GoogleType googleType, GoogleCleaningType cleaningType)
        {
            var action = ToAction(cleaningType);
            var result = action == null ? CleaningResult.Undefined : CheckCleaningOption(googleType, action.Value);
            return result == CleaningResult.NeedsTobeCleaned ? CleaningResult.TracesExist : result;
        }

        public static bool CleanOption(GoogleType googleType, GoogleCleaningType cleaningType, bool onlyWhenClosed)
        {
            var action = ToAction(cleaningType);
            return action != null && CleanOption(googleType, action.Value, onlyWhenClosed) == CleaningResult.Cleaned;
        }

        /// <summary>
        /// The trace cleaning behind a Google cleaning: the cache folder or the search history. The
        /// table of Google programs lists no cookie files.
        /// </summary>
        internal static Actions? ToAction(GoogleCleaningType cleaningType)
        {
            return cleaningType == GoogleCleaningType.Cache ? Actions.ClearCacheFolder : cleaningType == GoogleCleaningType.History ? Actions.ClearHistory : null;
        }

        internal static Func<string, bool> GetCookieFilter(BrowserCleaningType cleaningType)
        {
            switch (cleaningType)
            {
                case BrowserCleaningType.GoogleCookies:
                case BrowserCleaningType.Cookies_Google:
                case BrowserCleaningType.AllGoogleCookies:
                case BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers:
                    return host => host.ToLowerInvariant().Contains("google") || host.ToLowerInvariant().Contains("doubleclick.net");
                case BrowserCleaningType.Cookies_Youtube:
                case BrowserCleaningType.AllYoutubeCookies:
                case BrowserCleaningType.YouTube:
                    return host => host.ToLowerInvariant().Contains("youtube");
                case BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers:
                    return host => host.ToLowerInvariant().Contains("youtube") || host.ToLowerInvariant().Contains("ytimg");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Internet Explorer's browser cookies are its Google cookies, which the legacy traces
        /// check asks for through them.
        /// </summary>
        private static Func<string, bool> GetCookieFilter(BrowserType browserType, BrowserCleaningType cleaningType)
        {
            return GetCookieFilter(browserType == BrowserType.IE && cleaningType == BrowserCleaningType.BrowserCookies ? BrowserCleaningType.GoogleCookies : cleaningType);
        }

        /// <summary>
        /// Checks the cleaning in every profile of the browser; found gives the result for traces.
        /// </summary>
        private static CleaningResult Check(IBrowser browser, BrowserType browserType, BrowserCleaningType cleaningType, CleaningResult found)
        {
            var cookieFilter = GetCookieFilter(browserType, cleaningType);
            if (cookieFilter != null)
            {
                return CookieManager.CountCookies(browser.GetProfiles(), browserType, cookieFilter) > 0 ? found : CleaningResult.Cleaned;
            }

            var strategy = GetStrategy(browser, cleaningType);
            if (strategy == null)
            {
                return CleaningResult.Undefined;
            }

            strategy.Refresh();
            return strategy.IsCleaned ? CleaningResult.Cleaned : found;
        }

        private static CleaningResult Clean(IBrowser browser, BrowserType browserType, BrowserCleaningType cleaningType, CleaningResult found)
        {
            try
            {
                var cookieFilter = GetCookieFilter(browserType, cleaningType);
                if (cookieFilter != null)
                {
                    CookieManager.DeleteCookies(browser.GetProfiles(), browserType, cookieFilter);
                }
                else
                {
                    var strategy = GetStrategy(browser, cleaningType);
                    if (strategy == null)
                    {
                        return CleaningResult.Undefined;
                    }

                    strategy.CleanUp();
                }
            }
            catch (Exception ex)
            {
                LibraryStorage.Log.Error($"Error while cleaning {cleaningType} of {browserType}", ex);
            }

            return Check(browser, browserType, cleaningType, found);
        }

        private static ICleaningStrategy GetStrategy(IBrowser browser, BrowserCleaningType cleaningType)
        {
            CleaningDataType dataType;
            switch (cleaningType)
            {
                case BrowserCleaningType.ClearAutoFillHistory:
                    return new ExistingTablesCleaningStrategy(browser, CleaningDataType.FormData, new[] { new CleaningTable("Web Data", "autofill") }, LibraryStorage.Log);
                case BrowserCleaningType.ClearSavedForParticularDomains:
                    return new ExistingTablesCleaningStrategy(browser, CleaningDataType.Password, new[] { new CleaningTable("Login Data", "logins") }, LibraryStorage.Log);
                case BrowserCleaningType.Cache:
                    dataType = CleaningDataType.Cache;
                    break;
                case BrowserCleaningType.History:
                    dataType = CleaningDataType.History;
                    break;
                case BrowserCleaningType.DownloadList:
                    dataType = CleaningDataType.DownloadList;
                    break;
                case BrowserCleaningType.DOMCookies:
                case BrowserCleaningType.LocalStorage:
                    dataType = CleaningDataType.DomCookie;
                    break;
                case BrowserCleaningType.COOKIES:
                case BrowserCleaningType.Cookies:
                case BrowserCleaningType.BrowserCookies:
                case BrowserCleaningType.SessionCookies:
                    dataType = CleaningDataType.Cookies;
                    break;
                default:
                    return null;
            }

            return browser.GetCleaningStrategies()?.FirstOrDefault(s => s.CleaningDataType == dataType);
        }
    }
}
