using TorroVia.Core.Interfaces;

namespace TorroVia.Chromium.Interfaces
{
    /// <summary>
    /// A browser with a "Local State" file, which lists its profiles and holds browser-wide
    /// settings.
    /// </summary>
    public interface ILocalStateProvider
    {
        ISettingFile GetLocalStateFile();
    }
}
