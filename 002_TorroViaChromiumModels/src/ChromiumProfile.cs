/*
 * Represents one Chromium profile folder. Its constructor builds two per-profile helpers: a cookie
 * provider over the profile's cookie database, and an extension provider over its Preferences
 * file. Extension queries made on the profile are forwarded to that second provider.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using System.Collections.Generic;

namespace TorroVia.Chromium.Models
{
    public class ChromiumProfile : IProfile, IExtensionInfoProvider
    {
        /// <summary>
        /// This public field backs GetBrowserType and is also passed to the extension provider.
        /// </summary>
        public readonly BrowserType _browserType;
        
        public string Name { get; set; }
        public string FullPath { get; set; }
        
        public bool IsDefault { get; set; }
        public bool IsRelative { get; set; }

        public ICookieInformationProvider CookieProvider { get; }

        public IExtensionInfoProvider ExtensionInfoProvider { get; }

        public ChromiumProfile(
            string name,
            string fullPath,
            BrowserType browserType,
            bool isDefault,
            ICytaLin log,
            bool operaSettings
        ) {
            _browserType = browserType;

            Name = name;
            FullPath = fullPath;
            IsDefault = isDefault;
            // Profiles built here always carry an absolute FullPath, so IsRelative starts as
            // false.
            IsRelative = false;

            // Both helpers are built from fullPath at construction time, so later changes to
            // FullPath do not move them.
            CookieProvider = new ChromiumProfileCookieProvider(fullPath, log);
            ExtensionInfoProvider = new ChromiumProfileExtensionInfoProvider(fullPath, _browserType, log, operaSettings);
        }

        public BrowserType GetBrowserType() => _browserType;

        public IEnumerable<string> GetInstalledExtensions() => ExtensionInfoProvider.GetInstalledExtensions();

        string IExtensionInfoProvider.GetExtensionName(string extensionId) => ExtensionInfoProvider.GetExtensionName(extensionId);

        bool IExtensionInfoProvider.IsExtensionInstalled(string extensionId) => ExtensionInfoProvider.IsExtensionInstalled(extensionId);

        bool IExtensionInfoProvider.IsExtensionActive(string extensionId) => ExtensionInfoProvider.IsExtensionActive(extensionId);
    }
}
