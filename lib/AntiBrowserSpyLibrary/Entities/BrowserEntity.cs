/*
 * Models one browser for the legacy programs. When an IBrowser is given, the constructor builds
 * the fixed Chrome cleaning list, loads the profiles and starts a BrowserObserverService. That
 * service sets IsActive and reloads the profiles when the browser closes. The Refresh methods
 * update the settings or cleanings first and then recount; the counts change only through these
 * calls. A null browser gives an entity with no cleanings, no profiles, no observer and IsActive
 * false.
 */
using AntiBrowserSpyLibrary.Cleaning;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Storage;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Service;

namespace AntiBrowserSpyLibrary.Entities
{
    /// <summary>
    /// One browser for the legacy programs: its profiles with their settings, its cleanings and
    /// the counts of settings not set as preferred and of recommended cleanings that found
    /// traces. It watches whether the browser runs and reloads its profiles when it closes.
    /// </summary>
    public class BrowserEntity : INotifyPropertyChanged
    {
        /// <summary>
        /// The cleaning types and text keys, in display order, given to every entity that has a
        /// browser.
        /// </summary>
        private static readonly (BrowserCleaningType Type, string TextKey)[] _chromeCleanings =
        {
            (BrowserCleaningType.History, "CleanHistory"),
            (BrowserCleaningType.Cache, "CleanCache"),
            (BrowserCleaningType.COOKIES, "CleanCookies"),
            (BrowserCleaningType.DOMCookies, "CleanDOMCookies"),
            (BrowserCleaningType.DownloadList, "CleanDownloadList"),
            (BrowserCleaningType.GoogleCookies, "CleanGoogleCookies")
        };

        private readonly BrowserObserverService _observer;
        private bool _isActive;
        private ObservableCollection<BrowserProfile> _profiles;
        private int _wrongSettingsCount;
        private int _cleaningCount;

        internal BrowserEntity(BrowserType browserType, IBrowser browser)
        {
            BrowserType = browserType;
            Browser = browser;
            // Without a browser the list is empty, so CleaningCount stays zero.
            Cleanings = new ObservableCollection<BrowserCleaning>(browser == null
                ? Enumerable.Empty<BrowserCleaning>()
                : _chromeCleanings.Select(c => new BrowserCleaning(browserType, c.Type, c.TextKey)));
            _profiles = LoadProfiles();
            if (browser != null)
            {
                // The starting state is read once here; after that, only the observer's events
                // change it.
                _isActive = browser.IsActive();
                _observer = new BrowserObserverService(LibraryStorage.Log, new List<IBrowser> { browser });
                _observer.OnBrowserActive += t => IsActive = true;
                _observer.BrowserClosed += t =>
                {
                    // The profiles are rebuilt after each close so the settings are read again. A
                    // new collection replaces the old one, so views must follow the Profiles
                    // change notice rather than the old collection.
                    Profiles = LoadProfiles();
                    IsActive = false;
                };
                _observer.Start();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public BrowserType BrowserType { get; }

        /// <summary>
        /// With a browser the name is always "Google Chrome"; without one it is the BrowserType's
        /// enum name.
        /// </summary>
        public string Name => Browser == null ? BrowserType.ToString() : "Google Chrome";

        public string Version => Browser?.GetVersion();

        /// <summary>
        /// False when no browser is set.
        /// </summary>
        public bool IsInstalled => Browser?.IsInstalled() ?? false;

        public bool IsActive
        {
            get { return _isActive; }
            private set
            {
                _isActive = value;
                OnPropertyChanged(nameof(IsActive));
            }
        }

        public ObservableCollection<BrowserProfile> Profiles
        {
            get { return _profiles; }
            private set
            {
                _profiles = value;
                OnPropertyChanged(nameof(Profiles));
            }
        }

        public ObservableCollection<BrowserCleaning> Cleanings { get; }

        public int WrongSettingsCount
        {
            get { return _wrongSettingsCount; }
            private set
            {
                _wrongSettingsCount = value;
                OnPropertyChanged(nameof(WrongSettingsCount));
            }
        }

        public int CleaningCount
        {
            get { return _cleaningCount; }
            private set
            {
                _cleaningCount = value;
                OnPropertyChanged(nameof(CleaningCount));
            }
        }

        /// <summary>
        /// When the newest backup of the browser was made; DateTime.MinValue without one.
        /// </summary>
        public DateTime LastBackup => StorageHelper.GetLastBackupDate(BrowserType.GoogleChrome) ?? DateTime.MinValue;

        internal IBrowser Browser { get; }

        /// <summary>
        /// Counts the setting types that differ from the preferred value in any profile.
        /// </summary>
        public void RefreshWrongSettingsCount()
        {
            // Counts distinct setting types, not settings. For example, if profile A has types X
            // and Y off and profile B has X off, the count is 2.
            WrongSettingsCount = Profiles.SelectMany(p => p.Settings).Where(s => !s.IsSetToPreferredValue).Select(s => s.SettingType).Distinct().Count();
        }

        public void RefreshCleaningCount()
        {
            // Counts only cleanings whose last result is Warning and whose type CleaningManager
            // recommends.
            CleaningCount = Cleanings.Count(c => c.CleanNeeded == CleaningResult.Warning && CleaningManager.IsCleaningRecommended(c.CleaningType));
        }

        public void RefreshSettingsAndCount()
        {
            // Each setting is refreshed before the count, because the count reads the state each
            // setting holds.
            foreach (var setting in Profiles.SelectMany(p => p.Settings))
            {
                setting.Refresh();
            }

            RefreshWrongSettingsCount();
        }

        public void RefreshCleaningsAndCount()
        {
            foreach (var cleaning in Cleanings)
            {
                cleaning.Refresh();
            }

            RefreshCleaningCount();
        }

        /// <summary>
        /// Sets every setting of every profile to its preferred value; nothing changes while the
        /// browser runs.
        /// </summary>
        public void SetSettingsToPreferred()
        {
            // Only settings that differ are written. The count is then taken again from each
            // setting's IsSetToPreferredValue.
            foreach (var setting in Profiles.SelectMany(p => p.Settings).Where(s => !s.IsSetToPreferredValue))
            {
                setting.SetValue(setting.PreferredValue);
            }

            RefreshWrongSettingsCount();
        }

        private ObservableCollection<BrowserProfile> LoadProfiles()
        {
            // Without a browser an empty collection is returned. Each profile is wrapped together
            // with the browser type and the browser.
            return new ObservableCollection<BrowserProfile>(Browser?.GetProfiles().Select(p => new BrowserProfile(BrowserType, Browser, p))
                ?? Enumerable.Empty<BrowserProfile>());
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
