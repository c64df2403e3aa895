using System.Collections.Generic;

namespace AbSettingsKeeper.Managers
{
    /// <summary>
    /// Reads and writes the stored values of one SettingsKeeper, as text.
    /// </summary>
    internal interface ISettingsManager
    {
        IDictionary<string, string> Load();

        void Write(string key, string value);

        void Remove(string key);
    }
}
