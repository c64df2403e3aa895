using System.Diagnostics;

namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// Starts another program through the shell, as a double click would.
    /// </summary>
    public static class ExternalProcessStarter
    {
        public static void StartExternalProcess(string fileName, string arguments)
        {
            using (Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = true }))
            {
            }
        }
    }
}
