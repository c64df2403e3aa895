using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.BrowserMask
{
    /// <summary>
    /// The browser mask: whenever an observed browser closes, the user-agent switch is put on its
    /// launch commands again, so its next start goes out disguised.
    /// </summary>
    public class BrowserSettingsChanger
    {
        public event BrowserObserver.BrowserTypeDelegate BrowserAnonymized;

        /// <summary>
        /// While false, closed browsers are left as they are.
        /// </summary>
        public bool Active { get; set; } = true;

        public void RegisterEvents(BrowserObserver browserObserver)
        {
            browserObserver.BrowserClosedDetected += Anonymize;
        }

        private void Anonymize(BrowserType browserType)
        {
            if (Active && SettingManager.SetUserAgentSetting(browserType, true))
            {
                BrowserAnonymized?.Invoke(browserType);
            }
        }
    }
}
