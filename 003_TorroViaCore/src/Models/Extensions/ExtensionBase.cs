/*
 * Represents one extension by its id and type, and its state comes from a list of info providers.
 * IsActive and IsInstalled are true when any provider reports so. GetName takes the name from the
 * first provider that reports the extension installed. The browser type comes from the first
 * provider, so the list must be non-empty for GetBrowserType.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Extensions
{
    public class ExtensionBase : IExtension
    {
        private readonly string _id;
        private readonly ExtensionType _extensionType;
        private readonly List<IExtensionInfoProvider> _providers;


        public ExtensionBase(ExtensionType extensionType, string id, List<IExtensionInfoProvider> providers)
        {
            _id = id;
            _extensionType = extensionType;

            _providers = providers;

        }
        public string GetName()
        {
            if (IsInstalled())
            {
                // The IsInstalled check above means this finds a provider whenever the installed
                // state does not change in between. Otherwise it returns null, the same as when
                // nothing is installed.
                return _providers.Where(b => b.IsExtensionInstalled(_id)).Select(x => x.GetExtensionName(_id)).FirstOrDefault();
            }
            return null;
        }

        public List<IExtensionInfoProvider> GetProviders()
        {
            // Returns the same list instance that was passed in, not a copy, so changes by the
            // caller are seen here.
            return _providers;
        }

        public BrowserType GetBrowserType()
        {
            // An empty provider list makes this throw ArgumentOutOfRangeException.
            return _providers[0].GetBrowserType();
        }

        public ExtensionType GetExtensionType()
        {
            return _extensionType;
        }

        public string GetId()
        {
            return _id;
        }

        public bool IsActive()
        {
            return _providers.Any(b => b.IsExtensionActive(_id));
        }

        public bool IsInstalled()
        {
            return _providers.Any(b => b.IsExtensionInstalled(_id));
        }
    }
}
