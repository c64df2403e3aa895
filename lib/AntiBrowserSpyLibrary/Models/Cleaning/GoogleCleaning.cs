using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Models.Cleaning
{
    /// <summary>
    /// One cleaning of a Google program; nothing is cleaned while the program runs.
    /// </summary>
    public class GoogleCleaning : CleaningState
    {
        internal GoogleCleaning(BaseCleaning baseCleaning, GoogleType googleType)
            : base(baseCleaning,
                () => CleaningManager.CheckCleaningOption(googleType, baseCleaning.GoogleCleaningType),
                () => CleaningManager.CleanOption(googleType, baseCleaning.GoogleCleaningType, true))
        {
            GoogleType = googleType;
        }

        public GoogleType GoogleType { get; }
    }
}
