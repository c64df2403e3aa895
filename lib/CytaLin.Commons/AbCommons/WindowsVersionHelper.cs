using System;

namespace AbCommons.Helpers
{
    /// <summary>
    /// The Windows release this process runs on. Windows 11 still reports 10.0 and is told apart
    /// by its build number (22000 and above).
    /// </summary>
    public static class WindowsVersionHelper
    {
        public static WindowsVersion Version
        {
            get
            {
                if (!OperatingSystem.IsWindows())
                {
                    return WindowsVersion.Unknown;
                }

                var version = Environment.OSVersion.Version;
                if (version.Major >= 10)
                {
                    return version.Build >= 22000 ? WindowsVersion.Windows11 : WindowsVersion.Windows10;
                }

                if (version.Major == 6)
                {
                    switch (version.Minor)
                    {
                        case 1: return WindowsVersion.Windows7;
                        case 2: return WindowsVersion.Windows8;
                        case 3: return WindowsVersion.Windows81;
                    }
                }

                return WindowsVersion.Unknown;
            }
        }
    }
}
