/*
 * Stores settings as string values under one registry key below the given hive, as an
 * ISettingsManager.
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace AbSettingsKeeper.Managers
{
    /// <summary>
    /// Keeps the values as string values of one registry key.
    /// </summary>
    internal class RegistryManager : ISettingsManager
    {
        private readonly RegistryKey _hive;
        private readonly string _keyPath;

        public RegistryManager(RegistryKey hive, string keyPath)
        {
            _hive = hive;
            _keyPath = keyPath;
        }

        public IDictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>();
            // A missing key gives an empty dictionary. Every value, whatever its registry kind, is
            // turned into text with ToString.
            using (var key = _hive.OpenSubKey(_keyPath))
            {
                foreach (var name in key?.GetValueNames() ?? new string[0])
                {
                    values[name] = key.GetValue(name)?.ToString();
                }
            }

            return values;
        }

        public void Write(string key, string value)
        {
            // CreateSubKey opens the key, or creates it along with any missing parents, so the
            // first write also works.
            using (var registryKey = _hive.CreateSubKey(_keyPath))
            {
                registryKey.SetValue(key, value, RegistryValueKind.String);
            }
        }

        public void Remove(string key)
        {
            using (var registryKey = _hive.OpenSubKey(_keyPath, true))
            {
                // Removing from a missing key or a missing value does nothing; the false argument
                // keeps DeleteValue from throwing.
                registryKey?.DeleteValue(key, false);
            }
        }
    }
}
