using AntiBrowserSpyLibrary.Models.Cookies;
using AntiBrowserSpyLibrary.Utils.Delegates;
using System.Collections.Generic;

namespace AntiBrowserSpyLibrary.Interfaces.Cookies
{
    /// <summary>
    /// The cookies of one browser profile: the hosts with cookies the user does not protect and
    /// the protected ones. The protection holds for every profile of the browser and is kept.
    /// </summary>
    public interface ICookieProvider
    {
        event DefaultDelegate CookiesChanged;

        List<CookieListItem> Cookies { get; }

        List<CookieListItem> ProtectedCookies { get; }

        void RefreshCookies();

        void ProtectCookies(List<CookieListItem> cookies);

        void UnprotectCookies(List<CookieListItem> cookies);
    }
}
