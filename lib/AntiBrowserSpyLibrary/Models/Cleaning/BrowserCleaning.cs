using AntiBrowserSpyLibrary.Manager;

namespace AntiBrowserSpyLibrary.Models.Cleaning
{
    /// <summary>
    /// One cleaning of one browser profile; nothing is cleaned while the browser runs.
    /// </summary>
    public class BrowserCleaning : CleaningState
    {
        internal BrowserCleaning(BaseCleaning baseCleaning, BrowserProfile browserProfile)
            : base(baseCleaning,
                () => CleaningManager.CheckCleaningOption(browserProfile, baseCleaning.BrowserCleaningType),
                () => CleaningManager.CleanOption(browserProfile, baseCleaning.BrowserCleaningType, true))
        {
            BrowserProfile = browserProfile;
        }

        public BrowserProfile BrowserProfile { get; }
    }
}
