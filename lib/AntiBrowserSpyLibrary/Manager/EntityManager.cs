using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AntiBrowserSpyLibrary.Manager
{
    /// <summary>
    /// The registry of the browser and Google program entities. The legacy programs reach theirs
    /// through the static Instance, the current programs through LibraryManager.Instance; both
    /// are built when first asked for.
    /// </summary>
    public class EntityManager
    {
        private static readonly BrowserType[] _browserTypes =
        {
            BrowserType.GoogleChrome, BrowserType.Firefox, BrowserType.Edge, BrowserType.Opera, BrowserType.Brave, BrowserType.Vivaldi, BrowserType.Yandex
        };

        private readonly Lazy<List<BrowserEntity>> _browser =
            new Lazy<List<BrowserEntity>>(() => _browserTypes.Select(t => new BrowserEntity(t, LibraryStorage.CreateBrowser(t))).ToList());

        private readonly Lazy<List<GoogleEntity>> _googleProducts =
            new Lazy<List<GoogleEntity>>(() => new[] { GoogleType.GoogleEarth, GoogleType.Toolbar }.Select(t => new GoogleEntity(t)).ToList());

        /// <summary>
        /// The entities of the legacy programs.
        /// </summary>
        public static Entities.EntityRegistry Instance => Entities.EntityRegistry.Instance;

        /// <summary>
        /// One entity per browser the programs name, Google Chrome first. Only Chrome has a model;
        /// the others are not installed.
        /// </summary>
        public IEnumerable<BrowserEntity> Browser => _browser.Value;

        public IEnumerable<GoogleEntity> GoogleProducts => _googleProducts.Value;

        /// <summary>
        /// Null for a browser without an entity.
        /// </summary>
        public BrowserEntity GetBrowserByType(BrowserType browserType)
        {
            return _browser.Value.FirstOrDefault(b => b.BrowserType == LibraryStorage.Canonical(browserType));
        }

        public bool IsBrowserActive(BrowserType browserType)
        {
            return InstallManager.IsBrowserActive(browserType);
        }
    }
}
