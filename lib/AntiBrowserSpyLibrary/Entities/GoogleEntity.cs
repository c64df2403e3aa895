/*
 * Presents one Google program to the older UI. The constructor looks up the program's entry in the
 * program table, turns every trace folder into a GoogleCleaning and every registry option into a
 * GoogleSetting, and holds both in observable collections for binding. Name and IsInstalled come
 * from that entry, IsActive is asked of InstallManager on each read, and Refresh re-reads every
 * cleaning and option.
 */
using AntiBrowserSpyLibrary.Cleaning;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.ObjectModel;
using System.Linq;

namespace AntiBrowserSpyLibrary.Entities
{
    /// <summary>
    /// One Google program with the cleanings of its traces and its options.
    /// </summary>
    public class GoogleEntity
    {
        private readonly GoogleProduct _product;

        internal GoogleEntity(GoogleType googleType)
        {
            GoogleType = googleType;
            _product = GoogleProduct.Get(googleType);
            // A type missing from the table gives a null entry, so both collections start empty
            // instead of throwing.
            Cleanings = new ObservableCollection<GoogleCleaning>(_product?.Traces.Keys.Select(a => new GoogleCleaning(googleType, a, TextKey(googleType, a)))
                ?? Enumerable.Empty<GoogleCleaning>());
            Settings = new ObservableCollection<GoogleSetting>(_product?.Settings.Select(s => new GoogleSetting(googleType, s.Key, s.Value))
                ?? Enumerable.Empty<GoogleSetting>());
        }

        public GoogleType GoogleType { get; }

        /// <summary>
        /// Falls back to the enum name when the type has no table entry.
        /// </summary>
        public string Name => _product?.Name ?? GoogleType.ToString();

        /// <summary>
        /// Reports false when the type has no table entry; otherwise it probes the file system on
        /// every read.
        /// </summary>
        public bool IsInstalled => _product?.IsInstalled ?? false;

        public bool IsActive => InstallManager.IsGoogleProductActive(GoogleType);

        public ObservableCollection<GoogleCleaning> Cleanings { get; }

        public ObservableCollection<GoogleSetting> Settings { get; }

        public void Refresh()
        {
            foreach (var cleaning in Cleanings)
            {
                cleaning.Refresh();
            }

            foreach (var setting in Settings)
            {
                setting.Refresh();
            }
        }

        /// <summary>
        /// An option that cannot be changed, as while the program runs, keeps its value.
        /// </summary>
        public void SetSettingsToPreferred()
        {
            // ToList copies the matching options first, so setting a value, which can change
            // IsSetToPreferredValue, does not alter the sequence being looped over.
            foreach (var setting in Settings.Where(s => !s.IsSetToPreferredValue).ToList())
            {
                setting.SetValue(setting.PreferredValue);
            }
        }

        /// <summary>
        /// Picks the text key of a cleaning. Two actions have keys of their own, and every other
        /// action gets a cache key that depends on the program type.
        /// </summary>
        private static string TextKey(GoogleType googleType, Actions action)
        {
            switch (action)
            {
                case Actions.ClearPicasaCache:
                    return "PicasaCleanCache";
                case Actions.ClearHistory:
                    return "EarthCleanHistory";
                default:
                    return googleType == GoogleType.GoogleEarth ? "EarthCleanCache" : "CleanCache";
            }
        }
    }
}
