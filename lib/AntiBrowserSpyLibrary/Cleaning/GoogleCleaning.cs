/*
 * A cleaning item for one Google program and action, checking and cleaning through
 * CleaningManager.
 */
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Cleaning
{
    /// <summary>
    /// One cleaning of a Google program with its last result.
    /// </summary>
    public class GoogleCleaning : CleaningItem
    {
        internal GoogleCleaning(GoogleType googleType, Actions action, string textKey)
            : base(textKey)
        {
            GoogleType = googleType;
            Action = action;
        }

        public GoogleType GoogleType { get; }

        public Actions Action { get; }

        protected override CleaningResult Check()
        {
            return CleaningManager.CheckCleaningOption(GoogleType, Action);
        }

        protected override void Clean()
        {
            // Unlike BrowserCleaning, there is no busy flag; the converted result is stored as
            // CleanNeeded at once.
            CleanNeeded = ToCleanNeeded(CleaningManager.CleanOption(GoogleType, Action, true));
        }
    }
}
