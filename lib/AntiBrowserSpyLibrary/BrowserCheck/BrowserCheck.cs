using AntiBrowserSpyLibrary.BrowserMask;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AntiBrowserSpyLibrary.BrowserCheck
{
    /// <summary>
    /// Watches the privacy settings of browsers: when it starts and whenever a watched browser
    /// closes (it may have changed its settings while it ran), a browser with settings off their
    /// preferred values is reported.
    /// </summary>
    public class BrowserCheck
    {
        public delegate void BrowserEntityDelegate(BrowserEntity browserEntity);

        private readonly List<BrowserType> _browserTypes;
        private readonly BrowserObserver _browserObserver;

        public BrowserCheck(List<BrowserType> browserTypes)
        {
            _browserTypes = browserTypes;
            _browserObserver = new BrowserObserver(browserTypes);
            _browserObserver.BrowserClosedDetected += Check;
        }

        public event BrowserEntityDelegate ActionRequired;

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

        private void Check(BrowserType browserType)
        {
            var browser = EntityManager.Instance.GetBrowserByType(browserType);
            browser.RefreshSettingsAndCount();
            if (browser.WrongSettingsCount > 0)
            {
                ActionRequired?.Invoke(browser);
            }
        }
    }
}
