/*
 * Drives the library against a fake Chrome installation. ChromeProfileFixture builds two profiles,
 * with Preferences files and a cookie database, in a temp folder and stores that folder as
 * Chrome's profile path. The tests then list, protect and delete cookies, find and clean a cache,
 * check and change settings, and clean Google Earth files. One fixture serves every test of the
 * class, including the part in EngineV2Tests, so tests that change Preferences or cookies write
 * them again when done. Parallel runs are off for the assembly because the tests share environment
 * variables, files and the engine's singletons.
 */
using AntiBrowserSpyLibrary.Cookies;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.Json;
using TorroVia.Core.Endpoint;
using TorroVia.Core.Helpers;
using TorroVia.Core.Models.Storage;
using TorroVia.Core.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AntiBrowserSpyLibrary.Tests
{
    /// <summary>
    /// Chrome profiles "Default" and "Profile 1" in a temp folder, which the engine's stored path
    /// override points at; the engine keeps its data in the temp folder too.
    /// </summary>
    public sealed class ChromeProfileFixture
    {
        public ChromeProfileFixture()
        {
            // Points config and local data under Root, so the engine's stored paths and settings
            // never touch the user's own folders.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "local"));
            Directory.CreateDirectory(Path.Combine(Root, "local"));
            Directory.CreateDirectory(Profile);
            Directory.CreateDirectory(SecondProfile);
            // Local State names Default as last used and lists both folders in info_cache, giving
            // the two profiles the tests use: Default first and Profile 1 last.
            File.WriteAllText(Path.Combine(UserData, "Local State"), @"{""profile"":{""last_used"":""Default"",""info_cache"":{""Default"":{},""Profile 1"":{}}}}");
            WritePreferences();
            WriteCookies();

            // Written after the profile folders exist. The enum here is TorroVia's BrowserType,
            // not the library's, and the file sits in the config folder set above.
            new BrowserStorageService(new StorageEndpoint<BrowserStorage>(Path.Combine(Root, "config", "Obrotia", "AntiBrowserSpyLibrary", "Browsers.json")))
                .SaveBrowserPathData(new BrowserPathData { BrowserType = TorroVia.Core.Enums.BrowserType.GoogleChrome, ProfilePath = UserData });
        }

        /// <summary>
        /// An auto-property initializer runs before the constructor body, so Root already exists
        /// when the constructor builds paths from it.
        /// </summary>
        public string Root { get; } = Directory.CreateTempSubdirectory("engine").FullName;

        public string UserData => Path.Combine(Root, "User Data");

        public string Profile => Path.Combine(UserData, "Default");

        public string SecondProfile => Path.Combine(UserData, "Profile 1");

        /// <summary>
        /// The profiles' Preferences ("Profile 1" saves no passwords), and below the cookies of
        /// "Default", as the tests expect them; a test that changes them writes them again when
        /// done.
        /// </summary>
        public void WritePreferences()
        {
            // Default saves passwords and has a signed-in account, so its SavePasswords and
            // ChromeSignin settings start away from their preferred values. Profile 1 saves none.
            File.WriteAllText(Path.Combine(Profile, "Preferences"), @"{""credentials_enable_service"":true,""account_info"":[{""email"":""a@example.com""}]}");
            File.WriteAllText(Path.Combine(SecondProfile, "Preferences"), @"{""credentials_enable_service"":false}");
        }

        public void WriteCookies()
        {
            using (var connection = new SQLiteConnection("Data Source = " + Path.Combine(Profile, @"Network\Cookies")))
            {
                connection.Open();
                // The table is dropped and created again with only host_key, so each call restores
                // the same four hosts: two Google ones, one YouTube and one other, whatever an
                // earlier test deleted.
                using var command = new SQLiteCommand("DROP TABLE IF EXISTS cookies; CREATE TABLE cookies (host_key TEXT); INSERT INTO cookies VALUES ('.google.com'), ('accounts.google.com'), ('.youtube.com'), ('.example.com');", connection);
                command.ExecuteNonQuery();
            }
        }
    }

    public partial class ChromeEngineTests : IClassFixture<ChromeProfileFixture>
    {
        private readonly ChromeProfileFixture _chrome;

        public ChromeEngineTests(ChromeProfileFixture chrome)
        {
            _chrome = chrome;
        }

        [Fact]
        public void Google_cookies_are_listed_protected_unprotected_and_deleted()
        {
            var hosts = CookieManager.RefreshAndGetCookieLists(BrowserType.GoogleChrome).Select(c => c.Source).ToList();
            // The expected list is in host order with leading dots set aside: a, e, g, y.
            Assert.Equal(new[] { "accounts.google.com", ".example.com", ".google.com", ".youtube.com" }, hosts);

            CookieManager.ProtectCookies(new ObservableCollection<CookieListItem> { new CookieListItem("accounts.google.com") }, BrowserType.GoogleChrome);
            Assert.Equal(new[] { "accounts.google.com" }, CookieManager.GetProtectedCookieList(BrowserType.GoogleChrome, true).Select(c => c.Source));
            // With accounts.google.com protected, only .google.com is left to count as a Google
            // cookie, which gives 1.
            Assert.Equal(1, CookieManager.CountCookies(BrowserType.GoogleChrome, BrowserCleaningType.Cookies_Google));

            Assert.Equal(CleaningResult.Cleaned, CleaningManager.CleanOption(BrowserType.GoogleChrome, BrowserCleaningType.Cookies_Google, true));
            // Cleaning removed .google.com. The protected cookie is also missing from the list,
            // because protecting moves it out of the listed cookies.
            Assert.Equal(new[] { ".example.com", ".youtube.com" }, CookieManager.RefreshAndGetCookieLists(BrowserType.GoogleChrome).Select(c => c.Source));

            CookieManager.UnProtectCookies(new ObservableCollection<CookieListItem> { new CookieListItem("accounts.google.com") }, BrowserType.GoogleChrome);
            // Unprotecting puts accounts.google.com back among the listed cookies and leaves the
            // protected list empty.
            Assert.Contains("accounts.google.com", CookieManager.RefreshAndGetCookieLists(BrowserType.GoogleChrome).Select(c => c.Source));
            Assert.Empty(CookieManager.GetProtectedCookieList(BrowserType.GoogleChrome, false));
        }

        [Fact]
        public void A_chrome_cleaning_is_found_and_then_cleaned()
        {
            Directory.CreateDirectory(Path.Combine(_chrome.Profile, "Cache"));
            // One file in the Cache folder is enough to make the Cache cleaning needed. The same
            // Check call reports Cleaned once the cleaning has run.
            File.WriteAllText(Path.Combine(_chrome.Profile, "Cache", "data_1"), "x");

            Assert.Equal(CleaningResult.NeedsTobeCleaned, CleaningManager.CheckCleaningOption(BrowserType.GoogleChrome, BrowserCleaningType.Cache));
            Assert.Equal(CleaningResult.Cleaned, CleaningManager.CleanOption(BrowserType.GoogleChrome, BrowserCleaningType.Cache, true));
            Assert.Equal(CleaningResult.Cleaned, CleaningManager.CheckCleaningOption(BrowserType.GoogleChrome, BrowserCleaningType.Cache));
        }

        [Fact]
        public void A_chrome_setting_is_checked_and_set_to_its_preferred_value()
        {
            var chrome = EntityManager.Instance.GetBrowserByType(BrowserType.GoogleChrome);
            var profile = chrome.Profiles.First();
            // The third argument is the value compared with the profile's current one. Default
            // starts with sign-in and password saving both on.
            Assert.True(SettingManager.CheckBrowserSetting(profile, SettingType.ChromeSignin, true));
            Assert.True(SettingManager.CheckBrowserSetting(profile, SettingType.SavePasswords, true));
            // The count is refreshed explicitly before it is read. After SetSettingsToPreferred it
            // reads 0 without another refresh.
            chrome.RefreshWrongSettingsCount();
            Assert.NotEqual(0, chrome.WrongSettingsCount);

            chrome.SetSettingsToPreferred();

            Assert.True(SettingManager.CheckBrowserSetting(profile, SettingType.SavePasswords, false));
            Assert.Equal(0, chrome.WrongSettingsCount);
        }

        [Fact]
        public void One_toggle_sets_a_chrome_setting_alike_in_every_profile()
        {
            var chrome = EntityManager.Instance.GetBrowserByType(BrowserType.GoogleChrome);
            // Reads the flag straight from the file, so the test checks what was written to disk
            // rather than the engine's cached value.
            bool SavesPasswords(string profile) => JsonDocument.Parse(File.ReadAllText(Path.Combine(profile, "Preferences"))).RootElement.GetProperty("credentials_enable_service").GetBoolean();
            try
            {
                // Preferences are written again first, because other tests in the shared fixture
                // may have changed them.
                _chrome.WritePreferences();
                chrome.RefreshSettingsAndCount();
                // The setting is taken from Profile 1, which starts off while Default starts on.
                // The first toggle turns both on, and the second turns both off. This shows that
                // one value is written to every profile rather than each profile's value being
                // flipped.
                var savePasswords = chrome.Profiles.Last().Settings.Single(s => s.SettingType == SettingType.SavePasswords);

                savePasswords.ToggleCurrentValueCommand.Execute(null);
                Assert.True(SavesPasswords(_chrome.Profile) && SavesPasswords(_chrome.SecondProfile));

                savePasswords.ToggleCurrentValueCommand.Execute(null);
                Assert.False(SavesPasswords(_chrome.Profile) || SavesPasswords(_chrome.SecondProfile));
            }
            finally
            {
                _chrome.WritePreferences();
            }
        }

        [Fact]
        public void A_google_program_option_is_recommended_and_not_fixed_while_it_cannot_be_written()
        {
            var updater = EntityManager.Instance.GetGoogleProductByType(GoogleType.Updater);
            var autoUpdate = updater.Settings.Single(s => s.SettingType == SettingType.UpdateAutoupdate);
            // The recommendation is on for automatic updates and off for usage statistics.
            Assert.True(autoUpdate.PreferredValue);
            Assert.False(updater.Settings.Single(s => s.SettingType == SettingType.UpdateStatistics).PreferredValue);

            // This machine has no registry: the options read as not recommended and stay so.
            updater.SetSettingsToPreferred();
            Assert.All(updater.Settings, s => Assert.False(s.IsSetToPreferredValue));

            SettingManager.SetPreferredValue(SettingType.UpdateAutoupdate, false);
            // With no registry the option reads as off, so once off is the preferred value it
            // matches without anything being written.
            Assert.True(autoUpdate.IsSetToPreferredValue);
            // The preferred value is shared state kept by SettingManager, so it is set back to its
            // default for the other tests.
            SettingManager.SetPreferredValue(SettingType.UpdateAutoupdate, true);
        }

        [Fact]
        public void The_google_earth_cache_and_search_history_are_found_and_cleaned_and_my_places_kept()
        {
            // Google Earth keeps its data under LocalLow. The three files stand for its cache, its
            // search history and the user's places.
            var earth = Path.Combine(EnvironmentHelper.CurrentLocalLowAppDataPath, @"Google\GoogleEarth");
            Directory.CreateDirectory(earth);
            foreach (var file in new[] { "dbCache.dat", "searchhistory.kml", "myplaces.kml" })
            {
                File.WriteAllText(Path.Combine(earth, file), "x");
            }

            foreach (var cleaning in EntityManager.Instance.GetGoogleProductByType(GoogleType.GoogleEarth).Cleanings)
            {
                cleaning.Refresh();
                // Every Earth cleaning reports Warning rather than NeedsTobeCleaned while its
                // files exist.
                Assert.Equal(CleaningResult.Warning, cleaning.CleanNeeded);
                cleaning.CleanCommand.Execute(null);
                Assert.Equal(CleaningResult.Cleaned, cleaning.CleanNeeded);
            }

            // Only myplaces.kml is left, so the cleanings removed the cache and the search history
            // and kept the saved places.
            Assert.Equal(new[] { "myplaces.kml" }, Directory.GetFiles(earth).Select(Path.GetFileName));
        }
    }
}
