/*
 * Checks whether a browser extension, given by its id, is installed or active, across all profiles
 * by default.
 */
using TorroVia.Core.Enums;

namespace TorroVia.Core.Interfaces
{
    public interface IBrowserExtensionInfoProvider
    {
        BrowserType BrowserType { get; }

        bool IsExtensionInstalled(string extensionId, bool checkForAllProfiles = true);
        bool IsExtensionActive(string extensionId, bool checkForAllProfiles = true);
    }
}
