/*
 * Registers or removes the current-user autostart entry for the executable in the application's
 * base directory through AutostartHelper, and reports any failure as false instead of throwing.
 */
using System;
using System.ComponentModel;
using System.IO;
using AbSettings;
using AntiBrowserSpyLibrary.Utils;
using Microsoft.Win32;

namespace GoogleRadar.Helper
{
    class StartAtLogonHelper
    {
        /// <summary>
        /// Entry name used when registering; removal also clears the entry under OldTaskName.
        /// </summary>
        private static string TaskName = "GRadar";
        private static string OldTaskName = "GoogleRadar";
        private static string ExecutableName = "GRadar.exe";
        private static string OldExecutableName = "GoogleRadar.exe";

        /// <summary>
        /// Returns true when every helper call completes without an exception. Passing true
        /// registers TaskName; passing false removes both the current entry and the old one, each
        /// pointing into the application's base directory.
        /// </summary>
        public static bool SetAutoStart(bool status)
        {
            bool success = true;
            try
            {
                if (status)
                {
                    AutostartHelper.SetStartupXP(
                        TaskName,
                        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExecutableName),
                        true,
                        "",
                        RegistryHive.CurrentUser);
                }
                else
                {
                    // The current entry is removed first; if that call throws, the old-name entry
                    // is left untouched.
                    AutostartHelper.SetStartupXP(
                        TaskName,
                        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExecutableName),
                        false,
                        "",
                        RegistryHive.CurrentUser);

                    // Depcreated since GoogleRadar changed the name to GRadar
                    AutostartHelper.SetStartupXP(
                        OldTaskName,
                        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OldExecutableName),
                        false,
                        "",
                        RegistryHive.CurrentUser);
                }
            }
            catch(Win32Exception win32Exception)
            {
                // Win32Exception is caught ahead of the general handler so it is logged under its
                // own message; both paths make the result false.
                success = false;
                G.log("GRadar Autostart Error #1");
                G.log(win32Exception);
            }
            catch (Exception ex)
            {
                success = false;
                G.log("GRadar Autostart Error #2");
                G.log(ex);
            }
            return success;
        }
    }
}
