/*
 * A cleaning item for one browser and cleaning type, whose Check and Clean overrides go through
 * CleaningManager.
 */
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Cleaning
{
    /// <summary>
    /// One cleaning of a browser with its last result.
    /// </summary>
    public class BrowserCleaning : CleaningItem
    {
        private bool _isCleaningNow;

        internal BrowserCleaning(BrowserType browserType, BrowserCleaningType cleaningType, string textKey)
            : base(textKey)
        {
            BrowserType = browserType;
            CleaningType = cleaningType;
        }

        public BrowserType BrowserType { get; }

        public BrowserCleaningType CleaningType { get; }

        /// <summary>
        /// True only while Clean runs, so bound views can show a busy state.
        /// </summary>
        public bool IsCleaningNow
        {
            get { return _isCleaningNow; }
            private set
            {
                _isCleaningNow = value;
                OnPropertyChanged(nameof(IsCleaningNow));
            }
        }

        /// <summary>
        /// Raises change notices for Title and Description so bindings fetch the texts again, for
        /// example after a language switch.
        /// </summary>
        public void RefreshLanguage()
        {
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(Description));
        }

        protected override CleaningResult Check()
        {
            return CleaningManager.CheckCleaningOption(BrowserType, CleaningType);
        }

        protected override void Clean()
        {
            IsCleaningNow = true;
            // The result of the clean replaces CleanNeeded directly, without a separate check
            // afterwards.
            CleanNeeded = ToCleanNeeded(CleaningManager.CleanOption(BrowserType, CleaningType, true));
            IsCleaningNow = false;
        }
    }
}
