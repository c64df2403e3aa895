using System;
using System.IO;
using System.Linq;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// Blocks Google Analytics for every program of this PC through the hosts file: its hosts
    /// are pointed at the unroutable address, on lines tagged so they can be removed again.
    /// Writing the hosts file needs administrator rights.
    /// </summary>
    public static class GoogleAnalyticsManager
    {
        private const string _tag = "# blocked by GoogleClean";
        private static readonly string[] _hosts = { "google-analytics.com", "www.google-analytics.com", "ssl.google-analytics.com" };

        private static string HostsFilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"drivers\etc\hosts");

        public static bool IsBlocked()
        {
            return File.Exists(HostsFilePath) && File.ReadLines(HostsFilePath).Any(l => l.EndsWith(_tag));
        }

        public static void SetBlocked(bool blocked)
        {
            var lines = (File.Exists(HostsFilePath) ? File.ReadAllLines(HostsFilePath) : new string[0]).Where(l => !l.EndsWith(_tag)).ToList();
            if (blocked)
            {
                lines.AddRange(_hosts.Select(h => $"0.0.0.0 {h} {_tag}"));
            }

            File.WriteAllLines(HostsFilePath, lines);
        }
    }
}
