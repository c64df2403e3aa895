/*
 * Runs the radar's tray icon: it builds a three-item context menu, switches the icon and tooltip
 * between three states, and starts the launcher on request. InitIcons stores the icons under the
 * keys QuickLaunch, Warning and Working, and the SetIconTo methods pass those same keys to the
 * base class. Menu and double-click actions go through StartGClean, which posts the launch to the
 * UI dispatcher. Exit closes the main view model, and Close shuts the whole application down after
 * the base service has closed.
 */
using GClean.Commons.Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using AbDefault;
using AbLanguage;
using AbLog.Commons.Interfaces;
using AbNotification;
using AbCommons.Helper;
using GRadar.ViewModel.ViewModels;
using AbCommons.Models;
using System.Diagnostics;
using System.Threading;

namespace GRadar.Service
{
    public class GRadarNotificationService : NotificationService
    {
        /// <summary>
        /// Used in this class only by the Exit menu item, to close the main view model.
        /// </summary>
        private readonly GRadarBaseViewModel _gRadarBaseViewModel = null;

        public GRadarNotificationService(GRadarBaseViewModel gRadarBaseViewModel, NotificationManager notificationManager, IAbLog log, AppInformation appInformation, Language language, Dictionary<string, string> translationKeys) : base(log, notificationManager, appInformation, language, translationKeys, true)
        {
            _gRadarBaseViewModel = gRadarBaseViewModel;
        }

        protected override ContextMenu CreateContextMenu()
        {
            ContextMenu trayMenu = new ContextMenu();

            // Headers are looked up through the injected key map; the Configure and Exit texts are
            // format strings filled with _appName.
            MenuItem showGCleanMenuItem = new MenuItem { Header = _language.GetTranslation(_translationKeys["ShowMenuItemString"]) };
            // Show starts the launcher without arguments and Configure starts it on its
            // configuration page; both go through StartGClean.
            showGCleanMenuItem.Click += (e, s) => { StartGClean(false); };

            MenuItem configureMenuItem = new MenuItem { Header = string.Format(_language.GetTranslation(_translationKeys["ConfigureMenuItemString"]), _appName) };
            configureMenuItem.Click += (e, s) => { StartGClean(true); };

            MenuItem exitMenuItem = new MenuItem { Header = string.Format(_language.GetTranslation(_translationKeys["ExitMenuItemString"]), _appName) };
            // BeginInvoke queues the close on the UI thread, so the click handler returns before
            // the view model shuts down.
            exitMenuItem.Click += (e, s) => { Application.Current.Dispatcher.BeginInvoke((ThreadStart)(() => { _gRadarBaseViewModel.Close(); })); };

            trayMenu.Items.Add(showGCleanMenuItem);
            trayMenu.Items.Add(configureMenuItem);
            trayMenu.Items.Add(exitMenuItem);

            return trayMenu;
        }

        public override void Close()
        {
            // The base close runs before Shutdown, so its cleanup happens while the application is
            // still running.
            base.Close();
            Application.Current.Shutdown();
        }

        public void SetIconToOk()
        {
            // Invoke blocks the caller until the UI thread has swapped the icon, so these methods
            // can be called from worker threads; the key passed must match one added in InitIcons.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var toolTip = AbstractApplication.Language.GetTranslation("GClean.TrayIcon.ToolTip.Active");
                UpdateIconAndToolTip(toolTip, "QuickLaunch");
            });
        }

        public void SetIconToWarning()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                var toolTip = AbstractApplication.Language.GetTranslation("GClean.TrayIcon.ToolTip.Warning");
                UpdateIconAndToolTip(toolTip, "Warning");
            });
        }

        public void SetIconToWorking()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                var toolTip = AbstractApplication.Language.GetTranslation("GClean.TrayIcon.ToolTip.Working");
                UpdateIconAndToolTip(toolTip, "Working");
            });
        }

        /// <summary>
        /// Double-clicking the tray icon opens the launcher on its configuration page, the same as
        /// the Configure item.
        /// </summary>
        protected override void DoubleClick(object obj)
        {
            StartGClean(true);
        }

        protected override void InitIcons()
        {
            // Each call starts a fresh map. An icon whose resource stream comes back null is
            // skipped, and its key is then absent.
            _iconHandles = new Dictionary<string, Icon>();

            var resourceInfo = Application.GetResourceStream(new Uri("pack://application:,,,/GRadar;component/Resources/Icons/gradar-gruen.ico"));
            if (resourceInfo != null)
            {
                var iconStream = resourceInfo.Stream;
                // The icon is sized to the system's small icon dimensions.
                _iconHandles.Add("QuickLaunch", new Icon(iconStream, System.Windows.Forms.SystemInformation.SmallIconSize));
            }

            resourceInfo = Application.GetResourceStream(new Uri("pack://application:,,,/GRadar;component/Resources/Icons/gradar-rot.ico"));
            if (resourceInfo != null)
            {
                var iconStream = resourceInfo.Stream;
                _iconHandles.Add("Warning", new Icon(iconStream, System.Windows.Forms.SystemInformation.SmallIconSize));
            }

            resourceInfo = Application.GetResourceStream(new Uri("pack://application:,,,/GRadar;component/Resources/Icons/gradar-gelb.ico"));
            if (resourceInfo != null)
            {
                var iconStream = resourceInfo.Stream;
                _iconHandles.Add("Working", new Icon(iconStream, System.Windows.Forms.SystemInformation.SmallIconSize));
            }
        }

        private void StartGClean(bool showConfigurationPage)
        {
            // The launch is queued on the UI dispatcher, so callers return at once, and the
            // launcher path is resolved inside the queued work.
            Application.Current.Dispatcher.BeginInvoke((ThreadStart)(() =>
            {
                var exePath = ApplicationPathHelper.GetAbLauncherPath(AbstractApplication.AppInformation, true, null);
                try
                {
                    // When showConfigurationPage is true the launcher gets "-gradar"; otherwise it
                    // gets an empty argument string.
                    Process.Start(exePath, showConfigurationPage ? "-gradar" : "");
                }
                catch (Exception ex)
                {
                    // A failure to start the process is logged rather than rethrown.
                    _log?.Error($@"Could not start GClean ({exePath}) #2", ex);
                }
            }));
        }
    }
}
