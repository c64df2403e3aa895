using System.Diagnostics;

namespace AbGui
{
    public static class Helper
    {
        /// <summary>
        /// Opens a web page or file with the program Windows associates with it.
        /// </summary>
        public static void CreateProcess(string target)
        {
            using (Process.Start(new ProcessStartInfo(target) { UseShellExecute = true }))
            {
            }
        }
    }
}
