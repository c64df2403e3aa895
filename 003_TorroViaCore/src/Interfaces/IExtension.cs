/*
 * Describes one browser extension: its id, name, type, owning browser, installed and active state,
 * and its info providers.
 */
using TorroVia.Core.Enums;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface IExtension
    {
        string GetId();

        ExtensionType GetExtensionType();

        BrowserType GetBrowserType();

        List<IExtensionInfoProvider> GetProviders();

        bool IsInstalled();

        bool IsActive();

        string GetName();
    }
}
