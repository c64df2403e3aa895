/*
 * Tests GoogleRadar's 30-day trial check, its traces check and cleaning against a fake Chrome
 * user-data folder and a fake Internet Explorer cookie folder, and the equality and change
 * notification of ViewModelBase. All tests share one static temp root, the redirected XDG
 * variables, and the static settings keepers G.Sk and GoogleRadarSettings.Sk. For that reason,
 * parallel test runs are turned off for the whole assembly.
 */
using AbSettings;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using GoogleRadar;
using GoogleRadar.Helper;
using GoogleRadar.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TorroVia.Core.Endpoint;
using TorroVia.Core.Models.Storage;
using TorroVia.Core.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GoogleRadar.Tests
{
    public class GoogleRadarTests
    {
        /// <summary>
        /// The root is static, so it survives the per-test class instances, and the engine's
        /// browsers keep pointing at it.
        /// </summary>
        private static readonly string _root = Directory.CreateTempSubdirectory("gradar").FullName;

        /// <summary>
        /// One folder for every test, as the engine keeps its browsers once built: Chrome's user
        /// data and Internet Explorer's cookie folder are stored as their paths.
        /// </summary>
        public GoogleRadarTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, "local"));
            Directory.CreateDirectory(Path.Combine(_root, "local"));
            Directory.CreateDirectory(Path.Combine(_root, "Cookies"));
            // The browser store file is written at the path the library reads under the redirected
            // config folder. Chrome's profile path is set to the User Data folder, and Internet
            // Explorer's to the cookie folder.
            var browsers = new BrowserStorageService(new StorageEndpoint<BrowserStorage>(Path.Combine(_root, "config", "Obrotia", "AntiBrowserSpyLibrary", "Browsers.json")));
            browsers.SaveBrowserPathData(new BrowserPathData { BrowserType = TorroVia.Core.Enums.BrowserType.GoogleChrome, ProfilePath = Path.Combine(_root, "User Data") });
            browsers.SaveBrowserPathData(new BrowserPathData { BrowserType = TorroVia.Core.Enums.BrowserType.InternetExplorer, ProfilePath = Path.Combine(_root, "Cookies") });
            GoogleRadarSettings.Sk = new SettingsKeeper(ManagerType.XML, "GRadar.settings", "GoogleRadarTests", true);
        }

        [Fact]
        public void The_trial_lasts_30_days_from_the_install_and_starts_again_with_a_new_major_version()
        {
            // The trial check reads its entries from G.Sk, which is a separate keeper from the one
            // the radar settings use.
            G.Sk = new SettingsKeeper(ManagerType.XML, "Trial", "GoogleRadarTests", true);
            G.S.AppVersion = "4.0.0";
            G.Sk.SetEntry("SettingKeyIsFirstTimeInstall", false);
            // With the install flag cleared and a stored major version equal to AppVersion, only
            // the install date decides the outcome.
            G.Sk.SetEntry("SettingKeyThisMajorVersion", "4.0.0");

            // 29 days after install the trial still runs, and 31 days after it is over, so the cut
            // lies between the two.
            G.Sk.SetEntry("SettingKeyFirstTimeInstallDate", DateTime.Now.AddDays(-29));
            Assert.False(C.Is30DayTrialOverCheck(C.NewMajorVersionDefinedBy.HigherMajorVersionNumber));

            G.Sk.SetEntry("SettingKeyFirstTimeInstallDate", DateTime.Now.AddDays(-31));
            Assert.True(C.Is30DayTrialOverCheck(C.NewMajorVersionDefinedBy.HigherMajorVersionNumber));

            // A stored 3.2.1 is a lower major version than the app's 4.0.0 and counts as a new
            // major version. The trial then restarts: it is not over, and the install date is
            // reset to now.
            G.Sk.SetEntry("SettingKeyThisMajorVersion", "3.2.1");
            Assert.False(C.Is30DayTrialOverCheck(C.NewMajorVersionDefinedBy.HigherMajorVersionNumber));
            Assert.True(G.Sk.GetEntry("SettingKeyFirstTimeInstallDate").DateValue > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void The_traces_check_finds_chrome_cookies_and_the_cleaning_removes_them()
        {
            var userData = Path.Combine(_root, "User Data");
            // On Linux the backslash is no separator, so this is a single file named
            // Network\Cookies directly inside Default. The test relies on the engine building the
            // same name.
            var cookies = Path.Combine(userData, "Default", @"Network\Cookies");
            Directory.CreateDirectory(Path.GetDirectoryName(cookies));
            // Local State marks Default as the last used profile, which is what makes the engine
            // look at that folder.
            File.WriteAllText(Path.Combine(userData, "Local State"), @"{""profile"":{""last_used"":""Default"",""info_cache"":{""Default"":{}}}}");
            File.WriteAllText(Path.Combine(userData, "Default", "Preferences"), "{}");
            using (var connection = new SQLiteConnection("Data Source = " + cookies))
            {
                connection.Open();
                using var command = new SQLiteCommand("CREATE TABLE cookies (host_key TEXT); INSERT INTO cookies VALUES ('.google.com');", connection);
                command.ExecuteNonQuery();
            }

            var tracesManager = new GoogleTracesManager();
            bool? tracesFound = null;
            var cleanFinished = false;
            tracesManager.CheckFinishedEvent += found => tracesFound = found;
            tracesManager.CleanFinishedEvent += found => cleanFinished = true;

            // The event is asserted right after the call, so the check raises it before returning.
            tracesManager.CheckGoogleTracesExist();
            Assert.True(tracesFound);

            tracesManager.CleanData();
            tracesManager.CheckGoogleTracesExist();
            Assert.True(cleanFinished);
            using (var connection = new SQLiteConnection("Data Source = " + cookies))
            {
                connection.Open();
                using var command = new SQLiteCommand("SELECT COUNT(*) FROM cookies", connection);
                // SQLite returns COUNT as a 64-bit integer, hence 0L. No rows remain, which means
                // the one google.com row was removed.
                Assert.Equal(0L, command.ExecuteScalar());
            }
        }

        [Fact]
        public void The_traces_check_finds_google_and_youtube_cookies_of_internet_explorer_and_the_cleaning_removes_only_them()
        {
            var cookies = Path.Combine(_root, "Cookies");
            foreach (var host in new[] { "google.com", "www.youtube.com", "example.com" })
            {
                File.WriteAllLines(Path.Combine(cookies, host + ".txt"), new[] { "ID", "1", host + "/", "1024", "0", "0", "0", "0", "*" });
            }

            var tracesManager = new GoogleTracesManager();
            bool? tracesFound = null;
            tracesManager.CheckFinishedEvent += found => tracesFound = found;

            tracesManager.CheckGoogleTracesExist();
            Assert.True(tracesFound);

            tracesManager.CleanData();
            // Only the example.com file survives, so the cleaning deletes whole files and only
            // those of Google and YouTube hosts.
            Assert.Equal(new[] { "example.com.txt" }, Directory.GetFiles(cookies).Select(Path.GetFileName));
        }

        private class Place
        {
            public string Name { get; set; }
        }

        private class PlaceViewModel : ViewModelBase<Place>
        {
            public PlaceViewModel(Place place) : base(place)
            {
            }

            /// <summary>
            /// The null-conditional lets a view model exist without a model, which the set test
            /// below needs.
            /// </summary>
            public string Name => Model?.Name;
        }

        [Fact]
        public void A_new_model_tells_the_view_which_of_its_values_changed()
        {
            var viewModel = new PlaceViewModel(new Place { Name = "Old" });
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            viewModel.Model = new Place { Name = "New" };
            Assert.Contains("Name", changed);
        }

        [Fact]
        public void View_models_without_a_model_are_equal_and_go_into_a_set()
        {
            // Two view models without a model collapse into one set entry, so Equals and
            // GetHashCode both treat a null model as equal to a null model.
            Assert.Single(new HashSet<PlaceViewModel> { new PlaceViewModel(null), new PlaceViewModel(null) });
        }
    }
}
