using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AbCommons.Models;
using AbLanguage;
using Forms = System.Windows.Forms;

namespace AbNotification
{
    /// <summary>
    /// The tray icon of a program that lives in the tray: its icons by key with a tooltip, its
    /// menu on a right click, a double click, and the notifications shown above the tray. A
    /// program derives from it to build the menu, load the icons and answer the double click.
    /// </summary>
    public abstract class NotificationService
    {
        protected readonly IAbLog _log;
        protected readonly Language _language;
        protected readonly Dictionary<string, string> _translationKeys;
        protected readonly string _appName;
        protected Dictionary<string, Icon> _iconHandles = new Dictionary<string, Icon>();

        private readonly NotificationManager _notificationManager;
        private readonly Forms.NotifyIcon _notifyIcon;

        /// <summary>
        /// translationKeys names the texts: "AppNameString" the program's name, and
        /// "StartNotificationString" the balloon shown at start when showStartNotification is set.
        /// The icon starts with the first icon loaded and the program's name as tooltip.
        /// </summary>
        protected NotificationService(IAbLog log, NotificationManager notificationManager, AppInformation appInformation, Language language,
            Dictionary<string, string> translationKeys, bool showStartNotification)
        {
            _log = log;
            _notificationManager = notificationManager;
            _language = language;
            _translationKeys = translationKeys;
            _appName = language.GetTranslation(translationKeys["AppNameString"]);
            InitIcons();

            var contextMenu = CreateContextMenu();
            _notifyIcon = new Forms.NotifyIcon { Icon = _iconHandles.Values.FirstOrDefault(), Text = appInformation.AppName, Visible = true };
            _notifyIcon.MouseUp += (s, e) => contextMenu.IsOpen = e.Button == Forms.MouseButtons.Right;
            _notifyIcon.MouseDoubleClick += (s, e) => DoubleClick(e);
            if (showStartNotification)
            {
                _notifyIcon.ShowBalloonTip(5000, _appName, language.GetTranslation(translationKeys["StartNotificationString"]), Forms.ToolTipIcon.Info);
            }
        }

        protected abstract ContextMenu CreateContextMenu();

        protected abstract void DoubleClick(object obj);

        /// <summary>
        /// Fills _iconHandles; called from the constructor.
        /// </summary>
        protected abstract void InitIcons();

        /// <summary>
        /// Takes the icon and the notifications away.
        /// </summary>
        public virtual void Close()
        {
            _notificationManager.Clear();
            _notifyIcon.Dispose();
        }

        /// <summary>
        /// Shows the icon loaded under iconKey (an unknown key keeps the icon) with the tooltip; on
        /// the GUI thread.
        /// </summary>
        protected void UpdateIconAndToolTip(string toolTip, string iconKey)
        {
            if (_iconHandles.TryGetValue(iconKey, out var icon))
            {
                _notifyIcon.Icon = icon;
            }

            _notifyIcon.Text = toolTip;
        }

        /// <summary>
        /// Without a duration the notification stays until it is closed. On the GUI thread.
        /// </summary>
        public void ShowNotification(FrameworkElement notification, int durationMs = 0)
        {
            _notificationManager.Show(notification, durationMs);
        }

        public void ClearCurrentNotification()
        {
            _notificationManager.CloseCurrent();
        }
    }
}
