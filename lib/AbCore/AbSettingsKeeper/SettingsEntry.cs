using System;
using System.Globalization;

namespace AbSettingsKeeper
{
    /// <summary>
    /// One stored value, as text and, where the text is a date, as a date.
    /// </summary>
    public class SettingsEntry
    {
        public SettingsEntry(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }

        /// <summary>
        /// Null when the value is not a date.
        /// </summary>
        public DateTime? DateValue =>
            DateTime.TryParse(Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date) ? date : (DateTime?)null;
    }
}
