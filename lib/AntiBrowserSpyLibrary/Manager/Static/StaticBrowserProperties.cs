using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;
using System.Linq;

namespace AntiBrowserSpyLibrary.Manager.Static
{
    /// <summary>
    /// The profiles of a browser for callers that keep no entity, read as they are now.
    /// </summary>
    public static class StaticBrowserProperties
    {
        /// <summary>
        /// With log the number of profiles is written to the engine's log.
        /// </summary>
        public static List<BrowserProfile> GetBrowserProfiles(BrowserType browserType, bool log)
        {
            var profiles = LibraryStorage.CreateBrowser(browserType)?.GetProfiles().Select(p => new BrowserProfile(browserType, p)).ToList()
                ?? new List<BrowserProfile>();
            if (log)
            {
                LibraryStorage.Log.Info($"{profiles.Count} profiles of {browserType}");
            }

            return profiles;
        }
    }
}
