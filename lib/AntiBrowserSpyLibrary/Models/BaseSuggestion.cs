using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils.Delegates;
using System.Collections.Generic;

namespace AntiBrowserSpyLibrary.Models
{
    /// <summary>
    /// What a setting or cleaning suggestion is at type level: language keys named after the type
    /// (the callers prefix them) and the value the user prefers, kept in the engine's preferences
    /// beside its default.
    /// </summary>
    public abstract class BaseSuggestion<T>
    {
        private readonly string _name;
        private readonly string _preferenceKey;

        internal BaseSuggestion(string name, string preferenceKey)
        {
            _name = name;
            _preferenceKey = preferenceKey;
        }

        public event ValueChangedDelegate<T> PreferredValueChanged;

        public string Title => _name;

        public string Description => _name + ".Description";

        public string LongDescription => _name + ".LongDescription";

        public T PreferredValue => LibraryStorage.Preferences.GetValue(_preferenceKey, GetDefaultPreferredValue());

        public abstract T GetDefaultPreferredValue();

        /// <summary>
        /// Whether the user chose a value other than the default.
        /// </summary>
        public bool IsUserPreferredValue()
        {
            return !EqualityComparer<T>.Default.Equals(PreferredValue, GetDefaultPreferredValue());
        }

        /// <summary>
        /// Stores the value the user prefers.
        /// </summary>
        public void TogglePreferredValue(T value)
        {
            var oldValue = PreferredValue;
            LibraryStorage.Preferences.SetEntry(_preferenceKey, value);
            OnPreferredValueChanged(oldValue);
        }

        /// <summary>
        /// Reads the stored preferences again, as GClean and GRadar share them.
        /// </summary>
        public void RefreshPreferredValue()
        {
            var oldValue = PreferredValue;
            LibraryStorage.ReloadPreferences();
            OnPreferredValueChanged(oldValue);
        }

        public override string ToString()
        {
            return _name;
        }

        private void OnPreferredValueChanged(T oldValue)
        {
            var newValue = PreferredValue;
            if (!EqualityComparer<T>.Default.Equals(oldValue, newValue))
            {
                PreferredValueChanged?.Invoke(this, oldValue, newValue);
            }
        }
    }
}
