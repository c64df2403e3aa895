/*
 * A per-browser source of the cookies listed for deletion, given as strings.
 */
using TorroVia.Core.Enums;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface ICookieStatisticsProvider
    {
        BrowserType BrowserType { get; }

        IEnumerable<string> GetToBeDeletedCookies();
    }
}
