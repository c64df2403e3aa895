/*
 * Builds Firefox, Chromium and Opera user agent strings for the running Windows version, each
 * ending with AnonymizedTag and a number from Random seeded with the current millisecond. The
 * Chromium and Opera forms are wrapped as a quoted -user-agent command-line switch.
 */
using AlbeLix.Helpers;
using System;

namespace TorroVia.Core.Helpers
{
    public static class UserAgentHelper
    {
        public const string AnonymizedTag = "anonymized by Obrotia";

        public static string GetFireFoxAnonymizedString(string version)
        {
            string osVersion = "Windows NT ";
            OperatingSystem osInfo = Environment.OSVersion;
            // Only major and minor are used, e.g. version 10.0.19045 gives Windows NT 10.0.
            osVersion += osInfo.Version.Major + "." + osInfo.Version.Minor;
            string[] versionNumbers = version.Split('.');
            // Trims to two parts, e.g. 115.0.2 becomes 115.0; one- or two-part versions stay as
            // given.
            if (versionNumbers.Length > 2)
            {
                version = versionNumbers[0] + "." + versionNumbers[1];
            }

            string buildId = "20100101";
            // Seeded with the millisecond, 0 to 999, so there are at most 1000 different numbers,
            // each from 1000 to int.MaxValue - 1.
            string randomString = new Random(DateTimeProvider.Now.Millisecond).Next(1000, int.MaxValue).ToString();
            return string.Format("Mozilla/5.0 ({0}; rv:{1}) Gecko/{2} Firefox/{3} {4} {5}", osVersion, version, buildId, version, AnonymizedTag, randomString);
        }

        // For more information about Chrome User Agent string generation
        // see https://developer.chrome.com/multidevice/user-agent
        public static string GenerateChromiumUserAgentParameter(string version)
        {
            // An empty or null version falls back to a fixed Chromium version.
            if (string.IsNullOrEmpty(version))
            {
                version = "104.0.5112.81";
            }

            OperatingSystem osInfo = Environment.OSVersion;
            string osVersion = osInfo.Version.Major + "." + osInfo.Version.Minor;
            if (string.IsNullOrEmpty(osVersion))
            {
                osVersion = "6.1"; // Windows 7
            }
            string platform = "Windows NT " + osVersion;
            string randomString = new Random(DateTimeProvider.Now.Millisecond).Next(1000, int.MaxValue).ToString();
            return string.Format("-user-agent=\"Mozilla/5.0 ({0}) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/{1} Safari/537.36 {2} {3}\"", platform, version, AnonymizedTag, randomString);
        }

        public static string GenerateOperaUserAgentParameter(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                version = "89.0.4447.91";
            }

            OperatingSystem osInfo = Environment.OSVersion;
            string osVersion = osInfo.Version.Major + "." + osInfo.Version.Minor;
            if (string.IsNullOrEmpty(osVersion))
            {
                osVersion = "6.1"; // Windows 7
            }
            string platform = "Windows NT " + osVersion;
            string randomString = new Random(DateTimeProvider.Now.Millisecond).Next(1000, int.MaxValue).ToString();
            // The one version fills both the Chrome/ and OPR/ tokens.
            return string.Format("-user-agent=\"Mozilla/5.0 ({0}) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/{1} Safari/537.36 OPR/{2} {3} {4}\"", platform, version, version, AnonymizedTag, randomString);
        }
    }
}
