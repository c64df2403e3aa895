/*
 * Exposes a browser's cookies and the distinct hosts among them.
 */
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface ICookieInformationProvider
    {
        IEnumerable<ICookieInformation> Cookies { get; }

        IEnumerable<string> GetDistinctHosts();
    }
}
