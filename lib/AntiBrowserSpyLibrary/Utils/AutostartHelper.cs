using Microsoft.Win32;

namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// Starts a program when the user logs on, through a value under the Run key of the hive.
    /// </summary>
    public static class AutostartHelper
    {
        private const string _runKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool IsAutoStartEnabledXP(string name, RegistryHive hive)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var key = baseKey.OpenSubKey(_runKey))
            {
                return key?.GetValue(name) != null;
            }
        }

        /// <summary>
        /// Enabling writes the quoted program path with its arguments; disabling removes the value.
        /// </summary>
        public static void SetStartupXP(string name, string exePath, bool enable, string arguments, RegistryHive hive)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var key = baseKey.CreateSubKey(_runKey))
            {
                if (enable)
                {
                    key.SetValue(name, ("\"" + exePath + "\" " + arguments).Trim());
                }
                else
                {
                    key.DeleteValue(name, false);
                }
            }
        }
    }
}
