/*
 * Checks two things in GRadar. First, a GoogleTracesManager built from GRadarSettings must match a
 * hand-built list of traces, compared with ChecksSameTraces. Second, a browser check-in must make
 * a round trip over named pipes to the service, which runs in the same process. The service
 * assembly is reached through the extern alias, and each test gets its own temp folder.
 */
extern alias service;

using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Model;
using GClean.Commons.Model.Pipe;
using GClean.Commons.Model.Settings;
using GClean.Commons.Service;
using GRadar.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace GRadar.Tests
{
    public class GRadarTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets a fresh temp root.
        /// </summary>
        private readonly string _root = Directory.CreateTempSubdirectory("gradar").FullName;

        /// <summary>
        /// TorroVia's Chrome needs a local application data folder, as on Windows.
        /// </summary>
        public GRadarTests()
        {
            // On Linux, .NET resolves the application-data and local-application-data folders from
            // these two variables, so all files land under the temp root.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, "local"));
            Directory.CreateDirectory(Path.Combine(_root, "local"));
        }

        /// <summary>
        /// GRadar's traces manager as GRadarBaseViewModel builds it from the options GClean's GRadar
        /// page writes, and again once an option has changed; its check and clean log through
        /// AbstractApplication, a WPF type, and cannot run here.
        /// </summary>
        [Fact]
        public void The_traces_check_is_built_from_the_options_of_the_GRadar_page_in_GClean()
        {
            // Only these three flags are set, and the rest keep their defaults. The expected lists
            // below pin the traces this combination must yield, and Chrome's cache is not among
            // them.
            var settings = new GRadarSettings(_root) { GoogleChromeCache = false, GoogleChromeHistory = true, GoogleEarthCache = false };
            var tracesManager = new GoogleTracesManager(settings);

            // The check passes only if the settings produce exactly these browser and cleaning
            // types.
            Assert.True(tracesManager.ChecksSameTraces(new GoogleTracesManager(
                new Dictionary<GoogleType, List<GoogleCleaningType>> { [GoogleType.GoogleEarth] = new() { GoogleCleaningType.History } },
                new Dictionary<BrowserType, List<BrowserCleaningType>>
                {
                    [BrowserType.Chrome] = new() { BrowserCleaningType.Cookies, BrowserCleaningType.DOMCookies, BrowserCleaningType.DownloadList, BrowserCleaningType.History },
                    [BrowserType.GlobalCookies] = new() { BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers, BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers }
                })));

            // After flipping two options, a freshly built manager must differ from the old one,
            // which is how a changed option can be noticed.
            settings.GoogleChromeCache = true;
            settings.GoogleChromeHistory = false;
            Assert.False(new GoogleTracesManager(settings).ChecksSameTraces(tracesManager));
        }

        [Fact]
        public async Task A_check_in_sent_to_the_service_comes_back_with_its_result()
        {
            using var cancellation = new CancellationTokenSource();
            // The service task is discarded and runs until the token is cancelled at the end. It
            // uses the same secret as both pipe configurations below.
            _ = service::GClean.Service.Program.Serve("secret", cancellation.Token);
            var icService = new ICService(null, new List<ICPipeConfiguration>
            {
                new ICPipeConfiguration(ICServiceMode.Receive, "GClean.Service.Receive", "secret"),
                new ICPipeConfiguration(ICServiceMode.Send, "GClean.Service.Send", "secret")
            });
            // TrySetResult keeps a second result from throwing, and the first one received wins.
            var answer = new TaskCompletionSource<(string, bool)>();
            icService.AnonymizeBrowserResultReceived += (browserType, result) => answer.TrySetResult((browserType, result));
            // The handler is attached before Start, so an early answer is not missed.
            icService.Start();

            await icService.SendBrowserAction(TorroVia.Core.Enums.BrowserType.GoogleChrome, BrowserAction.CheckIn);

            // The browser type comes back as its enum name. The ten-second wait makes a missing
            // answer fail the test instead of hanging it.
            Assert.Equal(("GoogleChrome", true), await answer.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            icService.Stop();
            cancellation.Cancel();
        }
    }
}
