/*
 * Checks for running programs and ends them by process name through System.Diagnostics.Process.
 * IsActive looks up the processes by name and disposes the returned Process objects at once,
 * keeping only their count. ExitProcess maps a KnownProcess to its name with GetProcessName. It
 * kills each matching process along with its child processes, waits up to five seconds for each,
 * and then calls IsActive again. The result therefore reflects what is still running after every
 * attempt.
 */
using CytaLin.Commons.Interfaces;
using System;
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
        /// Ends every process of the program; returns whether none is left. Processes that cannot
        /// be ended are logged.
        /// </summary>
        public static bool ExitProcess(KnownProcess process, ICytaLin log)
        {
            var processName = GetProcessName(process);
            foreach (var running in Process.GetProcessesByName(processName))
            {
                using (running)
                {
                    try
                    {
                        // Kill(true) ends the whole process tree. An exception here, for example
                        // when the process has already exited or access is denied, is logged, and
                        // the loop goes on with the next process.
                        running.Kill(true);
                        running.WaitForExit(5000);
                    }
                    catch (Exception ex)
                    {
                        log?.Warn($"Could not end {processName} ({running.Id})", ex);
                    }
                }
            }

            return !IsActive(processName);
        }

        /// <summary>
        /// The process name of a known program, without ".exe".
        /// </summary>
        public static string GetProcessName(KnownProcess process)
        {
            switch (process)
            {
                // Chrome and GoogleChrome both map to the process name "chrome".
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
                // Any value not listed throws ArgumentOutOfRangeException, so ExitProcess throws
                // for it too, before it ends anything.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(process), process, "Unknown process");
            }
        }
    }
}
