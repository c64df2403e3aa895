using AntiBrowserSpyLibrary.Utils.Delegates;
using System;

namespace AntiBrowserSpyLibrary.Models.Setting
{
    /// <summary>
    /// One setting in one place (a browser profile or a Google program): its value and whether
    /// that is the preferred one.
    /// </summary>
    public abstract class SettingState
    {
        private readonly Func<bool> _read;
        private readonly Func<bool, bool> _write;

        internal SettingState(BaseSetting baseSetting, Func<bool> read, Func<bool, bool> write)
        {
            BaseSetting = baseSetting;
            _read = read;
            _write = write;
            Value = read();
        }

        public event ValueChangedDelegate<bool> ValueChanged;

        public BaseSetting BaseSetting { get; }

        public bool Value { get; private set; }

        public bool IsSetToPreferredValue => Value == BaseSetting.PreferredValue;

        public void Refresh()
        {
            var oldValue = Value;
            Value = _read();
            if (oldValue != Value)
            {
                ValueChanged?.Invoke(this, oldValue, Value);
            }
        }

        /// <summary>
        /// False when the value could not be written, as while the browser runs.
        /// </summary>
        public bool Toggle(bool value)
        {
            var written = _write(value);
            Refresh();
            return written;
        }
    }
}
