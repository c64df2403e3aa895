using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TorroVia.Core.Interfaces;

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
            return new ObservableCollection<CookieListItem>(GetUnprotectedHosts(GetHosts(browserType), browserType).Select(h => new CookieListItem(h)));
        }

        /// <summary>
        /// The protected hosts; with onlyExisting only those that have cookies now.
        /// </summary>
        public static ObservableCollection<CookieListItem> GetProtectedCookieList(BrowserType browserType, bool onlyExisting)
        {
            var protectedHosts = onlyExisting ? GetExistingProtectedHosts(GetHosts(browserType), browserType) : LibraryStorage.GetProtectedHosts(browserType);
            return new ObservableCollection<CookieListItem>(protectedHosts.OrderBy(h => h).Select(h => new CookieListItem(h)));
        }

        public static void ProtectCookies(ObservableCollection<CookieListItem> cookies, BrowserType browserType)
        {
            ProtectHosts(browserType, cookies.Select(c => c.Source));
        }

        public static void UnProtectCookies(ObservableCollection<CookieListItem> cookies, BrowserType browserType)
        {
            UnprotectHosts(browserType, cookies.Select(c => c.Source));
        }

        /// <summary>
        /// Deletes the cookies of the listed hosts in every profile, except protected ones.
        /// </summary>
        public static void DeleteCookies(ObservableCollection<CookieListItem> cookies, BrowserType browserType)
        {
            var hosts = cookies.Select(c => c.Source).ToList();
            DeleteCookies(GetProfiles(browserType), browserType, hosts.Contains);
        }

        /// <summary>
        /// The number of unprotected cookies the cleaning would delete: the Google or YouTube
        /// cookies for those cleanings, else all.
        /// </summary>
        public static int CountCookies(BrowserType browserType, BrowserCleaningType cleaningType)
        {
            return CountCookies(GetProfiles(browserType), browserType, CleaningManager.GetCookieFilter(cleaningType) ?? (host => true));
        }

        internal static int CountCookies(IEnumerable<IProfile> profiles, BrowserType browserType, Func<string, bool> hostFilter)
        {
            var protectedHosts = LibraryStorage.GetProtectedHosts(browserType);
            Func<string, bool> filter = h => hostFilter(h) && !IsProtected(h, protectedHosts);
            return profiles.Sum(p => p is InternetExplorerProfile ? InternetExplorerCookieStore.CountCookies(p, filter) : ChromeCookieStore.CountCookies(p, filter));
        }

        internal static void DeleteCookies(IEnumerable<IProfile> profiles, BrowserType browserType, Func<string, bool> hostFilter)
        {
            var protectedHosts = LibraryStorage.GetProtectedHosts(browserType);
            foreach (var profile in profiles)
            {
                var hosts = profile.CookieProvider.GetDistinctHosts().Where(h => hostFilter(h) && !IsProtected(h, protectedHosts)).ToList();
                if (profile is InternetExplorerProfile)
                {
                    InternetExplorerCookieStore.DeleteCookies(profile, hosts);
                }
                else
                {
                    ChromeCookieStore.DeleteCookies(profile, hosts);
                }
            }
        }

        internal static void ProtectHosts(BrowserType browserType, IEnumerable<string> hosts)
        {
            LibraryStorage.SetProtectedHosts(browserType, LibraryStorage.GetProtectedHosts(browserType).Concat(hosts.Select(h => h.TrimStart('.'))));
        }

        internal static void UnprotectHosts(BrowserType browserType, IEnumerable<string> hosts)
        {
            var unprotected = hosts.Select(h => h.TrimStart('.')).ToList();
            LibraryStorage.SetProtectedHosts(browserType, LibraryStorage.GetProtectedHosts(browserType).Where(h => !unprotected.Contains(h)));
        }

        /// <summary>
        /// The cookie hosts of the provider, sorted by name; empty without a provider.
        /// </summary>
        internal static List<string> GetHosts(ICookieInformationProvider cookieProvider)
        {
            return cookieProvider?.GetDistinctHosts().OrderBy(h => h.TrimStart('.')).ToList() ?? new List<string>();
        }

        internal static List<string> GetUnprotectedHosts(IEnumerable<string> hosts, BrowserType browserType)
        {
            var protectedHosts = LibraryStorage.GetProtectedHosts(browserType);
            return hosts.Where(h => !IsProtected(h, protectedHosts)).ToList();
        }

        /// <summary>
        /// The protected hosts that have cookies among the given hosts.
        /// </summary>
        internal static List<string> GetExistingProtectedHosts(IEnumerable<string> hosts, BrowserType browserType)
        {
            var names = hosts.Select(h => h.TrimStart('.')).ToList();
            return LibraryStorage.GetProtectedHosts(browserType).Where(names.Contains).OrderBy(h => h).ToList();
        }

        private static List<string> GetHosts(BrowserType browserType)
        {
            return GetHosts(EntityRegistry.Instance.GetBrowserByType(browserType).Browser?.CookieProvider);
        }

        private static IEnumerable<IProfile> GetProfiles(BrowserType browserType)
        {
            return EntityRegistry.Instance.GetBrowserByType(browserType).Browser?.GetProfiles() ?? Enumerable.Empty<IProfile>();
        }

        private static bool IsProtected(string host, List<string> protectedHosts)
        {
            var name = host.TrimStart('.');
            return protectedHosts.Any(p => name.Equals(p, StringComparison.OrdinalIgnoreCase) || name.EndsWith("." + p, StringComparison.OrdinalIgnoreCase));
        }
    }
}
