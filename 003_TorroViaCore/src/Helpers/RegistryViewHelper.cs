/*
 * Opens registry keys in an explicit 32-bit or 64-bit registry view and returns null when no
 * candidate opens. Each lookup opens the hive's base key, opens the subkey and then disposes the
 * base key, so every returned key is a separate handle that the caller must dispose. The 64-bit
 * paths return null on a 32-bit operating system. Combined lookups try the 32-bit view first and
 * fall back to the 64-bit view, and the list and dictionary overloads return the first candidate
 * that opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace TorroVia.Core.Helpers
{
    public static class RegistryViewHelper
    {
        /// <summary>
        /// Tries every candidate in the 32-bit view only, in list order.
        /// </summary>
        public static RegistryKey GetKeyFrom32BitRegistry(List<KeyValuePair<string, RegistryHive>> keysToBeChecked)
        {
            return GetKeyFromRegistry(keysToBeChecked, RegistryView.Registry32);
        }

        /// <summary>
        /// Runs the same search in the 64-bit view; a 32-bit operating system yields null with no
        /// lookup.
        /// </summary>
        public static RegistryKey GetKeyFrom64BitRegistry(List<KeyValuePair<string, RegistryHive>> keysToBeChecked)
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                return null;
            }

            return GetKeyFromRegistry(keysToBeChecked, RegistryView.Registry64);
        }

        /// <summary>
        /// Keys found here are always read-only, because OpenSubKey gets no writeable flag. For the
        /// list [(A, LocalMachine), (B, CurrentUser)], A is tried first and B only if A is missing.
        /// </summary>
        private static RegistryKey GetKeyFromRegistry(List<KeyValuePair<string, RegistryHive>> keysToBeChecked, RegistryView view)
        {
            foreach (var keyToBeChecked in keysToBeChecked)
            {
                using (var baseKey = RegistryKey.OpenBaseKey(keyToBeChecked.Value, view))
                {
                    var key = baseKey.OpenSubKey(keyToBeChecked.Key);
                    if (key != null)
                    {
                        return key;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The 32-bit view wins when the key exists in both views; the 64-bit view is consulted
        /// only on null.
        /// </summary>
        public static RegistryKey Get32BitOr64BitRegistryKey(string keyString, RegistryHive hive, bool writeable = false)
        {
            return Get32BitRegistryKey(keyString, hive, writeable) ?? Get64BitRegistryKey(keyString, hive, writeable);
        }

        public static RegistryKey Get32BitOr64BitRegistryKey(string keyString, string startsWith, RegistryHive hive, bool writeable = false)
        {
            return Get32BitRegistryKey(keyString, startsWith, hive, writeable) ?? Get64BitRegistryKey(keyString, startsWith, hive, writeable);
        }

        /// <summary>
        /// Unlike the list overloads, each entry is tried in both views before the next entry is
        /// tried, and writeable is passed through.
        /// </summary>
        public static RegistryKey Get32BitOr64BitRegistryKey(Dictionary<string, RegistryHive> keysToBeChecked, bool writeable = false)
        {
            foreach (var keyToBeChecked in keysToBeChecked)
            {
                var key = Get32BitOr64BitRegistryKey(keyToBeChecked.Key, keyToBeChecked.Value, writeable);
                if (key != null)
                {
                    return key;
                }
            }

            return null;
        }

        public static RegistryKey Get32BitRegistryKey(string keyString, RegistryHive hive, bool writeable = false)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32))
            {
                return baseKey.OpenSubKey(keyString, writeable);
            }
        }

        /// <summary>
        /// Returns the first child of keyString whose name starts with startsWith, looked up in the
        /// 32-bit view.
        /// </summary>
        public static RegistryKey Get32BitRegistryKey(string keyString, string startsWith, RegistryHive hive, bool writeable = false)
        {
            return GetSubKeyStartsWith(keyString, startsWith, hive, RegistryView.Registry32, writeable);
        }

        public static RegistryKey Get64BitRegistryKey(string keyString, RegistryHive hive, bool writeable = false)
        {
            // A 32-bit operating system has no 64-bit view; a 32-bit process on a 64-bit system
            // still reads it.
            if (!Environment.Is64BitOperatingSystem)
            {
                return null;
            }

            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
            {
                return baseKey.OpenSubKey(keyString, writeable);
            }
        }

        public static RegistryKey Get64BitRegistryKey(string keyString, string startsWith, RegistryHive hive, bool writeable = false)
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                return null;
            }

            return GetSubKeyStartsWith(keyString, startsWith, hive, RegistryView.Registry64, writeable);
        }

        /// <summary>
        /// Null covers both a missing keyString and the case where no child matches. The base and
        /// parent keys are disposed here, and only the matched child is returned open.
        /// </summary>
        private static RegistryKey GetSubKeyStartsWith(string keyString, string startsWith, RegistryHive hive, RegistryView view, bool writeable)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                using (var mainKey = baseKey.OpenSubKey(keyString, writeable))
                {
                    if (mainKey != null)
                    {
                        // Matching is case-sensitive and takes the first name in GetSubKeyNames
                        // order, so with the children Foo1 and Foo2 and the prefix Foo, whichever
                        // is enumerated first is opened.
                        var subKeyName = mainKey.GetSubKeyNames().FirstOrDefault(x => x.StartsWith(startsWith));
                        if (subKeyName != null)
                        {
                            // The child key is opened with the same writeable flag as mainKey.
                            return mainKey.OpenSubKey(subKeyName, writeable);
                        }
                    }
                }
            }

            return null;
        }
    }
}
