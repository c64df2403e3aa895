/*
 * Central exception handling, plus short accessors for the notification scheduler (N) and the
 * language strings (L). ReportBug shows a balloon popup for a network failure and skips exceptions
 * the shared ignore list names; any other exception is logged, shown in the bug reporter together
 * with the log history, and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using AbSettings;

namespace GDesktopFilesEncrypter
{
    public class C
    {
        /// <summary>
        /// StackFrame(2) skips ReportBug and its direct caller, so log entries are tagged with the
        /// method two levels above ReportBug.
        /// </summary>
        private const int stackPeek = 2;

        #region public static
        public static AbGui.Controls.NotifyIcon.NotificationScheduler N
        {
            get { return AbGui.Controls.NotifyIcon.NotificationScheduler.Instance; }
        }

        public static LanguageStrings L 
        {
            get { return LanguageStrings.Instance; }
        }
        #endregion

        
        /// <summary>
        /// Handle a globals exception in this application.
        /// </summary>
        internal static void ReportBug(Exception ex)
        {
            if (ShouldReturnAfterHandleBug(ex))
            {
                return;
            }

            var frame = new StackFrame(stackPeek);
            G.log(G.VersionInfo, frame);
            G.log("StackTrace: " + ex.StackTrace, frame);
            if (ex.InnerException != null)
            {
                G.log(ex.InnerException.ToString(), frame);
            }
            App.ReleaseMyMutex();
            // The log history is copied into a new list, so lines logged after this point are not
            // added to the report.
            G.BugReporter.LogLinesToAdd = new List<string>(G.LogHistory);
            G.BugReporter.Show(ex);
            G.log(ex.ToString(), frame);
            // Kill ends the process without a normal shutdown, so Application_Exit does not run
            // after a report.
            Process.GetCurrentProcess().Kill();
        }

        private static bool ShouldReturnAfterHandleBug(Exception exception)
        {
            // Exact type comparison: a subclass of WebException does not match and goes on to the
            // global ignore check.
            if (exception.GetType() == typeof(System.Net.WebException))
            {
                var popup = new AbGui.NotifyIcon.NetworkIssuePopup();
                var balloonViewModel = new AbGui.Controls.NotifyIcon.BalloonModel { IsMainButtonVisible = false };
                popup.DataContext = balloonViewModel;
                N.Balloon(popup);
                return true;
            }

            return AbCommons.GloballyIgnoreExceptions.ShouldExceptionBeIgnoredGlobally(exception);
        }
    }
}
