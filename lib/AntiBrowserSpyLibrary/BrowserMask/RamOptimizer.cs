using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace AntiBrowserSpyLibrary.BrowserMask
{
    /// <summary>
    /// Keeps a long-running tray program small: collects garbage and hands the memory it does not
    /// use back to Windows.
    /// </summary>
    public static class RamOptimizer
    {
        public static void OptimizeRamUsage()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                using (var process = Process.GetCurrentProcess())
                {
                    SetProcessWorkingSetSize(process.Handle, (IntPtr)(-1), (IntPtr)(-1));
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // Only Windows lets a process trim its working set this way.
            }
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, IntPtr minimumWorkingSetSize, IntPtr maximumWorkingSetSize);
    }
}
