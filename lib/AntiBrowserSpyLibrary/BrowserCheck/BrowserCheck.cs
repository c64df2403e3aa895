using AntiBrowserSpyLibrary.BrowserMask;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AntiBrowserSpyLibrary.BrowserCheck
{
    /// <summary>
    /// Watches the privacy settings of browsers: when it starts and whenever a watched browser
    /// closes (it may have changed its settings while it ran), a browser with settings off their
    /// preferred values is reported: to the legacy programs through ActionRequired, to the
    /// current ones through BrowserCheckRequired.
    /// </summary>
    public class BrowserCheck
    {
        public delegate void BrowserEntityDelegate(BrowserEntity browserEntity);

        private readonly List<BrowserType> _browserTypes;
        private readonly BrowserObserver _browserObserver;

        public BrowserCheck(List<BrowserType> browserTypes)
            : this(new BrowserObserver(browserTypes))
        {
        }

        public BrowserCheck(BrowserObserver browserObserver)
        {
            _browserTypes = browserObserver.BrowserTypes;
            _browserObserver = browserObserver;
            _browserObserver.BrowserClosedDetected += Check;
        }

        public event BrowserEntityDelegate ActionRequired;

        public event EventHandler<Models.BrowserEntity> BrowserCheckRequired;

        public void Start()
        {
            _browserObserver.Start();
            Task.Run(() => _browserTypes.ForEach(t =>
            {
                if (!InstallManager.IsBrowserActive(t))
                {
                    Check(t);
                }
            }));
        }

        public void Stop()
        {
            _browserObserver.Stop();
        }

        public bool IsActive()
        {
            return _browserObserver.IsActive;
        }

        private void Check(BrowserType browserType)
        {
            if (ActionRequired != null)
            {
                var browser = EntityManager.Instance.GetBrowserByType(browserType);
                browser.RefreshSettingsAndCount();
                if (browser.WrongSettingsCount > 0)
                {
                    ActionRequired?.Invoke(browser);
                }
            }

            if (BrowserCheckRequired != null)
            {
                // GClean may have changed the preferred values since this program read them.
                foreach (var setting in SuggestionManager.BaseSettings)
                {
                    setting.RefreshPreferredValue();
                }

                var entity = LibraryManager.Instance.EntityManager.GetBrowserByType(browserType);
                entity?.Profiles.ForEach(p => p.RefreshSettings());
                if (entity?.WrongSettingsCount > 0)
                {
                    BrowserCheckRequired?.Invoke(this, entity);
                }
            }
        }
    }
}
