using AbCommons.Helper;
using AbCommons.Models;
using AbTelemetry;
using GClean.Services;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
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
            var nextRun = new TelemetryService(null, appInformation);
            nextRun.UpdateGRadarAutostart(false);
            nextRun.UpdateGRadarAutostart(true);

            var events = File.ReadAllLines(AbTelemetryFacade.EventFilePath).Select(l => JsonDocument.Parse(l).RootElement).ToList();
            Assert.Equal(new[] { 0, 1 }, events.Select(e => e.GetProperty("value").GetInt32()));
            Assert.All(events, e => Assert.Equal("gradar_autostart", e.GetProperty("action").GetString()));
            var stored = File.ReadAllText(Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation), "ti.json"));
            Assert.True(JsonDocument.Parse(stored).RootElement.GetProperty("GRadarAutoStart").GetBoolean());
        }
    }
}
