/*
 * Adapts an IBrowser for a view. Each property reads the wrapped browser again on every access,
 * and the two methods pass close and unmask requests straight through to it.
 */
using GClean.Commons.Controls.Icons;
using System.Windows.Controls;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;

namespace GRadar.Model
{
    /// <summary>
    /// Wraps one browser for display. Name and BrowserType both come from the browser's BrowserType.
    /// </summary>
    public class BrowserModel
    {
        #region Properties
        private readonly IBrowser _browser;
        public string Name => _browser.BrowserType.ToString();
        /// <summary>
        /// A new Chrome control is created on each read, whatever the browser type is.
        /// </summary>
        public UserControl Icon => new Chrome();
        public BrowserType BrowserType => _browser.BrowserType;
        public bool IsActive => _browser.IsActive();
        public ISetting Setting { get; set; }
        #endregion

        #region Constructor
        public BrowserModel(IBrowser browser)
        {
            _browser = browser;
        }
        #endregion

        #region Methods
        public void CloseBrowser()
        {
            _browser.CloseBrowser();
        }

        /// <summary>
        /// Asks the browser, through its IAnonymize side, to turn user-agent masking off, and
        /// returns what that call reports.
        /// </summary>
        public bool Deanonymize()
        {
            return (_browser as IAnonymize).SetUserAgentAnonymized(false);
        }
        #endregion
    }
}
