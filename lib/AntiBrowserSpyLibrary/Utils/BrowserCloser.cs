using AbProcessManager;
using System;
using System.Diagnostics;
using System.Linq;

namespace AntiBrowserSpyLibrary.Utils
{
    public static class BrowserCloser
    {
        /// <summary>
        /// Asks every window of the browser to close and waits up to the given seconds for its
        /// processes to end; with kill, the processes still running then are ended. Returns
        /// whether the browser no longer runs.
        /// </summary>
        public static bool CloseRunningBrowser(KnownProcess browser, bool kill, int seconds)
        {
            var processName = ProcessChecker.GetProcessName(browser);
            var processes = Process.GetProcessesByName(processName);
            try
            {
                foreach (var process in processes)
                {
                    try
                    {
                        process.CloseMainWindow();
                    }
                    catch (InvalidOperationException)
                    {
                        // The process ended meanwhile.
                    }
                }

                var deadline = DateTime.Now.AddSeconds(seconds);
                while (processes.Any(p => !p.HasExited) && DateTime.Now < deadline)
                {
                    processes.First(p => !p.HasExited).WaitForExit(500);
                }

                if (kill)
                {
                    foreach (var process in processes.Where(p => !p.HasExited))
                    {
                        process.Kill();
                    }
                }
            }
            finally
            {
                foreach (var process in processes)
                {
                    process.Dispose();
                }
            }

            return !ProcessChecker.IsActive(processName);
        }
    }
}
