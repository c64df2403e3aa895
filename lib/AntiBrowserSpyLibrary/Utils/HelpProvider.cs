using System;
using System.ComponentModel;

namespace AntiBrowserSpyLibrary.Utils
{
    public static class HelpProvider
    {
        /// <summary>
        /// True while a designer hosts the code, so view models build no data.
        /// </summary>
        public static bool IsDesign => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        public static bool IsWindows8OrHigher()
        {
            return OperatingSystem.IsWindowsVersionAtLeast(6, 2);
        }
    }
}
