using System.IO;
using AbCommons.Helper;
using AbCommons.Models;

namespace GClean.Commons.Model.Settings
{
    /// <summary>
    /// Where GRadar's settings are kept: one JSON file in GClean's data folder
    /// (%LOCALAPPDATA%\Obrotia\GClean), which GClean and GRadar both read and write through
    /// GRadarSettings.
    /// </summary>
    public static class GRadarDatabase
    {
        public const string DatabaseFileName = "GRadar.json";

        /// <summary>
        /// The settings file in folder, or in GClean's data folder when folder is null (so GRadar,
        /// whatever its own name, finds the file GClean writes).
        /// </summary>
        public static string GetDatabaseFilePath(string folder = null)
        {
            var directory = string.IsNullOrEmpty(folder)
                ? ApplicationPathHelper.GetApplicationLocalAppDataPath(new AppInformation { AppName = "GClean" })
                : folder;
            return Path.Combine(directory, DatabaseFileName);
        }
    }
}
