/*
 * A per-browser extension lookup: it names an extension by its id, lists the installed extensions
 * as strings, and checks whether one is installed or active.
 */
using TorroVia.Core.Enums;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface IExtensionInfoProvider
    {
        BrowserType GetBrowserType();

        string GetExtensionName(string extensionId);

        IEnumerable<string> GetInstalledExtensions();

        bool IsExtensionInstalled(string extensionId);

        bool IsExtensionActive(string extensionId);
    }
}
