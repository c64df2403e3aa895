using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Models.Cleaning
{
    /// <summary>
    /// A cleaning the engine offers, of a browser or of the Google programs, with the user's
    /// choice: Clean or Ignore. By default a browser cleaning is Clean when it is recommended, a
    /// Google program cleaning always.
    /// </summary>
    public class BaseCleaning : BaseSuggestion<CleaningResult>
    {
        private readonly bool _ofGooglePrograms;

        internal BaseCleaning(BrowserCleaningType browserCleaningType)
            : base(browserCleaningType.ToString(), "PreferredCleaningState." + browserCleaningType)
        {
            BrowserCleaningType = browserCleaningType;
        }

        internal BaseCleaning(GoogleCleaningType googleCleaningType)
            : base(googleCleaningType.ToString(), "PreferredGoogleCleaningState." + googleCleaningType)
        {
            GoogleCleaningType = googleCleaningType;
            _ofGooglePrograms = true;
        }

        public BrowserCleaningType BrowserCleaningType { get; }

        public GoogleCleaningType GoogleCleaningType { get; }

        public override CleaningResult GetDefaultPreferredValue()
        {
            return _ofGooglePrograms || CleaningManager.IsCleaningRecommended(BrowserCleaningType) ? CleaningResult.Clean : CleaningResult.Ignore;
        }
    }
}
