using System;
using AbSettings;
using AbCommons;
using System.Diagnostics;
using AbGui.Controls.NotifyIcon;
using System.Collections.Generic;
using System.Net;
using System.Windows.Controls.Primitives;
using AbGui.NotifyIcon;

namespace GoogleRadar
{
    public class C
    {
        /// <summary>
        /// Set by Is30DayTrialOverCheck and negative once the trial is over.
        /// </summary>
        public static TimeSpan DaysToGo = new TimeSpan();

        /// <summary>
        /// For bug reporting
        /// </summary>
        private static Exception previousException = null;

        /// <summary>
        /// advanced tracing
        /// 0 = current function
        /// 1 = calling function
        /// 2 = calling calling function .. and so on
        /// </summary>
        private const int stackPeek = 2;

        /// <summary>
        /// NotificationScheduler for task history bubbles
        /// </summary>
        public static NotificationScheduler N
        {
            get
            {
                return NotificationScheduler.Instance;
            }
        }

        public static LanguageStrings L
        {
            get
            {
                return LanguageStrings.Instance;
            }
        }

        internal static void ReportBug(Exception ex)
        {
            if (C.ShouldReturnAfterHandleBug(ex) == true) {return;}

            // Skips two frames, so the log names the caller of whatever called ReportBug.
            var stackFrame = new StackFrame(stackPeek);

            G.log(G.VersionInfo, stackFrame);

            G.AddSystemInfosToLogHistory();

            G.log(@"StackTrace: " + ex.StackTrace, stackFrame);

            if (ex.InnerException != null)
            {
                G.log(ex.InnerException.ToString(), stackFrame);
            }

            App.ReleaseMyMutex();

            // The copy is taken before the full exception text is logged, so that line is not
            // among the report lines.
            G.BugReporter.LogLinesToAdd = new List<string>(G.LogHistory);
            G.BugReporter.Show(ex);
            G.log(ex.ToString(), stackFrame);

            // Only the immediately preceding report is compared. The same message twice in a row
            // ends the process at once, after the report window has been shown.
            if ((previousException != null) && ex.Message.Equals(previousException.Message))
            {
                previousException = ex;
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                previousException = ex;
            }
        }

        /// <summary>
        /// Returns true if the exception needs no bug report:
        /// network errors only show a notification, globally ignored exceptions are skipped.
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        static bool ShouldReturnAfterHandleBug(Exception exception)
        {
            // web exception -> just show a notification and no window
            if (exception.GetType() == typeof(WebException))
            {
                // Reached only for exactly WebException, not derived types. Shows a 4-second
                // slide-in balloon instead of the report window.
                var popup = new NetworkIssuePopup();
                var balloonViewModel = new BalloonModel() { IsMainButtonVisible = false };
                popup.DataContext = balloonViewModel;

                N.Balloon(popup, timeOut: 4000, popupAnimation: PopupAnimation.Slide);
                return true;
            }

            return exception.ShouldExceptionBeIgnoredGlobally();
        } // ShouldReturnAfterHandleBug()


        /// <summary>
        /// Returns true if the user should not have access to the application
        /// because free trial time is over.
        /// 
        /// False if a user is valid or because trial options or disabled
        /// </summary>
        /// <param name="definedBy"></param>
        public static bool Is30DayTrialOverCheck(NewMajorVersionDefinedBy definedBy)
        {
            // A missing key counts as a first run. SettingKeyThisMajorVersion is not written here,
            // so the major-version check has nothing to compare until a reset stores it. A failed
            // write is swallowed, and a missing date then makes the check return false.
            if (G.Sk.GetValue("SettingKeyIsFirstTimeInstall", true))
            {
                try
                {
                    G.Sk.SetEntry("SettingKeyFirstTimeInstallDate", DateTime.Now);
                    G.Sk.SetEntry("SettingKeyIsFirstTimeInstall", false);
                    G.Sk.SetEntry("SettingKeyLastTimeVersionYear", G.S.Year);
                }
                catch
                {
                }
            }

            DateTime? releaseDateTime = G.Sk.GetEntry("SettingKeyFirstTimeInstallDate").DateValue;

            // With no stored date, or one of zero ticks, the trial never ends and DaysToGo keeps
            // its previous value.
            if (!releaseDateTime.HasValue) return false;
            if (releaseDateTime.Value.Ticks == 0) return false; // test release

            bool resetFreeTrial = false;
            #region this will make app to use new 30 days from date (again) if fix version changes

            if ((definedBy == NewMajorVersionDefinedBy.HigherMajorVersionNumber) || (definedBy == NewMajorVersionDefinedBy.HigherAppYearAndMajorVersionNumber))
            {
                string lastTime = G.Sk.GetValue("SettingKeyThisMajorVersion", String.Empty);
                if (!String.IsNullOrEmpty(lastTime))
                {
                    // Compares the first two characters. For example, stored "2.9.1" against
                    // current "3.0.0" gives "3." and restarts the trial. AppVersion needs at least
                    // two characters.
                    if (!lastTime.StartsWith(G.S.AppVersion.Substring(0, 2)))
                    {
                        resetFreeTrial = true;
                    }
                }
            }

            // many users whom wont ever update to a higher yearly app version will then get a new free trial.
            // But we need this for people, who got an free upgrade to the next purple radar year

            if ((definedBy == NewMajorVersionDefinedBy.HigherAppYear) || (definedBy == NewMajorVersionDefinedBy.HigherAppYearAndMajorVersionNumber))
            {
                string lastTime = G.Sk.GetValue("SettingKeyLastTimeVersionYear", String.Empty);
                if (!String.IsNullOrEmpty(lastTime))
                {
                    if (lastTime != G.S.Year) // PurpleRadar 2015, PurpleRadar 2016
                    {
                        resetFreeTrial = true;
                    }
                }
            }

            if (resetFreeTrial)
            {
                G.Sk.SetEntry("SettingKeyFirstTimeInstallDate", DateTime.Now);
                G.Sk.SetEntry("SettingKeyIsFirstTimeInstall", false);
                G.Sk.SetEntry("SettingKeyThisMajorVersion", G.S.AppVersion);
                G.Sk.SetEntry("SettingKeyLastTimeVersionYear", G.S.Year);
                // Reread so the elapsed time counts from the reset.
                releaseDateTime = G.Sk.GetEntry("SettingKeyFirstTimeInstallDate").DateValue;
            }

            #endregion

            // Remaining time is 30 days minus the time since the stored date. Installed 12 days
            // ago gives 18 days; 31 days ago gives minus 1 day, and the trial is over. At exactly
            // 30 days DaysToGo is zero, which is not below zero, so access is still granted.
            long delta = DateTime.Now.Ticks - releaseDateTime.Value.Ticks;

            long deltaMax = new TimeSpan(30, 0, 0, 0).Ticks; // 30 days from release

            DaysToGo = new TimeSpan(deltaMax - delta);

            if (DaysToGo < new TimeSpan(0))
            {
                return true;
            }

            return false;
        }

        public enum NewMajorVersionDefinedBy
        {
            HigherMajorVersionNumber,
            HigherAppYear,
            HigherAppYearAndMajorVersionNumber,
        }
    }
}
