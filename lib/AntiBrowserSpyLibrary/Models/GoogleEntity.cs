using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace AntiBrowserSpyLibrary.Models
{
    /// <summary>
    /// One Google program for the current programs, with the cleanings of the traces the table of
    /// Google programs lists for it. While it is installed, it looks every 5 seconds whether it
    /// runs, and checks its cleanings again when it closed.
    /// </summary>
    public class GoogleEntity : EntityBase
    {
        private readonly GoogleProduct _product;
        private readonly Timer _timer = new Timer(5000);

        internal GoogleEntity(GoogleType googleType)
        {
            GoogleType = googleType;
            _product = GoogleProduct.Get(googleType);
            Cleanings = SuggestionManager.GoogleCleanings
                .Where(c => CleaningManager.ToAction(c.GoogleCleaningType) is Actions action && _product.Traces.ContainsKey(action))
                .Select(c => new GoogleCleaning(c, googleType)).ToList();
            foreach (var cleaning in Cleanings)
            {
                cleaning.CleaningResultChanged += (sender, oldValue, newValue) => RefreshCounts();
                cleaning.BaseCleaning.PreferredValueChanged += (sender, oldValue, newValue) => RefreshCounts();
            }

            if (!IsInstalled)
            {
                return;
            }

            SetActive(InstallManager.IsGoogleProductActive(googleType));
            Reload();
            _timer.Elapsed += (sender, e) => SetActive(InstallManager.IsGoogleProductActive(GoogleType));
            _timer.Start();
        }

        public GoogleType GoogleType { get; }

        public string Name => _product.Name;

        public bool IsInstalled => _product.IsInstalled;

        /// <summary>
        /// Empty: the engine knows no setting of a Google program.
        /// </summary>
        public IEnumerable<GoogleSetting> Settings { get; } = new List<GoogleSetting>();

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
            foreach (var cleaning in Cleanings.Where(c => !c.IsSetToPreferredValue).ToList())
            {
                cleaning.PerformCleaning();
            }
        }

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
            if (!IsActive)
            {
                foreach (var cleaning in Cleanings)
                {
                    cleaning.Refresh();
                }
            }

            RefreshCounts();
        }
    }
}
