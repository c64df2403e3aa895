using AntiBrowserSpyLibrary.Utils;
using System.Windows.Controls;

namespace AntiBrowserSpyLibrary.BrowserMask
{
    /// <summary>
    /// One entry of the browser mask's activity list: the browser, what happened and its icon.
    /// </summary>
    public class ActionItem
    {
        public ActionItem(BrowserType browserType, string text, UserControl icon)
        {
            BrowserType = browserType;
            Text = text;
            Icon = icon;
        }

        public BrowserType BrowserType { get; }

        public string Text { get; }

        public UserControl Icon { get; }
    }
}
