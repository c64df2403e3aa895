using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using System;

namespace AntiBrowserSpyLibrary.Models.Cleaning
{
    /// <summary>
    /// One cleaning in one place (a browser profile or a Google program) with its last check:
    /// Clean while traces are found, else Cleaned, NotInstalled or Undefined (not offered there).
    /// It is open, not as the user prefers, while Clean is preferred and traces are found.
    /// </summary>
    public abstract class CleaningState
    {
        private readonly Func<CleaningResult> _check;
        private readonly Func<bool> _clean;

        internal CleaningState(BaseCleaning baseCleaning, Func<CleaningResult> check, Func<bool> clean)
        {
            BaseCleaning = baseCleaning;
            _check = check;
            _clean = clean;
        }

        public event ValueChangedDelegate<CleaningResult> CleaningResultChanged;

        public BaseCleaning BaseCleaning { get; }

        public CleaningResult Value { get; private set; }

        public bool IsSetToPreferredValue => BaseCleaning.PreferredValue != CleaningResult.Clean || Value != CleaningResult.Clean;

        public void Refresh()
        {
            var oldValue = Value;
            var result = _check();
            Value = result == CleaningResult.TracesExist ? CleaningResult.Clean : result;
            if (oldValue != Value)
            {
                CleaningResultChanged?.Invoke(this, oldValue, Value);
            }
        }

        /// <summary>
        /// True when no traces remain.
        /// </summary>
        public bool PerformCleaning()
        {
            var cleaned = _clean();
            Refresh();
            return cleaned;
        }
    }
}
