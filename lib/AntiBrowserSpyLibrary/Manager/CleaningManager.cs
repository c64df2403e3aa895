using AbProcessManager;
using AntiBrowserSpyLibrary.Cookies;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Linq;
using CleaningDataType = TorroVia.Core.Enums.CleaningDataType;
using TorroVia.Core.Models.Cleaning;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// Checks and performs one cleaning of a browser or a Google program. Browser data goes
    /// through the cleaning strategies of TorroVia; Google and YouTube cookies are the cookies
    /// whose host names them, protected ones spared. A check gives NeedsTobeCleaned when traces are
    /// found, Cleaned when none are, NotInstalled when there is nothing to look in, and Undefined
    /// for a cleaning the engine does not offer; a cleaning gives Cleaned, or NeedsTobeCleaned
    /// when traces remain (for example while the browser runs).
    /// </summary>
    public static class CleaningManager
    {
        /// <summary>
        /// Deleting all cookies and cached sites is only recommended when the user chose it;
        /// every other cleaning is.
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

            var cookieFilter = GetCookieFilter(cleaningType);
            if (cookieFilter != null)
            {
                return CookieManager.CountCookies(browserType, cookieFilter) > 0 ? CleaningResult.NeedsTobeCleaned : CleaningResult.Cleaned;
            }

            var strategy = GetStrategy(entity, cleaningType);
            if (strategy == null)
            {
                return CleaningResult.Undefined;
            }

            strategy.Refresh();
            return strategy.IsCleaned ? CleaningResult.Cleaned : CleaningResult.NeedsTobeCleaned;
        }

        public static CleaningResult CleanOption(BrowserType browserType, BrowserCleaningType cleaningType, bool refresh)
        {
            var entity = EntityRegistry.Instance.GetBrowserByType(browserType);
            if (entity.Browser == null || !entity.Browser.GetProfiles().Any())
            {
                return CleaningResult.NotInstalled;
            }

            try
            {
                var cookieFilter = GetCookieFilter(cleaningType);
                if (cookieFilter != null)
                {
                    CookieManager.DeleteCookies(browserType, cookieFilter);
                }
                else
                {
                    var strategy = GetStrategy(entity, cleaningType);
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

            return CheckCleaningOption(browserType, cleaningType);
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

        internal static Func<string, bool> GetCookieFilter(BrowserCleaningType cleaningType)
        {
            switch (cleaningType)
            {
                case BrowserCleaningType.GoogleCookies:
                case BrowserCleaningType.Cookies_Google:
                case BrowserCleaningType.AllGoogleCookies:
                    return host => host.ToLowerInvariant().Contains("google");
                case BrowserCleaningType.Cookies_Youtube:
                case BrowserCleaningType.AllYoutubeCookies:
                case BrowserCleaningType.YouTube:
                    return host => host.ToLowerInvariant().Contains("youtube");
                default:
                    return null;
            }
        }

        private static TorroVia.Core.Interfaces.ICleaningStrategy GetStrategy(BrowserEntity entity, BrowserCleaningType cleaningType)
        {
            CleaningDataType dataType;
            switch (cleaningType)
            {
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

            return entity.Browser.GetCleaningStrategies()?.FirstOrDefault(s => s.CleaningDataType == dataType);
        }
    }
}
