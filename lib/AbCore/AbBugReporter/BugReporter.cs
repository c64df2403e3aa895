using AbSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace AbBugReporter
{
    /// <summary>
    /// Reports an error the program cannot handle: the report (version, error and the log lines
    /// given in LogLinesToAdd) is saved as a text file and shown to the user in a message box that
    /// names the file.
    /// </summary>
    public class BugReporter
    {
        private const uint MB_ICONERROR = 0x10;

        public List<string> LogLinesToAdd { get; set; } = new List<string>();

        /// <summary>
        /// The path of the last saved report.
        /// </summary>
        public string ReportPath { get; private set; }

        public void Show(Exception ex)
        {
            var report = new StringBuilder()
                .AppendLine(G.VersionInfo)
                .AppendLine(DateTime.Now.ToString("u"))
                .AppendLine()
                .AppendLine(ex?.ToString())
                .AppendLine()
                .AppendLine("Log:");
            foreach (var line in LogLinesToAdd ?? new List<string>())
            {
                report.AppendLine(line);
            }

            try
            {
                ReportPath = Path.Combine(Path.GetTempPath(), $"BugReport_{DateTime.Now:yyyyMMdd_HHmmss}.txt");
                File.WriteAllText(ReportPath, report.ToString());
            }
            catch (Exception writeError)
            {
                G.log(writeError);
            }

            var german = LanguageFactory.IsGerman();
            var message = (german
                    ? "Ein unerwarteter Fehler ist aufgetreten:\n\n{0}\n\nDer Fehlerbericht wurde gespeichert unter:\n{1}"
                    : "An unexpected error occurred:\n\n{0}\n\nThe error report was saved to:\n{1}");
            try
            {
                MessageBoxW(IntPtr.Zero, string.Format(message, ex?.Message, ReportPath), G.VersionInfo, MB_ICONERROR);
            }
            catch (Exception showError) when (showError is DllNotFoundException || showError is EntryPointNotFoundException)
            {
                // No desktop to show it on: the saved report remains.
                G.log(showError);
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int MessageBoxW(IntPtr owner, string text, string caption, uint type);
    }
}
