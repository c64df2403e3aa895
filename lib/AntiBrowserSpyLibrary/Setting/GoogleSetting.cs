using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using Microsoft.Win32;
using System;
using System.IO;
using System.Security;

namespace AntiBrowserSpyLibrary.Setting
{
    /// <summary>
    /// One option of a Google program, switched by a DWORD in the registry (1 for on), beside the
    /// value the user prefers for it. A value the program has not written counts as the one not
    /// recommended, so fixing the settings writes it. It is only changed while the program is
    /// closed.
    /// </summary>
    public class GoogleSetting : SettingValue
    {
        private readonly (RegistryHive Hive, string Key, string Value, bool Recommended) _location;

        internal GoogleSetting(GoogleType googleType, SettingType settingType, (RegistryHive, string, string, bool) location)
            : base(settingType)
        {
            GoogleType = googleType;
            _location = location;
            Refresh();
        }

        public GoogleType GoogleType { get; }

        public override void Refresh()
        {
            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(_location.Hive, RegistryView.Registry32))
                using (var key = baseKey.OpenSubKey(_location.Key))
                {
                    Value = key?.GetValue(_location.Value) is int value ? value != 0 : !_location.Recommended;
                }
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is SecurityException || ex is UnauthorizedAccessException || ex is IOException)
            {
                LibraryStorage.Log.Info($"{SettingType} could not be read: {ex.Message}");
                Value = !_location.Recommended;
            }
        }

        /// <summary>
        /// False when the program runs or the value could not be written (Google Update's values
        /// need administrator rights).
        /// </summary>
        public override bool SetValue(bool value)
        {
            if (InstallManager.IsGoogleProductActive(GoogleType))
            {
                return false;
            }

            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(_location.Hive, RegistryView.Registry32))
                using (var key = baseKey.CreateSubKey(_location.Key))
                {
                    key.SetValue(_location.Value, value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is SecurityException || ex is UnauthorizedAccessException || ex is IOException)
            {
                LibraryStorage.Log.Info($"{SettingType} could not be written: {ex.Message}");
                return false;
            }
            finally
            {
                Refresh();
            }

            return true;
        }
    }
}
