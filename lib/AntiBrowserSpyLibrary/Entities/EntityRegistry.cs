using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;

namespace AntiBrowserSpyLibrary.Entities
{
    /// <summary>
    /// The browsers and Google programs of the legacy programs, one entity each, built with its
    /// counts when first asked for. Reached as EntityManager.Instance.
    /// </summary>
    public class EntityRegistry
    {
        private readonly Dictionary<BrowserType, BrowserEntity> _browsers = new Dictionary<BrowserType, BrowserEntity>();
        private readonly Dictionary<GoogleType, GoogleEntity> _googleProducts = new Dictionary<GoogleType, GoogleEntity>();
        private readonly object _lock = new object();

        private EntityRegistry()
        {
        }

        public static EntityRegistry Instance { get; } = new EntityRegistry();

        public BrowserEntity GetBrowserByType(BrowserType browserType)
        {
            lock (_lock)
            {
                var key = LibraryStorage.Canonical(browserType);
                if (!_browsers.TryGetValue(key, out var entity))
                {
                    entity = new BrowserEntity(browserType, LibraryStorage.CreateBrowser(browserType));
                    _browsers[key] = entity;
                    // The counts check the browser's cleanings, which look the entity up here.
                    entity.RefreshSettingsAndCount();
                    entity.RefreshCleaningsAndCount();
                }

                return entity;
            }
        }

        public GoogleEntity GetGoogleProductByType(GoogleType googleType)
        {
            lock (_lock)
            {
                if (!_googleProducts.TryGetValue(googleType, out var entity))
                {
                    entity = new GoogleEntity(googleType);
                    _googleProducts[googleType] = entity;
                }

                return entity;
            }
        }

        public bool IsBrowserActive(BrowserType browserType)
        {
            return GetBrowserByType(browserType).Browser?.IsActive() ?? false;
        }
    }
}
