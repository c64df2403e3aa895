/*
 * Lets a browser report whether preference sync is on and turn it off.
 */
using TorroVia.Core.Enums;

namespace TorroVia.Core.Interfaces
{
    public interface IPreferencesSyncable
    {
        BrowserType BrowserType { get; }

        bool IsPreferencesSyncEnabled();

        bool DisablePreferencesSync();
    }
}
