/*
 * A browser settings file: its path, encoding, content, a ContentLoaded flag and LoadContent,
 * which returns the content as a string. Typed reads each take a fallback value; there are also
 * array reads and removals, setting removal, and bool, int and string writes that return a bool.
 * Long values can be read but not written through this interface.
 */
using System.Collections.Generic;
using System.Text;

namespace TorroVia.Core.Interfaces
{
    public interface ISettingFile
    {
        string FullPath { get; }
        string Content { get; }
        Encoding Encoding { get; }
        bool ContentLoaded { get; }
        string LoadContent();
        bool ReadBoolSetting(string settingName, bool fallbackValue);
        int ReadIntSetting(string settingName, int fallbackValue);
        long ReadLongSetting(string settingName, long fallbackValue);
        string ReadStringSetting(string settingName, string fallbackValue);
        IEnumerable<string> ReadValuesFromArray(string path, string arrayPath);
        bool RemoveValueFromArray(string path, string value);
        bool RemoveSetting(string settingName);
        bool WriteBoolSetting(string settingName, bool value);
        bool WriteIntSetting(string settingName, int value);
        bool WriteStringSetting(string settingName, string value);
    }
}
