/*
 * Combines one base setting across all profiles of a browser entity, finding the matching profile
 * settings by BaseSetting on each read. On CountsRefreshed it compares the recomputed value with
 * the cached one and raises ValueChanged only when they differ. PreferredValueChanged is forwarded
 * to the base setting, and Toggle writes to every profile in turn.
 */
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using System.Collections.Generic;
using System.Linq;

namespace AntiBrowserSpyLibrary.Models.Setting
{
    /// <summary>
    /// One setting over all profiles of a browser: on when it is on in any profile, set to the
    /// preferred value when it is in every profile.
    /// </summary>
    public class MergedBrowserSetting
    {
        private readonly BrowserEntity _browserEntity;
        private readonly BaseSetting _baseSetting;
        private bool _value;

        internal MergedBrowserSetting(BrowserEntity browserEntity, BaseSetting baseSetting)
        {
            _browserEntity = browserEntity;
            _baseSetting = baseSetting;
            // _value starts false, so the first refresh raises ValueChanged when any profile
            // already has the setting on.
            browserEntity.CountsRefreshed += () =>
            {
                var oldValue = _value;
                _value = Value;
                if (oldValue != _value)
                {
                    ValueChanged?.Invoke(this, oldValue, _value);
                }
            };
        }

        public event ValueChangedDelegate<bool> ValueChanged;

        public event ValueChangedDelegate<bool> PreferredValueChanged
        {
            add { _baseSetting.PreferredValueChanged += value; }
            remove { _baseSetting.PreferredValueChanged -= value; }
        }

        public BrowserType BrowserType => _browserEntity.BrowserType;

        public BrowserSettingType SettingType => _baseSetting.BrowserSettingType;

        public string Title => _baseSetting.Title;

        public string Description => _baseSetting.Description;

        public string LongDescription => _baseSetting.LongDescription;

        /// <summary>
        /// Example: false, true and false across three profiles give true, and no profiles give
        /// false.
        /// </summary>
        public bool Value => Settings.Any(s => s.Value);

        public bool PreferredValue => _baseSetting.PreferredValue;

        public bool IsUserPreferredValue => _baseSetting.IsUserPreferredValue();

        /// <summary>
        /// True for a browser with no profiles, as All over an empty sequence is true.
        /// </summary>
        public bool IsSetToPreferredValue => Settings.All(s => s.IsSetToPreferredValue);

        /// <summary>
        /// Recomputed on every access and matched by reference to the same BaseSetting, so profiles
        /// added to the entity are included.
        /// </summary>
        private IEnumerable<BrowserSetting> Settings => _browserEntity.Profiles.SelectMany(p => p.Settings).Where(s => s.BaseSetting == _baseSetting);

        public void Refresh()
        {
            foreach (var setting in Settings)
            {
                setting.Refresh();
            }
        }

        /// <summary>
        /// Sets the value in every profile; nothing changes while the browser runs.
        /// </summary>
        public void Toggle(bool value)
        {
            // The boolean results of the profile toggles are not collected, so this method reports
            // nothing about which profiles changed.
            foreach (var setting in Settings)
            {
                setting.Toggle(value);
            }
        }
    }
}
