/*
 * Tests parts of GClean: TelemetryService's stored values and the events it reports,
 * BrowserExtensionService's scan against a list of known bad extension IDs, and the helper that
 * works out offer prices and addresses. xUnit makes a new class instance for each test, so the
 * constructor gives every test a new empty data folder through XDG_DATA_HOME.
 */
using AbCommons.Helper;
using AbCommons.Models;
using AbDefault.Helper;
using AbTelemetry;
using GClean.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using TorroVia.Core.Helpers;
using Xunit;

namespace GClean.Tests
{
    public class GCleanTests
    {
        public GCleanTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("gclean").FullName);
        }

        [Fact]
        public void Telemetry_keeps_the_values_in_its_file_and_reports_a_value_only_when_it_changes()
        {
            var appInformation = new AppInformation { AppName = "GClean" };

            // The first run reports the value even though it equals the default.
            new TelemetryService(null, appInformation).UpdateGRadarAutostart(false);
            // A second instance reads the value the first one stored in ti.json. Setting false
            // again reports nothing, and the change to true reports once.
            var nextRun = new TelemetryService(null, appInformation);
            nextRun.UpdateGRadarAutostart(false);
            nextRun.UpdateGRadarAutostart(true);

            var events = File.ReadAllLines(AbTelemetryFacade.EventFilePath).Select(l => JsonDocument.Parse(l).RootElement).ToList();
            // The events hold 0 from the first run and 1 from the change. The repeated false left
            // no event.
            Assert.Equal(new[] { 0, 1 }, events.Select(e => e.GetProperty("value").GetInt32()));
            Assert.All(events, e => Assert.Equal("gradar_autostart", e.GetProperty("action").GetString()));
            var stored = File.ReadAllText(Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation), "ti.json"));
            // ti.json keeps the latest value, true, under the app's local data folder.
            Assert.True(JsonDocument.Parse(stored).RootElement.GetProperty("GRadarAutoStart").GetBoolean());
        }

        [Fact]
        public async Task The_extension_scan_flags_the_extensions_listed_in_Extensions_json()
        {
            ChromeProfile();
            Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "Assets"));
            // Extensions.json lists the IDs that count as malicious. It is written beside the test
            // binaries, where the service is expected to find it.
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Extensions.json"), @"[""bad""]");
            var service = new BrowserExtensionService(null);
            var found = new List<(string, bool)>();
            service.FinishScan += extensions => found.AddRange(extensions.Select(e => (e.Name, e.IsMalicious)));

            await service.ScanForExtensions(CancellationToken.None);

            // Only "good" has a manifest name, so the expected result shows an extension without
            // one listed by its ID.
            Assert.Equal(new[] { ("bad", true), ("Good", false) }, found);
        }

        [Fact]
        public void The_buy_screen_offers_the_discounted_price_at_the_offer_address()
        {
            // The trial-ended offer takes 30 percent off: 14.90 × 0.70 = 10.43. The special offer
            // halves the price: 14.90 × 0.5 = 7.45.
            Assert.Equal(10.43, DiscountAndUrlHelper.GetOfferPrice(DiscountAndUrlHelper.Dialog.TrialEnded, 14.90));
            Assert.Equal(7.45, DiscountAndUrlHelper.GetOfferPrice(DiscountAndUrlHelper.Dialog.SpecialOffer, 14.90));
            Assert.Equal("https://shop.example/gclean/trial-ended?discount=30&edition=standard",
                DiscountAndUrlHelper.GetOfferUrl(new AppInformation { AppName = "GClean" }, DiscountAndUrlHelper.Dialog.TrialEnded));
            // With no AppName there is no offer address, and the result is null.
            Assert.Null(DiscountAndUrlHelper.GetOfferUrl(new AppInformation(), DiscountAndUrlHelper.Dialog.SpecialOffer));
        }

        /// <summary>
        /// The profile "Default", with the extensions "good" and "bad", where Chrome keeps it when
        /// no path is stored; TorroVia fixes that folder at its first use, so it is asked rather
        /// than the test's own data folder.
        /// </summary>
        private static string ChromeProfile()
        {
            var userData = Path.Combine(EnvironmentHelper.LoggedInLocalAppDataPath, @"Google\Chrome\User Data");
            // Never a real profile: on Windows the folder does not follow XDG_DATA_HOME.
            Assert.StartsWith(Path.GetTempPath(), userData);
            Directory.CreateDirectory(Path.Combine(userData, "Default"));
            // Local State lists only Default, so the scan has one profile.
            File.WriteAllText(Path.Combine(userData, "Local State"), @"{""profile"":{""info_cache"":{""Default"":{}}}}");
            // install_signature lists both IDs, while settings give a manifest name only for
            // "good".
            File.WriteAllText(Path.Combine(userData, "Default", "Preferences"),
                @"{""extensions"":{""install_signature"":{""ids"":[""good"",""bad""]},""settings"":{""good"":{""manifest"":{""name"":""Good""}}}}}");
            return Path.Combine(userData, "Default");
        }
    }
}
