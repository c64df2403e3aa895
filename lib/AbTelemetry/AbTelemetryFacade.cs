using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using AbCommons.Helper;
using AbCommons.Models;
using AlbeLix.Helpers;

namespace AbTelemetry
{
    /// <summary>
    /// Records usage events of a program. Telemetry stays on this PC: each event is appended as
    /// one JSON line to Telemetry.jsonl in the program's data folder
    /// (%LOCALAPPDATA%\Obrotia\&lt;program&gt;); nothing is sent anywhere. Recording never
    /// throws, so an event that cannot be written does not disturb the program.
    /// </summary>
    public static class AbTelemetryFacade
    {
        private const string EventFileName = "Telemetry.jsonl";

        private static readonly object FileLock = new object();

        /// <summary>
        /// The file the events of the running program go to; its folder is named after the
        /// program's assembly (GClean, GRadar ...).
        /// </summary>
        public static string EventFilePath
        {
            get
            {
                var appName = Assembly.GetEntryAssembly()?.GetName().Name ?? "Unknown";
                return Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(new AppInformation { AppName = appName }), EventFileName);
            }
        }

        /// <summary>
        /// Appends one event: its category, action, label and value, the optional extra
        /// properties, and whether it describes the PC's environment (installed programs,
        /// profiles) rather than a choice the user made.
        /// </summary>
        public static void AddLocalEventTelemetry(string category, string action, string label, int value,
            IDictionary<string, string> properties, bool isEnvironmentEvent)
        {
            var line = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["time"] = DateTimeProvider.Now.ToString("o"),
                ["category"] = category,
                ["action"] = action,
                ["label"] = label,
                ["value"] = value,
                ["environment"] = isEnvironmentEvent,
                ["properties"] = properties
            });

            try
            {
                lock (FileLock)
                {
                    File.AppendAllText(EventFilePath, line + Environment.NewLine);
                }
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                // A full disk or a locked file loses this one event; the program carries on.
            }
        }
    }
}
