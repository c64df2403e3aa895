using System;
using System.IO;
using AbCommons.Models;

namespace AbCommons.Helper
{
    /// <summary>
    /// The folders a program works in: the folder it was installed to, its own data folder under
    /// %LOCALAPPDATA%\Obrotia, and the launcher that starts it.
    /// </summary>
    public static class ApplicationPathHelper
    {
        private const string CompanyFolderName = "Obrotia";
        private const string LauncherFileName = "AbLauncher.exe";

        /// <summary>
        /// %LOCALAPPDATA%\Obrotia\&lt;AppName&gt;, created when it is missing, so callers can write
        /// into it at once.
        /// </summary>
        public static string GetApplicationLocalAppDataPath(AppInformation appInformation)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                CompanyFolderName, appInformation.AppName);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The folder the running program was started from (where its files and assets lie).
        /// </summary>
        public static string GetApplicationPath()
        {
            return Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
        }

        /// <summary>
        /// The launcher that starts the program named in appInformation, "AbLauncher.exe" in
        /// folder (the program folder when null). When the launcher is not there and
        /// fallbackToApplication is set, the program itself (&lt;AppName&gt;.exe in that folder)
        /// is returned instead, so the caller can still start it.
        /// </summary>
        public static string GetAbLauncherPath(AppInformation appInformation, bool fallbackToApplication, string folder = null)
        {
            var directory = string.IsNullOrEmpty(folder) ? GetApplicationPath() : folder;
            var launcherPath = Path.Combine(directory, LauncherFileName);

            if (fallbackToApplication && !File.Exists(launcherPath) && !string.IsNullOrWhiteSpace(appInformation?.AppName))
            {
                return Path.Combine(directory, appInformation.AppName + ".exe");
            }

            return launcherPath;
        }
    }
}
