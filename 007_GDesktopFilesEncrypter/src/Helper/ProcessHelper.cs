/*
 * Stops and restarts the process named by processName around the encryption run.
 * CloseGoogleDesktopProcess kills every process of that name and checks once a second, up to ten
 * times, then throws if one is still running; its result tells the caller whether to relaunch it
 * through StartGoogleDesktopProcess. EnsureNoProcessRuns repeats that close cycle with longer
 * waits.
 */
using System;
using System.Diagnostics;
using System.Threading;
using AbProcessManager;
using AbSettings;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;

namespace GDesktopFilesEncrypter.Helper
{
    internal static class ProcessHelper
    {
        /// <summary>
        /// Compared with Process.ProcessName, which has no ".exe" suffix; the comparison is
        /// case-sensitive.
        /// </summary>
        private const string processName = "GoogleDesktop";
        /// <summary>
        /// Closes the GoogleDesktop process if it runs.
        /// </summary>
        /// <returns>true if the process was running and has been closed.</returns>
        public static bool CloseGoogleDesktopProcess()
        {
            bool restart = false;
            if (ProcessChecker.IsActive(processName))
            {

                // Example: a process that survives the kill is tried ten times with a one-second
                // pause after each, about ten seconds, before the check below throws.
                for (int waited = 0; waited < 10; waited++)
                {
                    
                    try
                    {
                        // Set as soon as any close attempt is made, whether or not the kill
                        // succeeds.
                        restart = true;
                        ExitProcess(processName, true);
                    }
                    catch (Exception ex)
                    {
                        G.log(ex);
                    }
                    Thread.Sleep(1000);
                    if (!ProcessChecker.IsActive(processName))
                    {
                        break;
                    }
                }
            }
            // Throwing here makes the shown caller skip the file run, since its catch lies past
            // both the run and the restart.
            if (ProcessChecker.IsActive(processName))
            {
                throw new Exception("Process 'GoogleDesktop' cannot be closed.");
            }
            return restart;
        }

        private static void ExitProcess(string name, bool kill)
        {
            // Every process on the machine is listed; a failure on one matching process is logged
            // and the rest are still tried.
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                if (p.ProcessName.Equals(name))
                {
                    try
                    {
                        if (kill)
                            p.Kill();
                        else
                            p.Close();
                    }
                    catch (Exception ex)
                    {
                        G.log(ex);
                    }
                }
            }
        }

        public static void StartGoogleDesktopProcess()
        {
            string installDir = GoogleManager.GetGoogleDesktopInstallDir();
            // Without an install folder nothing is started and no error is raised.
            if (installDir == null)
                return;
            // A trailing backslash is added so the executable name joins onto the folder as a
            // path.
            if (!installDir.Trim().EndsWith("\\"))
            {
                installDir = installDir.Trim() + "\\";
            }
            ExternalProcessStarter.StartExternalProcess(installDir + "GoogleDesktop.exe", "/display");
        }


        /// <summary>
        /// Make sure that the process does not run.
        /// </summary>
        public static void EnsureNoProcessRuns()
        {
            // Up to ten rounds: the first waits three seconds before closing, each close is
            // followed by two seconds, and the method returns once the process is gone; an
            // exception from CloseGoogleDesktopProcess ends the loop early.
            for (int waited = 0; waited < 10; waited++)
            {
                if (ProcessChecker.IsActive(processName))
                {
                    if (waited == 0)
                        Thread.Sleep(3000);
                    CloseGoogleDesktopProcess();
                    Thread.Sleep(2000);
                    if (!ProcessChecker.IsActive(processName))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            throw new Exception("EnsureNoProcessRuns: Process 'GoogleDesktop' cannot be stopped.");
        }
    }
}
