/*
 * Answers whether an extension is active or installed across all of a browser's profiles. Only
 * profiles that implement IExtensionInfoProvider are asked, and the others are ignored. With
 * checkForAllProfiles set, every capable profile must report true. Without it, a single capable
 * profile reporting true is enough. When no capable profiles exist, both methods return false.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;

namespace TorroVia.Core.Models.Extensions
{
    public sealed class BrowserExtensionInfoProvider : IBrowserExtensionInfoProvider
    {
        private readonly IBrowser _browser;

        public BrowserType BrowserType => _browser.BrowserType;

        public BrowserExtensionInfoProvider(IBrowser browser)
        {
            _browser = browser;
        }
        public bool IsExtensionActive(string extensionId, bool checkForAllProfiles = true)
        {
            bool foundAny = false;
            foreach (var prof in _browser.GetProfiles())
            {
                if (prof is IExtensionInfoProvider infoProvider)
                {
                    // Example with three capable profiles where only one has the extension active:
                    // checkForAllProfiles true returns false at the first miss, and false returns
                    // true.
                    if (!infoProvider.IsExtensionActive(extensionId))
                    {
                        if (checkForAllProfiles)
                        {
                            return false;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        foundAny = true;
                    }
                }
            }
            // foundAny stays false when there are no profiles or none of them can answer, so "all
            // profiles" never succeeds vacuously.
            return foundAny;
        }

        public bool IsExtensionInstalled(string extensionId, bool checkForAllProfiles = true)
        {
            bool foundAny = false;
            foreach (var prof in _browser.GetProfiles())
            {
                if (prof is IExtensionInfoProvider infoProvider)
                {
                    // This follows the same rule as IsExtensionActive, applied to installation
                    // instead of activity.
                    if (!infoProvider.IsExtensionInstalled(extensionId))
                    {
                        if (checkForAllProfiles)
                        {
                            return false;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        foundAny = true;
                    }
                }
            }
            return foundAny;
        }
    }
}
