/*
 * Adds to ChromeEngineTests checks of the engine reached through LibraryManager, over the same
 * fixture profiles. They cover counting and fixing settings that are off their preferred values,
 * Google Earth's options and recommendations, counting and performing cleanings, cookie cleaning
 * with protection, the response to Chrome closing, and storing a cleaning preference. Each test
 * that changes Preferences, cookies, protection or stored preferences restores them in finally, so
 * the order of tests does not matter.
 */
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Cookies;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Xunit;

namespace AntiBrowserSpyLibrary.Tests
{
    /// <summary>
    /// The engine of the current programs over the same Chrome profile.
    /// </summary>
    public partial class ChromeEngineTests
    {
        [Fact]
        public void Settings_off_their_preferred_value_are_counted_and_set_to_it()
        {
            var chrome = LibraryManager.Instance.EntityManager.GetBrowserByType(BrowserType.GoogleChrome);
            try
            {
                _chrome.WritePreferences();
                // Each profile reads its settings again from the freshly written files before
                // anything is counted.
                chrome.Profiles.ForEach(p => p.RefreshSettings());
                // Two settings are off their preferred values across the two profiles as the
                // fixture writes them.
                Assert.Equal(2, chrome.WrongSettingsCount);

                chrome.SetSettingsToPreferred();

                Assert.Equal(0, chrome.WrongSettingsCount);
                var preferences = JsonDocument.Parse(File.ReadAllText(Path.Combine(_chrome.Profile, "Preferences"))).RootElement;
                Assert.False(preferences.GetProperty("credentials_enable_service").GetBoolean());
                // autofill.profile_enabled is a key the fixture never writes, so setting the
                // preferred values creates it in the file.
                Assert.False(preferences.GetProperty("autofill").GetProperty("profile_enabled").GetBoolean());
            }
            finally
            {
                _chrome.WritePreferences();
            }
        }

        [Fact]
        public void A_google_program_offers_its_options_with_the_engines_recommendation()
        {
            var earth = LibraryManager.Instance.EntityManager.GoogleProducts.Single(g => g.GoogleType == GoogleType.GoogleEarth);

            // The order is fixed: usage statistics and the user ID are recommended off, and HTTPS
            // on.
            Assert.Equal(new[] { GoogleSettingType.EarthUsageStatistics, GoogleSettingType.EarthUserId, GoogleSettingType.EarthUseHttps },
                earth.Settings.Select(s => s.BaseSetting.GoogleSettingType));
            Assert.Equal(new[] { false, false, true }, earth.Settings.Select(s => s.BaseSetting.PreferredValue));
        }

        [Fact]
        public void Open_cleanings_are_counted_and_performed()
        {
            var chrome = LibraryManager.Instance.EntityManager.GetBrowserByType(BrowserType.GoogleChrome);
            var cacheFile = Path.Combine(_chrome.Profile, "Cache", "data_2");
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                File.WriteAllText(cacheFile, "x");
                // Every cleaning is refreshed first so that IsSetToPreferredValue and
                // OpenCleaningCount reflect the new cache file.
                foreach (var cleaning in chrome.MergedBrowserCleanings)
                {
                    cleaning.Refresh();
                }

                Assert.False(chrome.MergedBrowserCleanings.Single(c => c.CleaningType == BrowserCleaningType.Cache).IsSetToPreferredValue);
                Assert.NotEqual(0, chrome.OpenCleaningCount);

                chrome.PerformCleaning();

                Assert.Equal(0, chrome.OpenCleaningCount);
                Assert.False(File.Exists(cacheFile));
            }
            finally
            {
                // Cookies are restored because PerformCleaning runs every open cleaning and may
                // have changed the cookie database.
                _chrome.WriteCookies();
            }
        }

        [Fact]
        public void The_chrome_pages_clean_leaves_google_and_youtube_cookies_alone()
        {
            var chrome = LibraryManager.Instance.EntityManager.GetBrowserByType(BrowserType.GoogleChrome);
            var profile = chrome.Profiles.First();
            var closed = new ManualResetEventSlim();
            // The handler sets the event only when the change leaves Chrome inactive, so the wait
            // ends on the close and not on the start.
            chrome.ActiveStatusChanged += _ => { if (!chrome.IsActive) closed.Set(); };
            var chromeProcess = Path.Combine(_chrome.Root, "chrome");
            // A copy of sleep named chrome gives a process of that name which exits after 6
            // seconds. The test waits up to 30 seconds for the engine to see it go.
            File.Copy("/bin/sleep", chromeProcess, true);
            try
            {
                _chrome.WriteCookies();
                // Chrome runs and closes, and the engine reads the profile again.
                using (Process.Start(chromeProcess, "6"))
                {
                    Assert.True(closed.Wait(TimeSpan.FromSeconds(30)));
                }

                chrome.PerformCleaning();

                // The page cleaning left .google.com and accounts.google.com, which makes 2, and
                // .youtube.com, which makes 1.
                Assert.Equal(2, profile.GoogleCookieCount);
                Assert.Equal(1, profile.YouTubeCookieCount);
            }
            finally
            {
                _chrome.WriteCookies();
            }
        }

        [Fact]
        public void Google_and_youtube_cookies_are_cleaned_and_protected_ones_kept()
        {
            var profile = LibraryManager.Instance.EntityManager.GetBrowserByType(BrowserType.GoogleChrome).Profiles.First();
            var protectedCookie = new List<CookieListItem> { new CookieListItem("accounts.google.com") };
            try
            {
                _chrome.WriteCookies();
                // accounts.google.com is protected before cleaning, so CleanGoogleCookies can only
                // remove .google.com.
                profile.CookieProvider.ProtectCookies(protectedCookie);

                Assert.True(profile.CleanGoogleCookies());
                Assert.True(profile.CleanYouTubeCookies());

                Assert.Equal(new[] { "accounts.google.com" }, profile.CookieProvider.ProtectedCookies.Select(c => c.Source));
                // After both cleanings only .example.com stays in the database, and the protected
                // cookie is kept apart in ProtectedCookies.
                Assert.Equal(new[] { ".example.com" }, profile.Cookies.Select(c => c.Source));
            }
            finally
            {
                // Unprotecting comes before the rewrite so that later tests start with no
                // protected cookie.
                profile.CookieProvider.UnprotectCookies(protectedCookie);
                _chrome.WriteCookies();
            }
        }

        [Fact]
        public void A_cleaning_preference_is_stored_and_read_again()
        {
            var downloadList = SuggestionManager.BaseCleanings.Single(c => c.BrowserCleaningType == BrowserCleaningType.DownloadList);
            try
            {
                downloadList.TogglePreferredValue(CleaningResult.Ignore);
                // The preference is read back from storage, not taken from the value just toggled.
                downloadList.RefreshPreferredValue();

                Assert.Equal(CleaningResult.Ignore, SuggestionManager.GetPreferredCleaningState(BrowserCleaningType.DownloadList));
            }
            finally
            {
                // Clean is restored as the DownloadList preference so later tests see the usual
                // state.
                downloadList.TogglePreferredValue(CleaningResult.Clean);
            }
        }
    }
}
