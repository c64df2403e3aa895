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
    }
}
