/*
 * Combines one base cleaning across every profile of a browser entity, looking up on each read the
 * profile cleanings that share the same BaseCleaning. It caches the last combined value. Whenever
 * the entity raises CountsRefreshed, it recomputes the value and raises CleaningResultChanged only
 * if it changed. PreferredValueChanged is forwarded straight to the base cleaning's event.
 */
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using System.Collections.Generic;
using System.Linq;

namespace AntiBrowserSpyLibrary.Models.Cleaning
{
    /// <summary>
    /// One cleaning over all profiles of a browser: Clean while any profile has traces, as the
    /// user prefers when it is in every profile.
    /// </summary>
    public class MergedBrowserCleaning
    {
        private readonly BrowserEntity _browserEntity;
        private readonly BaseCleaning _baseCleaning;
        private CleaningResult _value;

        internal MergedBrowserCleaning(BrowserEntity browserEntity, BaseCleaning baseCleaning)
        {
            _browserEntity = browserEntity;
            _baseCleaning = baseCleaning;
            // _value starts at the enum default, so the first refresh raises a change if the
            // combined value differs from that default.
            browserEntity.CountsRefreshed += () =>
            {
                var oldValue = _value;
                _value = Value;
                if (oldValue != _value)
                {
                    CleaningResultChanged?.Invoke(this, oldValue, _value);
                }
            };
        }

        public event ValueChangedDelegate<CleaningResult> CleaningResultChanged;

        public event ValueChangedDelegate<CleaningResult> PreferredValueChanged
        {
            add { _baseCleaning.PreferredValueChanged += value; }
            remove { _baseCleaning.PreferredValueChanged -= value; }
        }

        public BrowserType BrowserType => _browserEntity.BrowserType;

        public BrowserCleaningType CleaningType => _baseCleaning.BrowserCleaningType;

        public CleaningResult DefaultValue => _baseCleaning.GetDefaultPreferredValue();

        public string Title => _baseCleaning.Title;

        public string Description => _baseCleaning.Description;

        public string LongDescription => _baseCleaning.LongDescription;

        /// <summary>
        /// Example: profiles with Cleaned, Clean and Cleaned give Clean. With no Clean, the first
        /// profile's value is used, and with no profiles the result is the enum default.
        /// </summary>
        public CleaningResult Value => Cleanings.Any(c => c.Value == CleaningResult.Clean) ? CleaningResult.Clean : Cleanings.Select(c => c.Value).FirstOrDefault();

        public CleaningResult PreferredValue => _baseCleaning.PreferredValue;

        public bool IsUserPreferredValue => _baseCleaning.IsUserPreferredValue();

        /// <summary>
        /// True when the entity has no profiles, since All over an empty sequence is true.
        /// </summary>
        public bool IsSetToPreferredValue => Cleanings.All(c => c.IsSetToPreferredValue);

        /// <summary>
        /// Recomputed on every access, so profile changes in the entity are picked up; matching is
        /// by reference to the same BaseCleaning.
        /// </summary>
        private IEnumerable<BrowserCleaning> Cleanings => _browserEntity.Profiles.SelectMany(p => p.Cleanings).Where(c => c.BaseCleaning == _baseCleaning);

        public bool IsCleanNeeded()
        {
            return Value == CleaningResult.Clean;
        }

        /// <summary>
        /// Cleans the profiles with traces, whatever the user prefers.
        /// </summary>
        public void PerformCleaning()
        {
            // ToList takes a snapshot first, as cleaning changes the Value that this filter would
            // otherwise re-evaluate during the loop.
            foreach (var cleaning in Cleanings.Where(c => c.Value == CleaningResult.Clean).ToList())
            {
                cleaning.PerformCleaning();
            }
        }

        public void Refresh()
        {
            foreach (var cleaning in Cleanings)
            {
                cleaning.Refresh();
            }
        }
    }
}
