/*
 * A contract for checking and switching user agent anonymization in one browser, alongside
 * IsActive and IsInstalled checks. The query and the setter each have a second overload that takes
 * link entries, an event log and a ref event counter, and the setter overload also takes a sid.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Models;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface IAnonymize
    {
        BrowserType BrowserType { get; }

        bool IsActive();

        bool IsInstalled();

        bool IsUserAgentAnonymized();
        bool IsUserAgentAnonymized(List<LinkInfo> linkInfos, System.Diagnostics.EventLog eventLog, ref int eventId);
        bool SetUserAgentAnonymized(bool enabled);
        bool SetUserAgentAnonymized(bool enabled, List<LinkInfo> linkInfos, string sid, System.Diagnostics.EventLog eventLog, ref int eventId);
    }
}
