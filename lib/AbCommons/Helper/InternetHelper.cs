using System.Diagnostics;

namespace AbCommons.Helper
{
    /// <summary>
    /// Opens a web address in the user's default browser.
    /// </summary>
    public static class InternetHelper
    {
        /// <summary>
        /// Goes through the shell (UseShellExecute), because on .NET a plain Process.Start of an
        /// address fails: only the shell knows which program handles http and https.
        /// </summary>
        public static void OpenUrl(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true })?.Dispose();
        }
    }
}
