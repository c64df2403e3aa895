using Microsoft.Win32;
using System;
using System.IO;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// Finds the Google products installed on this PC.
    /// </summary>
    public static class GoogleManager
    {
        private const string _googleDesktopAppPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\GoogleDesktop.exe";

        /// <summary>
        /// The folder of GoogleDesktop.exe, from its App Paths registration (32-bit view first, as
        /// Google Desktop is a 32-bit program); null when it is not installed.
        /// </summary>
        public static string GetGoogleDesktopInstallDir()
        {
            foreach (var hive in new[] { RegistryHive.LocalMachine, RegistryHive.CurrentUser })
            {
                foreach (var view in new[] { RegistryView.Registry32, RegistryView.Registry64 })
                {
                    try
                    {
                        using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
                        using (var key = baseKey.OpenSubKey(_googleDesktopAppPath))
                        {
                            var exePath = (key?.GetValue(null) as string)?.Trim('"');
                            if (!string.IsNullOrEmpty(exePath) && File.Exists(exePath))
                            {
                                return Path.GetDirectoryName(exePath);
                            }
                        }
                    }
                    catch (Exception ex) when (ex is PlatformNotSupportedException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
                    {
                        return null;
                    }
                }
            }

            return null;
        }
    }
}
