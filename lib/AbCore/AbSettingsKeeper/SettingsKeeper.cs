using AbSettingsKeeper.Managers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace AbSettingsKeeper
{
    /// <summary>
    /// Keeps a program's values between runs, as invariant text: in the registry under
    /// Software\Obrotia\&lt;appName&gt;[\&lt;settingsName&gt;], or in the XML file
    /// Obrotia\&lt;appName&gt;\&lt;settingsName&gt;.xml of the application data folder. The
    /// values are read once; every change is written at once.
    /// </summary>
    public class SettingsKeeper
    {
        private readonly ISettingsManager _manager;
        private readonly IDictionary<string, string> _values;
        private readonly object _lock = new object();

        public SettingsKeeper(ManagerType managerType, string appName, bool perUser)
            : this(managerType, null, appName, perUser)
        {
        }

        /// <summary>
        /// perUser keeps the values for the current user (HKCU, %APPDATA%); otherwise they are
        /// kept for all users (HKLM, %PROGRAMDATA%). RegistryHKCU is always per user.
        /// </summary>
        public SettingsKeeper(ManagerType managerType, string settingsName, string appName, bool perUser)
        {
            var keyPath = @"Software\Obrotia\" + appName + (settingsName == null ? string.Empty : @"\" + settingsName);
            switch (managerType)
            {
                case ManagerType.Registry:
                    _manager = new RegistryManager(perUser ? Registry.CurrentUser : Registry.LocalMachine, keyPath);
                    break;
                case ManagerType.RegistryHKCU:
                    _manager = new RegistryManager(Registry.CurrentUser, keyPath);
                    break;
                case ManagerType.XML:
                    var folder = Environment.GetFolderPath(perUser ? Environment.SpecialFolder.ApplicationData : Environment.SpecialFolder.CommonApplicationData);
                    _manager = new XmlManager(Path.Combine(folder, "Obrotia", appName ?? string.Empty, (settingsName ?? "settings") + ".xml"));
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(managerType), managerType, "Unknown manager type");
            }

            _values = _manager.Load();
        }

        /// <summary>
        /// Null when the key is not stored.
        /// </summary>
        public SettingsEntry GetEntry(string key)
        {
            lock (_lock)
            {
                return _values.TryGetValue(key, out var value) ? new SettingsEntry(key, value) : null;
            }
        }

        /// <summary>
        /// The stored value converted to T, or defaultValue when the key is not stored or its
        /// text does not convert.
        /// </summary>
        public T GetValue<T>(string key, T defaultValue)
        {
            var entry = GetEntry(key);
            if (entry?.Value == null)
            {
                return defaultValue;
            }

            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(entry.Value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Dates are kept in round-trip form, everything else as invariant text.
        /// </summary>
        public void SetEntry(string key, object value)
        {
            var text = value is DateTime date ? date.ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            lock (_lock)
            {
                _manager.Write(key, text);
                _values[key] = text;
            }
        }

        public void RemoveEntry(string key)
        {
            lock (_lock)
            {
                _manager.Remove(key);
                _values.Remove(key);
            }
        }
    }
}
