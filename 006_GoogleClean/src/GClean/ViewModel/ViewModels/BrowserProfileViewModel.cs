/*
 * Wraps one BrowserProfile for the UI. It reads the profile's type, name, path, cookie counts and
 * cookie lists through on every access, and it forwards refresh, sync, settings and cleaning calls
 * to the profile. Its own logic is small: it filters the cookie provider's protected cookies into
 * Google and YouTube subsets, formats a display string, and re-raises the provider's
 * CookiesChanged event so views can listen here instead of on the provider.
 */
using System.Collections.Generic;
using System.Linq;
using AntiBrowserSpyLibrary.Interfaces.Cookies;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Cookies;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using AbCommons.ViewModels;

namespace GClean.ViewModel.ViewModels
{
    public class BrowserProfileViewModel : BaseViewModel
    {
        #region Variables

        /// <summary>
        /// The wrapped profile, set once in the constructor. Every property and method here reads
        /// through it, so this class keeps no copies of the profile's values.
        /// </summary>
        private readonly BrowserProfile _browserProfile;

        #endregion

        #region Properties

        public BrowserType BrowserType { get { return _browserProfile.BrowserType; } }

        public string Name { get { return _browserProfile.Name; } }

        public string FullPath { get { return _browserProfile.FullPath; } }

        public bool IsRelative { get { return _browserProfile.IsRelative; } }

        public string FolderName { get { return _browserProfile.FolderName; } }

        public ICookieProvider CookieProvider { get { return _browserProfile.CookieProvider; } }

        public int CookieCount { get { return _browserProfile.CookieCount; } }

        public int GoogleCookieCount { get { return _browserProfile.GoogleCookieCount; } }

        public int YouTubeCookieCount { get { return _browserProfile.YouTubeCookieCount; } }

        public List<CookieListItem> Cookies { get { return _browserProfile.Cookies; } }

        public List<CookieListItem> GoogleCookies { get { return _browserProfile.GoogleCookies; } }

        public List<CookieListItem> YouTubeCookies { get { return _browserProfile.YouTubeCookies; } }

        public List<CookieListItem> ProtectedCookies { get { return _browserProfile.CookieProvider.ProtectedCookies; } }

        /// <summary>
        /// Matches "google" or Google's ad server "doubleclick.net" anywhere in the lowercased
        /// source, as the engine's Google cookies do. A null Source would throw here.
        /// </summary>
        public List<CookieListItem> ProtectedGoogleCookies { get { return _browserProfile.CookieProvider.ProtectedCookies.Where(x => x.Source.ToLower().Contains("google") || x.Source.ToLower().Contains("doubleclick.net")).ToList(); } }

        /// <summary>
        /// Each access scans all protected cookies and builds a new list. The source is trimmed and
        /// lowercased, then tested for "youtube" or "ytimg" anywhere, so ".youtube.com" and
        /// "i.ytimg.com" both match while "accounts.google.com" does not.
        /// </summary>
        public List<CookieListItem> ProtectedYouTubeCookies
        {
            get
            {
                return _browserProfile.CookieProvider.ProtectedCookies.Where(x => x.Source.Trim().ToLower().Contains("youtube") || x.Source.Trim().ToLower().Contains("ytimg")).ToList();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The profile and its CookieProvider must be non-null, since the listener is attached at
        /// once. This class never unsubscribes, so the provider's handler list keeps a reference to
        /// this instance.
        /// </summary>
        public BrowserProfileViewModel(BrowserProfile browserProfile)
        {
            _browserProfile = browserProfile;
            InitListener();
        }

        #endregion

        #region Events

        public event DefaultDelegate CookiesChanged;

        #endregion

        #region Private Methods

        private void InitListener()
        {
            // Re-raises with the provider's sender rather than this view model; the
            // null-conditional skips the call when nothing listens here.
            _browserProfile.CookieProvider.CookiesChanged += sender => { CookiesChanged?.Invoke(sender); };
        }

        #endregion

        #region Public Methods

        public void RefreshSettings()
        {
            _browserProfile.RefreshSettings();
        }

        public void RefreshSettingsPreferredValues()
        {
            _browserProfile.RefreshSettingsPreferredValues();
        }

        public bool IsPreferencesSyncEnabled()
        {
            return _browserProfile.IsPreferencesSyncEnabled();
        }

        public bool DisablePreferencesSync()
        {
            return _browserProfile.DisablePreferencesSync();
        }

        public Dictionary<BrowserSettingType, bool> SetSettingsToPreferred()
        {
            return _browserProfile.SetSettingsToPreferredValues();
        }

        public Dictionary<BrowserCleaningType, bool> PerformCleaning()
        {
            return _browserProfile.PerformCleaning();
        }

        /// <summary>
        /// The three Is...CleanNeeded methods return the profile's CleaningResult rather than a
        /// bool, so callers compare it with values such as CleaningResult.Clean.
        /// </summary>
        public CleaningResult IsCookiesCleanNeeded()
        {
            return _browserProfile.IsCookiesCleanNeeded();
        }

        public CleaningResult IsGoogleCookiesCleanNeeded()
        {
            return _browserProfile.IsGoogleCookiesCleanNeeded();
        }

        public CleaningResult IsYouTubeCookiesCleanNeeded()
        {
            return _browserProfile.IsYouTubeCookiesCleanNeeded();
        }

        public bool CleanCookies()
        {
            return _browserProfile.CleanCookies();
        }

        public bool CleanGoogleCookies()
        {
            return _browserProfile.CleanGoogleCookies();
        }

        public bool CleanYouTubeCookies()
        {
            return _browserProfile.CleanYouTubeCookies();
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            // Example: a profile named "Default" of type GoogleChrome gives "Profile: Default
            // Type: GoogleChrome", since the enum prints its member name.
            return "Profile: " + Name + " Type: " + BrowserType.ToString();
        }

        #endregion

    }
}
