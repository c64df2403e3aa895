using System.Diagnostics;

namespace AbProcessManager
{
    /// <summary>
    /// Tells whether a program runs, by its process name (the file name without ".exe").
    /// </summary>
    public static class ProcessChecker
    {
        public static bool IsActive(string processName)
        {
            var processes = Process.GetProcessesByName(processName);
            foreach (var process in processes)
            {
                process.Dispose();
            }

            return processes.Length > 0;
        }

        /// <summary>
        /// The process name of a known program, without ".exe".
        /// </summary>
        public static string GetProcessName(KnownProcess process)
        {
            switch (process)
            {
                case KnownProcess.Chrome:
                case KnownProcess.GoogleChrome:
                    return "chrome";
                case KnownProcess.Firefox:
                    return "firefox";
                case KnownProcess.Seamonkey:
                    return "seamonkey";
                case KnownProcess.InternetExplorer:
                    return "iexplore";
                case KnownProcess.Opera:
                    return "opera";
                case KnownProcess.Safari:
                    return "safari";
                case KnownProcess.Edge:
                    return "msedge";
                case KnownProcess.Brave:
                    return "brave";
                case KnownProcess.Vivaldi:
                    return "vivaldi";
                case KnownProcess.YandexBrowser:
                    return "browser";
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(process), process, "Unknown process");
            }
        }
    }
}
