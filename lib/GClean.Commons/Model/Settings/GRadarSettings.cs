using System;
using AbDefault.Model;

namespace GClean.Commons.Model.Settings
{
    /// <summary>
    /// GRadar's settings, which GClean edits and GRadar follows. Both programs keep them in one
    /// file (GRadarDatabase): every change is saved at once, and a read takes the file again when
    /// the other program has written it since (Reload does the same on demand). The defaults are
    /// those of the older GoogleRadar: everything on except automatic optimizing, a search for
    /// traces every 10 seconds.
    /// </summary>
    public class GRadarSettings : ApplicationSettings
    {
        /// <summary>
        /// The shortest pause in seconds between two searches for Google traces.
        /// </summary>
        public const int MinimumGoogleTracesInterval = 10;

        /// <summary>
        /// Uses the file in folder, or in GClean's data folder when folder is null.
        /// </summary>
        public GRadarSettings(string folder = null)
            : base(GRadarDatabase.GetDatabaseFilePath(folder))
        {
        }

        public bool BrowserCheckEnabled
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool BrowserCheckOptimizeAutomatically
        {
            get => GetValue(false);
            set => SetValue(value);
        }

        public bool BrowserCheckShowOptimizedNotification
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool BrowserMaskEnabled
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool BrowserMaskShowNotification
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleTracesEnabled
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleTracesAskForCleaningPermission
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleTracesShowCleaningNotification
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        /// <summary>
        /// Seconds between two searches for Google traces; never less than
        /// MinimumGoogleTracesInterval, also when a smaller number is set or stored.
        /// </summary>
        public int GoogleTracesInterval
        {
            get => Math.Max(MinimumGoogleTracesInterval, GetValue(MinimumGoogleTracesInterval));
            set => SetValue(Math.Max(MinimumGoogleTracesInterval, value));
        }

        /// <summary>
        /// The answer GRadar repeats without asking when traces are found: 0 none, 1 clean,
        /// 2 keep.
        /// </summary>
        public int GoogleTracesPerformLastAction
        {
            get => GetValue(0);
            set => SetValue(value);
        }

        public bool GoogleEarthHistory
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleEarthCache
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleChromeCache
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleChromeCookies
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleChromeDomCookies
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleChromeDownloadList
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleChromeHistory
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool GoogleCookies
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool YouTubeCookies
        {
            get => GetValue(true);
            set => SetValue(value);
        }
    }
}
