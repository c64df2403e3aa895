/*
 * Builds the current model of one Google program from the program table. It keeps only the base
 * cleanings whose action has a trace folder and the base settings that the program's entry lists,
 * and it adapts each option to a read and write pair over the legacy registry setting. Every value
 * change and preferred-value change of these items triggers RefreshCounts. For an installed
 * program, a timer polls whether it runs, and Reload refreshes the cleanings only while it does
 * not.
 */
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using LegacyGoogleSetting = AntiBrowserSpyLibrary.Setting.GoogleSetting;

namespace AntiBrowserSpyLibrary.Models
{
    /// <summary>
    /// One Google program for the current programs, with the cleanings of the traces and the
    /// options the table of Google programs lists for it. While it is installed, it looks every 5 seconds whether it
    /// runs, and checks its cleanings again when it closed.
    /// </summary>
    public class GoogleEntity : EntityBase
    {
        private readonly GoogleProduct _product;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the polling SetActive
        /// calls run off the thread that built the entity.
        /// </summary>
        private readonly Timer _timer = new Timer(5000);

        internal GoogleEntity(GoogleType googleType)
        {
            GoogleType = googleType;
            _product = GoogleProduct.Get(googleType);
            // _product must be non-null here, since a type missing from the table would throw when
            // Traces is read. A cleaning type for which ToAction gives no Actions value fails the
            // pattern and is skipped.
            Cleanings = SuggestionManager.GoogleCleanings
                .Where(c => CleaningManager.ToAction(c.GoogleCleaningType) is Actions action && _product.Traces.ContainsKey(action))
                .Select(c => new GoogleCleaning(c, googleType)).ToList();
            // Each legacy setting receives the table's tuple for its type, so reads and writes go
            // to that hive, key and value.
            Settings = SuggestionManager.GoogleSettings
                .Where(s => _product.Settings.ContainsKey(s.LegacyType))
                .Select(s => ToGoogleSetting(s, new LegacyGoogleSetting(googleType, s.LegacyType, _product.Settings[s.LegacyType]))).ToList();
            foreach (var setting in Settings)
            {
                // A value change and a preferred-value change both alter what counts as wrong, so
                // both refresh the counts.
                setting.ValueChanged += (sender, oldValue, newValue) => RefreshCounts();
                setting.BaseSetting.PreferredValueChanged += (sender, oldValue, newValue) => RefreshCounts();
            }
            foreach (var cleaning in Cleanings)
            {
                cleaning.CleaningResultChanged += (sender, oldValue, newValue) => RefreshCounts();
                cleaning.BaseCleaning.PreferredValueChanged += (sender, oldValue, newValue) => RefreshCounts();
            }

            // A program that is not installed gets no running check, no initial Reload and no
            // timer.
            if (!IsInstalled)
            {
                return;
            }

            // The running state is set before Reload, because Reload skips the cleanings while the
            // program runs.
            SetActive(InstallManager.IsGoogleProductActive(googleType));
            Reload();
            // Every 5000 ms the running state is read again and passed to SetActive.
            _timer.Elapsed += (sender, e) => SetActive(InstallManager.IsGoogleProductActive(GoogleType));
            _timer.Start();
        }

        public GoogleType GoogleType { get; }

        public string Name => _product.Name;

        public bool IsInstalled => _product.IsInstalled;

        public IEnumerable<GoogleSetting> Settings { get; }

        public IEnumerable<GoogleCleaning> Cleanings { get; }

        public void SetSettingsToPreferred()
        {
            foreach (var setting in Settings.Where(s => !s.IsSetToPreferredValue).ToList())
            {
                setting.Toggle(setting.BaseSetting.PreferredValue);
            }
        }

        /// <summary>
        /// Performs the open cleanings; nothing is cleaned while the program runs.
        /// </summary>
        public void PerformCleaning()
        {
            // Takes a snapshot first, since cleaning changes IsSetToPreferredValue of the items
            // being filtered.
            foreach (var cleaning in Cleanings.Where(c => !c.IsSetToPreferredValue).ToList())
            {
                cleaning.PerformCleaning();
            }
        }

        /// <summary>
        /// Counted anew from the current items on every call.
        /// </summary>
        internal override int CountWrongSettings()
        {
            return Settings.Count(s => !s.IsSetToPreferredValue);
        }

        internal override int CountOpenCleanings()
        {
            return Cleanings.Count(c => !c.IsSetToPreferredValue);
        }

        internal override void Reload()
        {
            // Cleanings are re-read only while the program is not running; settings are re-read
            // either way.
            if (!IsActive)
            {
                foreach (var cleaning in Cleanings)
                {
                    cleaning.Refresh();
                }
            }

            foreach (var setting in Settings)
            {
                setting.Refresh();
            }

            // Counts are recomputed once, after all items have been refreshed.
            RefreshCounts();
        }

        /// <summary>
        /// The option read and switched where the legacy programs switch it.
        /// </summary>
        private GoogleSetting ToGoogleSetting(BaseSetting baseSetting, LegacyGoogleSetting legacySetting)
        {
            // Every read first refreshes the legacy setting, so the value reflects the registry at
            // that moment. Writes go straight to the legacy SetValue, whose result is returned.
            return new GoogleSetting(baseSetting, GoogleType, () =>
            {
                legacySetting.Refresh();
                return legacySetting.Value;
            }, legacySetting.SetValue);
        }
    }
}
