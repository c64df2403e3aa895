extern alias service;

using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Model;
using GClean.Commons.Model.Pipe;
using GClean.Commons.Model.Settings;
using GClean.Commons.Service;
using GRadar.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using TorroVia.Core.Endpoint;
using TorroVia.Core.Models.Storage;
using TorroVia.Core.Service;
using Xunit;

namespace GRadar.Tests
{
    public class GRadarTests
    {
        private readonly string _root = Directory.CreateTempSubdirectory("gradar").FullName;

        /// <summary>
        /// TorroVia's Chrome needs a local application data folder, as on Windows.
        /// </summary>
        public GRadarTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, "local"));
            Directory.CreateDirectory(Path.Combine(_root, "local"));
        }

        /// <summary>
        /// GRadar's traces manager as GRadarBaseViewModel builds it from the options GClean's GRadar
        /// page writes, and again once an option has changed.
        /// </summary>
        [Fact]
        public void The_traces_check_follows_the_options_of_the_GRadar_page_in_GClean()
        {
            var userData = Path.Combine(_root, "User Data");
            var cache = Path.Combine(userData, "Default", "Cache", "data_1");
            Directory.CreateDirectory(Path.GetDirectoryName(cache));
            File.WriteAllText(Path.Combine(userData, "Local State"), @"{""profile"":{""last_used"":""Default"",""info_cache"":{""Default"":{}}}}");
            File.WriteAllText(Path.Combine(userData, "Default", "Preferences"), "{}");
            File.WriteAllText(cache, "x");
            void WriteHistory()
            {
                using var connection = new SQLiteConnection("Data Source = " + Path.Combine(userData, "Default", "History"));
                connection.Open();
                using var command = new SQLiteCommand("CREATE TABLE IF NOT EXISTS urls (url TEXT); INSERT INTO urls VALUES ('https://www.google.com/');", connection);
                command.ExecuteNonQuery();
            }
            WriteHistory();
            new BrowserStorageService(new StorageEndpoint<BrowserStorage>(Path.Combine(_root, "config", "Obrotia", "AntiBrowserSpyLibrary", "Browsers.json")))
                .SaveBrowserPathData(new BrowserPathData { BrowserType = TorroVia.Core.Enums.BrowserType.GoogleChrome, ProfilePath = userData });

            var profile = Assert.Single(StaticBrowserProperties.GetBrowserProfiles(BrowserType.Chrome, false));
            var settings = new GRadarSettings(_root) { GoogleChromeCache = false, GoogleChromeHistory = true };
            var tracesManager = new GoogleTracesManager(settings, null);
            bool? tracesFound = null;
            var cleanFinished = false;
            tracesManager.CheckFinished += (sender, found) => tracesFound = found;
            tracesManager.CleanFinished += (sender, found) => cleanFinished = true;

            tracesManager.CheckGoogleTracesExist();
            Assert.True(tracesFound);
            tracesManager.CleanData();
            tracesManager.CheckGoogleTracesExist();
            Assert.True(cleanFinished);
            Assert.Equal(CleaningResult.Cleaned, CleaningManager.CheckCleaningOption(profile, BrowserCleaningType.History));
            Assert.Equal(CleaningResult.TracesExist, CleaningManager.CheckCleaningOption(profile, BrowserCleaningType.Cache));

            settings.GoogleChromeCache = true;
            settings.GoogleChromeHistory = false;
            WriteHistory();
            var changedTracesManager = new GoogleTracesManager(settings, null);
            Assert.False(changedTracesManager.ChecksSameTraces(tracesManager));
            changedTracesManager.CheckFinished += (sender, found) => tracesFound = found;

            changedTracesManager.CheckGoogleTracesExist();
            Assert.True(tracesFound);
            changedTracesManager.CleanData();
            Assert.Equal(CleaningResult.Cleaned, CleaningManager.CheckCleaningOption(profile, BrowserCleaningType.Cache));
            Assert.Equal(CleaningResult.TracesExist, CleaningManager.CheckCleaningOption(profile, BrowserCleaningType.History));
        }

        [Fact]
        public async Task A_check_in_sent_to_the_service_comes_back_with_its_result()
        {
            using var cancellation = new CancellationTokenSource();
            _ = service::GClean.Service.Program.Serve("secret", cancellation.Token);
            var icService = new ICService(null, new List<ICPipeConfiguration>
            {
                new ICPipeConfiguration(ICServiceMode.Receive, "GClean.Service.Receive", "secret"),
                new ICPipeConfiguration(ICServiceMode.Send, "GClean.Service.Send", "secret")
            });
            var answer = new TaskCompletionSource<(string, bool)>();
            icService.AnonymizeBrowserResultReceived += (browserType, result) => answer.TrySetResult((browserType, result));
            icService.Start();

            await icService.SendBrowserAction(TorroVia.Core.Enums.BrowserType.GoogleChrome, BrowserAction.CheckIn);

            Assert.Equal(("GoogleChrome", true), await answer.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            icService.Stop();
            cancellation.Cancel();
        }
    }
}
