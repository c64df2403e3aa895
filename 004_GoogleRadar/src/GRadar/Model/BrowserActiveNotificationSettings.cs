/*
 * Carries the options for a browser-active notification: which browsers it concerns, its title and
 * text, and which of its buttons and checkbox are shown.
 */
using System.Collections.Generic;
using TorroVia.Core.Interfaces;

namespace GRadar.Model
{
    public class BrowserActiveNotificationSettings
    {
        public IEnumerable<IBrowser> Browsers { get; set; }
        public string AppName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// StealthBrowserService copies its own closeAppAfter argument here and also acts on that
        /// flag itself once the user has answered.
        /// </summary>
        public bool CloseAppAfter { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ShowCloseBrowserButton { get; set; }
        public bool ShowIgnoreBrowserButton { get; set; }
        public bool ShowSkipBrowserButton { get; set; }
        public bool ShowCancelButton { get; set; }
    }
}
