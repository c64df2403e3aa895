using AbProcessManager;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;

namespace AntiBrowserSpyLibrary.Models.Setting
{
    /// <summary>
    /// A switch of the whole suite: GRadar is whether the GRadar program (GRadar.exe beside this
    /// program) runs, GRadarAutoStart whether it starts at logon through the "GRadar" value of
    /// the current user's Run key. A successful switch is kept as the preferred value.
    /// </summary>
    public class GlobalSetting : BaseSuggestion<bool>
    {
        private const string _gRadar = "GRadar";

        public GlobalSetting(GlobalSettingType settingType)
            : base(settingType.ToString(), "PreferredGlobalSetting." + settingType)
        {
            SettingType = settingType;
        }

        public event ValueChangedDelegate<bool> ValueChanged;

        public event ValueChangedDelegate<bool> PreferenceValueChanged
        {
            add { PreferredValueChanged += value; }
            remove { PreferredValueChanged -= value; }
        }

        public GlobalSettingType SettingType { get; }

        public bool Value { get; private set; }

        public bool IsSetToPreferredValue => Value == PreferredValue;

        private static string GRadarPath => Path.Combine(AppContext.BaseDirectory, _gRadar + ".exe");

        public override bool GetDefaultPreferredValue()
        {
            return false;
        }

        /// <summary>
        /// With log the value is written to the engine's log.
        /// </summary>
        public void Refresh(bool log)
        {
            var oldValue = Value;
            Value = SettingType == GlobalSettingType.GRadar
                ? ProcessChecker.IsActive(_gRadar)
                : AutostartHelper.IsAutoStartEnabledXP(_gRadar, RegistryHive.CurrentUser);
            if (log)
            {
                LibraryStorage.Log.Info($"{SettingType} is {Value}");
            }

            if (oldValue != Value)
            {
                ValueChanged?.Invoke(this, oldValue, Value);
            }
        }

        /// <summary>
        /// Starts or ends GRadar, or writes or removes its autostart entry; false when that
        /// failed.
        /// </summary>
        public bool Toggle(bool value)
        {
            try
            {
                if (SettingType == GlobalSettingType.GRadarAutoStart)
                {
                    AutostartHelper.SetStartupXP(_gRadar, GRadarPath, value, string.Empty, RegistryHive.CurrentUser);
                }
                else if (value)
                {
                    Process.Start(GRadarPath)?.Dispose();
                }
                else
                {
                    foreach (var process in Process.GetProcessesByName(_gRadar))
                    {
                        using (process)
                        {
                            process.Kill();
                            process.WaitForExit(5000);
                        }
                    }
                }

                Refresh(false);
            }
            catch (Exception ex)
            {
                LibraryStorage.Log.Error($"Could not switch {SettingType} to {value}", ex);
            }

            if (Value != value)
            {
                return false;
            }

            TogglePreferredValue(value);
            return true;
        }
    }
}
