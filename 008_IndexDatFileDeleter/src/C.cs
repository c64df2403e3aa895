using System;
using System.Collections.Generic;
using System.Diagnostics;
using AbSettings;

namespace IndexDatFileDeleter
{
    public class C
    {
        /// <summary>
        /// Frames skipped when tagging log lines: 0 is ReportBug itself and 1 is its caller (one of
        /// the App handlers), so 2 tags each line with the frame above that handler.
        /// </summary>
        private const int stackPeek = 2;

        public static AbGui.Controls.NotifyIcon.NotificationScheduler N
        {
            get { return AbGui.Controls.NotifyIcon.NotificationScheduler.Instance; }
        }

        /// <summary>
        /// Handles an exception nothing else caught: reports it and ends the program.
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
            // Kill below ends the process without raising Application.Exit, so the mutex is
            // released here.
            App.ReleaseMyMutex();
            G.BugReporter.LogLinesToAdd = new List<string>(G.LogHistory);
            G.BugReporter.Show(ex);
            G.log(ex.ToString(), frame);
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// A network error gets a balloon and is swallowed; the global ignore list decides for
        /// the rest.
        /// </summary>
        private static bool ShouldReturnAfterHandleBug(Exception exception)
        {
            if (exception.GetType() == typeof(System.Net.WebException))
            {
                var popup = new AbGui.NotifyIcon.NetworkIssuePopup();
                popup.DataContext = new AbGui.Controls.NotifyIcon.BalloonModel { IsMainButtonVisible = false };
                N.Balloon(popup);
                return true;
            }

            return AbCommons.GloballyIgnoreExceptions.ShouldExceptionBeIgnoredGlobally(exception);
        }
    }
}
