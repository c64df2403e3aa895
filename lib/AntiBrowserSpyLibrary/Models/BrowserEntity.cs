using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Cleaning;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using System.Collections.Generic;
using System.Linq;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Service;

namespace AntiBrowserSpyLibrary.Models
{
    /// <summary>
    /// One browser for the current programs: its profiles, and its settings and cleanings merged
    /// over them. It watches whether the browser runs; when it closes, the profiles are read and
    /// checked again. A browser without a model has no profiles.
    /// </summary>
    public class BrowserEntity : EntityBase
    {
        private readonly IBrowser _browser;
        private readonly BrowserObserverService _observer;

        internal BrowserEntity(BrowserType browserType, IBrowser browser)
        {
            BrowserType = browserType;
            _browser = browser;
            Profiles = new List<BrowserProfile>();
            MergedBrowserSettings = SuggestionManager.BaseSettings.Select(s => new MergedBrowserSetting(this, s)).ToList();
            MergedBrowserCleanings = SuggestionManager.BaseCleanings.Where(c => CleaningManager.GetCleaningTypesForBrowserType(browserType).Contains(c.BrowserCleaningType))
                .Select(c => new MergedBrowserCleaning(this, c)).ToList();
            if (browser == null)
            {
                return;
            }

            foreach (var setting in SuggestionManager.BaseSettings)
            {
                setting.PreferredValueChanged += (sender, oldValue, newValue) => RefreshCounts();
            }

            foreach (var cleaning in SuggestionManager.BaseCleanings)
            {
                cleaning.PreferredValueChanged += (sender, oldValue, newValue) => RefreshCounts();
            }

            SetActive(browser.IsActive());
            Reload();
            _observer = new BrowserObserverService(LibraryStorage.Log, new List<IBrowser> { browser });
            _observer.OnBrowserActive += t => SetActive(true);
            _observer.BrowserClosed += t => SetActive(false);
            _observer.Start();
        }

        public event ProfilesChangedDelegate ProfilesChanged;

        public BrowserType BrowserType { get; }

        /// <summary>
        /// The browser type, which the callers use in language keys.
        /// </summary>
        public string Name => BrowserType.ToString();

        public string Version => _browser?.GetVersion();

        public string Executable => _browser?.ExecutablePath;

        public bool IsInstalled => _browser?.IsInstalled() ?? false;

        public List<BrowserProfile> Profiles { get; private set; }

        public IEnumerable<MergedBrowserSetting> MergedBrowserSettings { get; }

        public IEnumerable<MergedBrowserCleaning> MergedBrowserCleanings { get; }

        /// <summary>
        /// Sets every setting of every profile to its preferred value; nothing changes while the
        /// browser runs.
        /// </summary>
        public void SetSettingsToPreferred()
        {
            foreach (var profile in Profiles)
            {
                profile.SetSettingsToPreferredValues();
            }
        }

        /// <summary>
        /// Performs the open cleanings of the browser's page in every profile (not the Google and
        /// YouTube cookies, which have their own pages).
        /// </summary>
        public void PerformCleaning()
        {
            foreach (var profile in Profiles)
            {
                profile.PerformCleaning();
            }
        }

        internal override int CountWrongSettings()
        {
            return Profiles.SelectMany(p => p.Settings).Where(s => !s.IsSetToPreferredValue).Select(s => s.BaseSetting).Distinct().Count();
        }

        internal override int CountOpenCleanings()
        {
            return MergedBrowserCleanings.Count(c => !c.IsSetToPreferredValue);
        }

        /// <summary>
        /// Reads the profiles again, keeping the known ones, and their settings; cleanings and
        /// cookies only while the browser is closed, as it locks their files.
        /// </summary>
        internal override void Reload()
        {
            var current = _browser.GetProfiles().ToList();
            var removed = Profiles.Where(p => current.All(c => c.FullPath != p.FullPath)).ToList();
            var added = current.Where(c => Profiles.All(p => p.FullPath != c.FullPath)).Select(c => new BrowserProfile(BrowserType, c)).ToList();
            foreach (var profile in added)
            {
                profile.Settings.ToList().ForEach(s => s.ValueChanged += (sender, oldValue, newValue) => RefreshCounts());
                profile.Cleanings.ForEach(c => c.CleaningResultChanged += (sender, oldValue, newValue) => RefreshCounts());
            }

            Profiles = Profiles.Except(removed).Concat(added).ToList();
            foreach (var profile in Profiles)
            {
                profile.RefreshSettings();
                if (!IsActive)
                {
                    profile.Cleanings.ForEach(c => c.Refresh());
                    profile.RefreshCookies();
                }
            }

            RefreshCounts();
            ProfilesChanged?.Invoke(this, added, removed);
        }
    }
}
