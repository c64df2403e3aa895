using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AntiBrowserSpyLibrary.Cookies
{
    /// <summary>
    /// The cookie hosts of a browser, over all its profiles, and the hosts the user protects. A
    /// protected host also protects its subdomains; its cookies are never deleted, neither here
    /// nor by the browser's cookie cleaning.
    /// </summary>
    public static class CookieManager
    {
        /// <summary>
        /// The hosts with cookies that are not protected, sorted.
        /// </summary>
        public static ObservableCollection<CookieListItem> RefreshAndGetCookieLists(BrowserType browserType)
        {
            var protectedHosts = LibraryStorage.GetProtectedHosts(browserType);
            return new ObservableCollection<CookieListItem>(GetHosts(browserType)
                .Where(h => !IsProtected(h, protectedHosts))
                .Select(h => new CookieListItem(h)));
        }

        /// <summary>
        /// The protected hosts; with onlyExisting only those that have cookies now.
        /// </summary>
        public static ObservableCollection<CookieListItem> GetProtectedCookieList(BrowserType browserType, bool onlyExisting)
        {
            var protectedHosts = LibraryStorage.GetProtectedHosts(browserType);
            if (onlyExisting)
            {
                var hosts = GetHosts(browserType).Select(h => h.TrimStart('.')).ToList();
                protectedHosts = protectedHosts.Where(hosts.Contains).ToList();
            }

            return new ObservableCollection<CookieListItem>(protectedHosts.OrderBy(h => h).Select(h => new CookieListItem(h)));
        }

        public static void ProtectCookies(ObservableCollection<CookieListItem> cookies, BrowserType browserType)
        {
            LibraryStorage.SetProtectedHosts(browserType, LibraryStorage.GetProtectedHosts(browserType).Concat(cookies.Select(c => c.Source.TrimStart('.'))));
        }

        public static void UnProtectCookies(ObservableCollection<CookieListItem> cookies, BrowserType browserType)
        {
            var unprotected = cookies.Select(c => c.Source.TrimStart('.')).ToList();
            LibraryStorage.SetProtectedHosts(browserType, LibraryStorage.GetProtectedHosts(browserType).Where(h => !unprotected.Contains(h)));
        }

        /// <summary>
        /// Deletes the cookies of the listed hosts in every profile, except protected ones.
        /// </summary>
        public static void DeleteCookies(ObservableCollection<CookieListItem> cookies, BrowserType browserType)
        {
            var hosts = cookies.Select(c => c.Source).ToList();
            DeleteCookies(browserType, hosts.Contains);
        }

        /// <summary>
        /// The number of unprotected cookies the cleaning would delete: the Google or YouTube
        /// cookies for those cleanings, else all.
        /// </summary>
        public static int CountCookies(BrowserType browserType, BrowserCleaningType cleaningType)
        {
            return CountCookies(browserType, CleaningManager.GetCookieFilter(cleaningType) ?? (host => true));
        }

        internal static int CountCookies(BrowserType browserType, Func<string, bool> hostFilter)
        {
            var protectedHosts = LibraryStorage.GetProtectedHosts(browserType);
            return GetProfiles(browserType).Sum(p => ChromeCookieStore.CountCookies(p, h => hostFilter(h) && !IsProtected(h, protectedHosts)));
        }

        internal static void DeleteCookies(BrowserType browserType, Func<string, bool> hostFilter)
        {
            var protectedHosts = LibraryStorage.GetProtectedHosts(browserType);
            foreach (var profile in GetProfiles(browserType))
            {
                var hosts = profile.CookieProvider.GetDistinctHosts().Where(h => hostFilter(h) && !IsProtected(h, protectedHosts)).ToList();
                ChromeCookieStore.DeleteCookies(profile, hosts);
            }
        }

        private static IEnumerable<string> GetHosts(BrowserType browserType)
        {
            return EntityRegistry.Instance.GetBrowserByType(browserType).Browser?.CookieProvider.GetDistinctHosts().OrderBy(h => h.TrimStart('.')).ToList()
                ?? new List<string>();
        }

        private static IEnumerable<TorroVia.Core.Interfaces.IProfile> GetProfiles(BrowserType browserType)
        {
            return EntityRegistry.Instance.GetBrowserByType(browserType).Browser?.GetProfiles() ?? Enumerable.Empty<TorroVia.Core.Interfaces.IProfile>();
        }

        private static bool IsProtected(string host, List<string> protectedHosts)
        {
            var name = host.TrimStart('.');
            return protectedHosts.Any(p => name.Equals(p, StringComparison.OrdinalIgnoreCase) || name.EndsWith("." + p, StringComparison.OrdinalIgnoreCase));
        }
    }
}
