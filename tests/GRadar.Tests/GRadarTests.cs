extern alias service;

using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Model;
using GClean.Commons.Model.Pipe;
using GClean.Commons.Service;
using System;
using System.Collections.Generic;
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
        /// The engine calls GRadar's GoogleTracesManager makes for Chrome; the manager itself logs
        /// through AbstractApplication, a WPF type, and cannot run here.
        /// </summary>
        [Fact]
        public void The_chrome_cache_GRadar_cleans_is_found_in_the_profile_and_cleaned()
        {
            var userData = Path.Combine(_root, "User Data");
            Directory.CreateDirectory(Path.Combine(userData, "Default", "Cache"));
            File.WriteAllText(Path.Combine(userData, "Local State"), @"{""profile"":{""last_used"":""Default"",""info_cache"":{""Default"":{}}}}");
            File.WriteAllText(Path.Combine(userData, "Default", "Preferences"), "{}");
            File.WriteAllText(Path.Combine(userData, "Default", "Cache", "data_1"), "x");
            new BrowserStorageService(new StorageEndpoint<BrowserStorage>(Path.Combine(_root, "config", "Obrotia", "AntiBrowserSpyLibrary", "Browsers.json")))
                .SaveBrowserPathData(new BrowserPathData { BrowserType = TorroVia.Core.Enums.BrowserType.GoogleChrome, ProfilePath = userData });

            var profile = Assert.Single(StaticBrowserProperties.GetBrowserProfiles(BrowserType.Chrome, false));
            Assert.Equal(CleaningResult.Clean, SuggestionManager.GetPreferredCleaningState(BrowserCleaningType.Cache));
            Assert.Equal(CleaningResult.TracesExist, CleaningManager.CheckCleaningOption(profile, BrowserCleaningType.Cache));
            Assert.True(CleaningManager.CleanOption(profile, BrowserCleaningType.Cache, true));
            Assert.Equal(CleaningResult.Cleaned, CleaningManager.CheckCleaningOption(profile, BrowserCleaningType.Cache));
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
