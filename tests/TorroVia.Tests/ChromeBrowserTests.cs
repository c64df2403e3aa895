/*
 * Tests ChromeBrowser and the Core services built around it against a fresh on-disk ChromeUserData
 * fixture. xUnit creates one fixture per test and disposes it afterwards. The tests cover profile
 * discovery, reading and cleaning cookies, table and folder cleaning strategies, toggling settings
 * across profiles, extension info, encrypted and plain backups, cookie statistics, and the process
 * observer. Each test builds a new browser with CreateBrowser whenever it has to re-read what was
 * written to disk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TorroVia.Core.Endpoint;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Backup;
using TorroVia.Core.Models.Cleaning;
using TorroVia.Core.Models.Storage;
using TorroVia.Core.Service;
using Xunit;

namespace TorroVia.Tests
{
    public class ChromeBrowserTests : IDisposable
    {
        /// <summary>
        /// A field initialiser runs once per test instance, so no test sees another test's files.
        /// </summary>
        private readonly ChromeUserData _data = new ChromeUserData();

        public void Dispose() => _data.Dispose();

        [Fact]
        public void Profiles_come_from_local_state_with_the_last_used_one_as_default()
        {
            // Local State lists three profiles, but Gone has no folder, so only two come back.
            // Default is marked as the default because it is the last_used profile.
            var profiles = _data.CreateBrowser().GetProfiles().ToList();

            Assert.Equal(new[] { "Default", "Profile 1" }, profiles.Select(p => p.Name));
            Assert.Equal(_data.DefaultProfile, profiles[0].FullPath);
            Assert.True(profiles[0].IsDefault);
            Assert.False(profiles[1].IsDefault);
        }

        [Fact]
        public void Cookie_hosts_are_read_from_the_cookie_database_of_each_profile()
        {
            var hosts = _data.CreateBrowser().CookieProvider.GetDistinctHosts();

            // Only Default has a cookie database in the fixture, and its four hosts come back
            // distinct and in sorted order.
            Assert.Equal(new[] { ".example.com", ".google.com", "accounts.google.com", "www.google.com" }, hosts);
        }

        [Fact]
        public void Cookie_cleaning_keeps_the_protected_domains()
        {
            var cookies = Strategy(_data.CreateBrowser(), CleaningDataType.Cookies);

            Assert.True(cookies.CleanUp());

            // The fixture's protected domain example.com keeps the .example.com row, and the three
            // google.com hosts are deleted.
            Assert.Equal(new[] { ".example.com" }, ChromeUserData.ReadHosts(Path.Combine(_data.DefaultProfile, @"Network\Cookies")));
            // IsCleaned reflects the files only after Refresh has re-read them.
            cookies.Refresh();
            Assert.True(cookies.IsCleaned);
        }

        [Fact]
        public void A_where_clause_given_with_its_keyword_selects_its_rows()
        {
            // The where clause is given with its WHERE keyword, and GetToBeDeletedEntries returns
            // the named column of the rows it selects.
            var table = new CleaningTable(@"Network\Cookies", "cookies", () => "WHERE host_key = '.example.com'");
            var strategy = new TableCleaningStrategy(_data.CreateBrowser(), CleaningDataType.Cookies, new[] { table }, _data.Log);

            Assert.Equal(new[] { ".example.com" }, strategy.GetToBeDeletedEntries("host_key"));
        }

        [Fact]
        public void Cache_and_dom_storage_cleaning_delete_their_folders()
        {
            // Each folder gets one file, so both strategies start out not cleaned.
            Directory.CreateDirectory(Path.Combine(_data.DefaultProfile, "Cache", "Cache_Data"));
            File.WriteAllText(Path.Combine(_data.DefaultProfile, "Cache", "Cache_Data", "f_000001"), "x");
            Directory.CreateDirectory(Path.Combine(_data.DefaultProfile, "Local Storage", "leveldb"));
            File.WriteAllText(Path.Combine(_data.DefaultProfile, "Local Storage", "leveldb", "000003.log"), "x");
            var browser = _data.CreateBrowser();

            foreach (var type in new[] { CleaningDataType.Cache, CleaningDataType.DomCookie })
            {
                var strategy = Strategy(browser, type);
                strategy.Refresh();
                Assert.False(strategy.IsCleaned);
                Assert.True(strategy.CleanUp());
                strategy.Refresh();
                Assert.True(strategy.IsCleaned);
            }

            Assert.False(Directory.Exists(Path.Combine(_data.DefaultProfile, "Cache")));
            Assert.False(Directory.Exists(Path.Combine(_data.DefaultProfile, "Local Storage")));
            // Folder cleaning removes only its own folders and leaves profile files such as
            // Preferences in place.
            Assert.True(File.Exists(Path.Combine(_data.DefaultProfile, "Preferences")));
        }

        [Fact]
        public void A_setting_is_read_toggled_and_written_back_to_every_profile()
        {
            // SavePasswords is backed by credentials_enable_service, which is true in both
            // profiles. Enabled is therefore not the recommended state.
            var savePasswords = _data.CreateBrowser().GetAllSettings().Single(s => s.SettingType == SettingType.SavePasswords);
            savePasswords.Refresh();
            Assert.True(savePasswords.IsEnabled());
            Assert.False(savePasswords.IsSetToRecommendation());

            Assert.Equal(Result.Successful, savePasswords.Toggle());

            Assert.False(savePasswords.IsEnabled());
            Assert.True(savePasswords.IsSetToRecommendation());
            // A new browser re-reads Preferences from disk. The profile name must survive the
            // rewrite with its non-ASCII letter intact.
            var preferences = _data.CreateBrowser().GetAllProfileSettingFiles().First();
            Assert.False(preferences.ReadBoolSetting("credentials_enable_service", true));
            Assert.Equal("Jürgen", preferences.ReadStringSetting("profile.name", null));
        }

        [Fact]
        public void Installed_extensions_are_read_from_the_preferences()
        {
            var browser = _data.CreateBrowser();
            var provider = browser.GetProfiles().Single(p => p.IsDefault).ExtensionInfoProvider;

            Assert.Equal(new[] { "abc" }, provider.GetInstalledExtensions());
            Assert.Equal("Ext", provider.GetExtensionName("abc"));
            Assert.True(provider.IsExtensionActive("abc"));
            // The extension exists only in Default. It is found when only the default profile is
            // checked, but not when every profile must have it, because Profile 1 lacks it.
            Assert.True(((IBrowserExtensionInfoProvider)browser).IsExtensionInstalled("abc", checkForAllProfiles: false));
            Assert.False(((IBrowserExtensionInfoProvider)browser).IsExtensionInstalled("abc"));
        }

        [Fact]
        public void An_extension_the_user_disabled_is_not_active()
        {
            var preferences = Path.Combine(_data.DefaultProfile, "Preferences");
            // Changing the extension's state from 1 to 0 marks it as disabled by the user.
            File.WriteAllText(preferences, File.ReadAllText(preferences).Replace("\"state\":1", "\"state\":0"));

            var provider = _data.CreateBrowser().GetProfiles().Single(p => p.IsDefault).ExtensionInfoProvider;

            Assert.False(provider.IsExtensionActive("abc"));
        }

        [Theory]
        [InlineData("")]
        [InlineData("secret")]
        public void A_backup_is_created_listed_restored_and_deleted(string password)
        {
            var manifest = Path.Combine(_data.DefaultProfile, "Extensions", "abc", "1.0", "manifest.json");
            Directory.CreateDirectory(Path.GetDirectoryName(manifest));
            File.WriteAllText(manifest, "{\"name\":\"Ext\"}");
            File.WriteAllText(Path.Combine(_data.DefaultProfile, "Bookmarks"), "{\"roots\":{}}");
            var browser = _data.CreateBrowser();
            var service = new BackupService(new BackupEndpoint(_data.Log, Path.Combine(_data.Root, "Backups")), 5, _data.Log);

            Assert.True(service.CreateBackup(new List<IBrowser> { browser }, password, false));
            var backup = Assert.Single(service.GetBackups());
            Assert.Equal(password != "", backup.HasPassword);

            // The profile is altered after the backup, so the equality checks below prove that the
            // restore rewrote the files.
            File.WriteAllText(Path.Combine(_data.DefaultProfile, "Bookmarks"), "changed");
            Directory.Delete(Path.Combine(_data.DefaultProfile, "Extensions"), true);
            // The request asks for every data type the backup holds for Chrome.
            var request = new List<RestoreDataRequest> { new RestoreDataRequest(browser, backup.GetBackupDataTypes(BrowserType.GoogleChrome).ToList()) };
            if (password != "")
            {
                // Only a password-protected backup can be refused, and the wrong password must
                // give BadPassword rather than a partial restore.
                Assert.Equal(RestoreResult.BadPassword, service.RestoreBackup(backup, request, "wrong"));
            }

            Assert.Equal(RestoreResult.Successful, service.RestoreBackup(backup, request, password));
            Assert.Equal("{\"roots\":{}}", File.ReadAllText(Path.Combine(_data.DefaultProfile, "Bookmarks")));
            Assert.Equal("{\"name\":\"Ext\"}", File.ReadAllText(manifest));

            service.DeleteBackup(backup);
            Assert.Empty(service.GetBackups());
        }

        [Fact]
        public void A_backup_service_without_a_log_loads_nothing_from_a_browser_without_profiles()
        {
            // Without Local State the browser has no profiles, and a null log must not stop the
            // service.
            File.Delete(Path.Combine(_data.UserData, "Local State"));
            var service = new BackupService(new BackupEndpoint(_data.Log, Path.Combine(_data.Root, "Backups")), 5, null);

            Assert.Empty(service.LoadBackupData(_data.CreateBrowser()));
        }

        [Fact]
        public void Cookie_statistics_count_the_cookies_to_delete_by_domain_and_by_date()
        {
            // Profile 1 adds two google.com hosts to Default's three. With .example.com protected,
            // that totals 3 + 2 = 5 cookies under google.com.
            ChromeUserData.CreateCookies(Path.Combine(_data.UserData, "Profile 1", @"Network\Cookies"), ".google.com", "mail.google.com");
            var statistics = new CookieStatisticsService(_data.Log, new StorageEndpoint<CookieStatisticsStorage>(Path.Combine(_data.Root, "statistics.json")));
            statistics.AddCookieStatisticsProvider(_data.CreateBrowser());

            statistics.PullCookieDataFromDatabase(BrowserType.GoogleChrome);

            var byDomain = statistics.GetCookieDeletionCountByDomain(BrowserType.GoogleChrome, skipCache: true);
            Assert.Equal(new Dictionary<string, int> { ["google.com"] = 5 }, byDomain);
            var byDate = statistics.GetCookieDeletionCountByDate(BrowserType.GoogleChrome, skipCache: true);
            // All five cookies are counted under today's date key, made by the service's own
            // conversion.
            Assert.Equal(5, byDate[CookieStatisticsService.ConvertDateTimeToString(DateTime.Now)]);
        }

        [Fact]
        public void Cookie_statistics_without_a_log_skip_a_provider_that_fails()
        {
            var statistics = new CookieStatisticsService(null, new StorageEndpoint<CookieStatisticsStorage>(Path.Combine(_data.Root, "statistics.json")));
            // The provider throws on every read. With no log, the pull must swallow the error,
            // leaving no per-domain counts and an empty fetch.
            statistics.AddCookieStatisticsProvider(new FailingCookieProvider());

            statistics.PullCookieDataFromDatabase(BrowserType.GoogleChrome);

            Assert.Null(statistics.GetCookieDeletionCountByDomain(BrowserType.GoogleChrome));
            Assert.Empty(statistics.FetchCookieDataFromDatabase(BrowserType.GoogleChrome));
        }

        [Fact]
        public void The_observer_reports_when_the_browser_closes()
        {
            var chrome = Path.Combine(_data.Root, "chrome");
            // A copy of /bin/sleep named chrome gives a process with Chrome's name that runs for
            // 60 seconds unless killed.
            File.Copy("/bin/sleep", chrome);
            using var process = Process.Start(chrome, "60");
            var closed = new ManualResetEventSlim();
            var observer = new BrowserObserverService(_data.Log, new List<IBrowser> { _data.CreateBrowser() });
            // Killing the process as soon as it is seen as active lets the test wait for the
            // matching close report.
            observer.OnBrowserActive += _ => process.Kill();
            observer.BrowserClosed += type => { if (type == BrowserType.GoogleChrome) closed.Set(); };

            observer.Start();

            // The 30-second wait makes a missing close report fail the test instead of hanging it.
            Assert.True(closed.Wait(TimeSpan.FromSeconds(30)));
            observer.Stop();
        }

        /// <summary>
        /// Single throws unless the browser has exactly one strategy for the given type.
        /// </summary>
        private static ICleaningStrategy Strategy(IBrowser browser, CleaningDataType type) =>
            browser.GetCleaningStrategies().Single(s => s.CleaningDataType == type);

        private sealed class FailingCookieProvider : ICookieStatisticsProvider
        {
            public BrowserType BrowserType => BrowserType.GoogleChrome;

            public IEnumerable<string> GetToBeDeletedCookies() => throw new IOException("locked");
        }
    }
}
