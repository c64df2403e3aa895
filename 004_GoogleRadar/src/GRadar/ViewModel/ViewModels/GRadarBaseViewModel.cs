/*
 * Watches for Google traces, masks browsers and checks browser settings, with each feature
 * switched by App.GRadarSettings. The constructor builds the notification service, the WinForms
 * timers, a Chrome observer, the traces manager, the browser check and the stealth browser
 * service, then starts only the features whose settings are enabled. A one-second timer runs the
 * 3-second settings poll only while ProcessObserver.IsGoogleCleanActive() is true. That poll swaps
 * the traces manager and starts or stops the traces timer, stealth browser and browser check to
 * match the settings. Trace results arrive through CheckFinished and CleanFinished, which set the
 * tray icon through IconStateChanged and show notifications on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using AbCommons.Extensions;
using AbCommons.Models;
using AbCommons.ViewModels;
using AbLanguage;
using AbLog.Commons.Interfaces;
using AbNotification;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.BrowserCheck;
using AntiBrowserSpyLibrary.BrowserMask;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using GRadar.Model;
using GRadar.Model.Delegates;
using GRadar.Service;
using GRadar.View.Notifications;
using Microsoft.Win32;
using Application = System.Windows.Application;

namespace GRadar.ViewModel.ViewModels
{
    public class GRadarBaseViewModel : BaseViewModel
    {
        private readonly IAbLog _log;
        private readonly GRadarNotificationService _gRadarNotificationService;

        private StealthBrowserService _stealthBrowserService;
        private BrowserCheck _browserCheck;
        private BrowserObserver _browserObserver;
        private GoogleTracesManager _tracesManager;
        
        private Timer _stopProcessObserver;
        private Timer _timerOptimizeRam;
        private Timer _checkGRadarDatabase;
        private Timer _timerCheckForTraces;

        /// <summary>
        /// Raised only by this class, and wired in InitListener to OnIconStateChange, so invoking
        /// it changes the tray icon through the notification service.
        /// </summary>
        public event IconStateDelegate IconStateChanged;

        /// <summary>
        /// Set true by ShowTracesFoundNotification and false by the found notice's CustomClose.
        /// While it is true, ShowTracesExist returns at once and opens no second notice.
        /// </summary>
        public bool GoogleTracesDialogVisible { get; set; }
        /// <summary>
        /// While true, OnCleanFinished ignores every result, so the icon is not changed and no
        /// deleted notice is shown.
        /// </summary>
        public bool GoogleTracesFinishedDialogShown { get; set; }

        #region Members

        /// <summary>
        /// Public; the one-second timer toggles its Active flag, and its ProcessClosed event starts
        /// a traces check.
        /// </summary>
        public readonly ProcessObserver ProcessObserver = new ProcessObserver();
        private readonly List<object> _installedBrowser = new List<object>();
        /// <summary>
        /// Maps the keys passed to the notification service onto language translation keys for the
        /// tray menu and the start notice.
        /// </summary>
        private readonly Dictionary<string, string> _notificationTranslationKeys = new Dictionary<string, string>
        {
            { "ShowMenuItemString",     "GClean.TrayIcon.Open"},
            { "ConfigureMenuItemString","GClean.TrayIcon.Configure"},
            { "ExitMenuItemString",     "GClean.TrayIcon.Close"},
            { "StartNotificationString","GClean.TrayIcon.StartNotification"},
            { "AppNameString",          "GClean.Tab.GRadar"}
        };

        #endregion

        #region Construction

        /// <summary>
        /// Step order matters: the notification service is needed by the stealth browser service,
        /// and every timer and service must exist before the enabled features are started at the
        /// end.
        /// </summary>
        public GRadarBaseViewModel(IAbLog log, AppInformation appInformation, Language language,
            NotificationManager notificationManager)
        {
            _log = log;
            _gRadarNotificationService = new GRadarNotificationService(this, notificationManager, log, appInformation, language, _notificationTranslationKeys);

            SystemEvents.SessionEnding += WindowsSessionEnding;
            
            // InitBrowserObserver must run before InitBrowserCheck, because the browser check is
            // built from _browserObserver.
            InitListener();
            InitTimer();
            InitBrowserObserver();
            InitGoogleTraces();
            InitBrowserCheck();
            InitStealthBrowser();

            // The traces timer is created stopped; from here on, OnGRadarDatabaseTick keeps its
            // running state in step with the setting.
            if (App.GRadarSettings.GoogleTracesEnabled)
            {
                _timerCheckForTraces.Start();
            }

            if (App.GRadarSettings.BrowserMaskEnabled)
            {
                StartStealthBrowser();
            }


            if (App.GRadarSettings.BrowserCheckEnabled)
            {
                _browserCheck.Start();
            }
        }

        #endregion

        /// <summary>
        /// If any browser is still anonymized, only the active-browser notice is shown, with
        /// closeAppAfter set, and the service and notifications stay up. Otherwise the stealth
        /// browser is stopped and the notification service is closed.
        /// </summary>
        public void Close()
        {
            _log?.Debug("Closing GRadarBaseViewModel");

            if (StealthBrowserService.AnonymizedBrowserTypes.Count > 0)
            {
                StopStealthBrowser(true);
            }
            else
            {
                StopStealthBrowser(false);
                _gRadarNotificationService.Close();
            }
        }

        /// <summary>
        /// IconState values other than these three leave the icon unchanged.
        /// </summary>
        private void OnIconStateChange(object sender, IconState iconState)
        {
            switch (iconState)
            {
                case IconState.Default:
                    _gRadarNotificationService.SetIconToOk();
                    break;
                    
                case IconState.Warning:
                    _gRadarNotificationService.SetIconToWarning();
                    break;

                case IconState.Working:
                    _gRadarNotificationService.SetIconToWorking();
                    break;
            }
        }
        
        #region Init

        /// <summary>
        /// Both notification view models raise static events, so this subscription covers every
        /// notice instance they create.
        /// </summary>
        private void InitListener()
        {
            GoogleTracesFoundNotificationViewModel.IconStateChanged += OnIconStateChange;
            GoogleTracesDeletedNotificationViewModel.IconStateChanged += OnIconStateChange;
            IconStateChanged += OnIconStateChange;
        }

        /// <summary>
        /// WinForms Timer intervals are in milliseconds: 1 s for the process check, 60 s for RAM
        /// optimizing and 3 s for the settings poll. The poll timer is not started here;
        /// OnProcessObserverTick starts it.
        /// </summary>
        private void InitTimer()
        {
            _stopProcessObserver = new Timer() { Interval = 1000 };
            _stopProcessObserver.Tick += OnProcessObserverTick;
            _stopProcessObserver.Start();

            _timerOptimizeRam = new Timer() { Interval = 60000 };
            _timerOptimizeRam.Tick += OnOptimizeRamTick;
            _timerOptimizeRam.Start();

            _checkGRadarDatabase = new Timer() { Interval = 3000 };
            _checkGRadarDatabase.Tick += OnGRadarDatabaseTick;
        }

        private void InitBrowserObserver()
        {
            // Only Chrome is observed, so the browser check built from this observer only covers
            // Chrome.
            _browserObserver = new BrowserObserver(new List<BrowserType> { BrowserType.Chrome }, 5000);
        }

        private void InitStealthBrowser()
        {
            _stealthBrowserService = new StealthBrowserService(_log, _gRadarNotificationService);
        }

        private void StartStealthBrowser()
        {
            _log?.Info("Starting StealthBrowser");
            _stealthBrowserService.Start();
        }

        /// <summary>
        /// With closeAppAfter true, only the notice is shown and the service keeps running. The
        /// null-conditional calls let this run before InitStealthBrowser has created the service.
        /// </summary>
        private void StopStealthBrowser(bool closeAppAfter)
        {
            _log?.Info("Stopping StealthBrowser");
            _stealthBrowserService?.ShowAnonymizedBrowserActiveNotification(closeAppAfter);
            
            if(!closeAppAfter)
            {
                _stealthBrowserService?.Stop();
            }
        }
        
        /// <summary>
        /// The setting is in seconds, so a value of 30 gives a 30000 ms timer. WinForms Timer
        /// rejects an interval below 1, so the setting must be at least 1.
        /// </summary>
        private void InitGoogleTraces()
        {
            _tracesManager = new GoogleTracesManager(App.GRadarSettings);

            _timerCheckForTraces = new Timer { Interval = App.GRadarSettings.GoogleTracesInterval * 1000 };
            _timerCheckForTraces.Tick += OnCheckForTracesTick;

            // A closed process starts a check at once, on the thread that raises ProcessClosed,
            // rather than waiting for the next timer tick.
            ProcessObserver.ProcessClosed += OnGoogleProcessClosed;

            _tracesManager.CheckFinished += OnCheckFinished;
            _tracesManager.CleanFinished += OnCleanFinished;
        }

        private void InitBrowserCheck()
        {
            _browserCheck = new BrowserCheck(_browserObserver);
            _browserCheck.BrowserCheckRequired += OnBrowserCheckRequired;
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// With automatic optimizing on, the browser's non-preferred settings are collected and
        /// reset in the background; a null browser or null Profiles does nothing. With it off, a
        /// settings-changed notice is shown that lets the user start the reset.
        /// </summary>
        private void OnBrowserCheckRequired(object sender, BrowserEntity browser)
        {
            if (App.GRadarSettings.BrowserCheckOptimizeAutomatically)
            {
                if (browser != null && browser.Profiles != null)
                {
                    var actualBrowserSettings = new List<BrowserSetting>();

                    foreach (BrowserProfile profile in browser.Profiles)
                    {
                        foreach (BrowserSetting browserSetting in profile.Settings.Where(x =>
                            !x.IsSetToPreferredValue))
                        {
                            // Keeps one entry per browser type and setting type, and the first one
                            // found wins. For example, two Chrome profiles that both leave the
                            // same setting off add a single entry.
                            if (!actualBrowserSettings.Any(x => x.BrowserProfile.BrowserType == browserSetting.BrowserProfile.BrowserType && x.BaseSetting.BrowserSettingType == browserSetting.BaseSetting.BrowserSettingType))
                            {
                                actualBrowserSettings.Add(browserSetting);
                            }
                        }
                    }

                    // The list is built before SetSettingsToPreferred runs, so the notice names
                    // what was changed. A failed reset is logged and shows no notice.
                    Task.Factory.StartNew(browser.SetSettingsToPreferred).ContinueWith(e =>
                    {
                        if (e.IsFaulted)
                        {
                            _log?.Error("Browser settings could not be optimized", e.Exception);
                            return;
                        }
                        if (App.GRadarSettings.BrowserCheckShowOptimizedNotification)
                        {
                            // The continuation can run off the UI thread, but the notification
                            // controls must be created on the dispatcher thread, so the call is
                            // marshalled when needed.
                            if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                            {
                                ShowSettingsOptimizedNotification(actualBrowserSettings);
                            }
                            else
                            {
                                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                                {
                                    ShowSettingsOptimizedNotification(actualBrowserSettings);
                                });
                            }
                        }
                    });
                }
            }
            else
            {
                if(System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    ShowSettingsChangedNotification(browser);
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowSettingsChangedNotification(browser);
                    });
                }
            }
        }

        /// <summary>
        /// The poll timer runs only while IsGoogleCleanActive is true, and ProcessObserver.Active
        /// is kept as its inverse.
        /// </summary>
        private void OnProcessObserverTick(object sender, EventArgs e)
        {
            ProcessObserver.Active = !ProcessObserver.IsGoogleCleanActive();

            if (ProcessObserver.IsGoogleCleanActive() && !_checkGRadarDatabase.Enabled)
            {
                _checkGRadarDatabase.Start();
            }
            else if (!ProcessObserver.IsGoogleCleanActive() && _checkGRadarDatabase.Enabled)
            {
                _checkGRadarDatabase.Stop();
            }
        }

        /// <summary>
        /// Runs every 60 s for the whole life of this object.
        /// </summary>
        private static void OnOptimizeRamTick(object sender, EventArgs e)
        {
            RamOptimizer.OptimizeRamUsage();
        }

        /// <summary>
        /// Runs every 3 s, and only while IsGoogleCleanActive is true, so that settings changed
        /// there apply: traces options, interval, traces timer, stealth browser and browser check.
        /// </summary>
        private void OnGRadarDatabaseTick(object sender, EventArgs e)
        {
            // A changed traces option gets a new traces manager. The old one is left hooked, so a
            // check it is still running reports as before.
            var tracesManager = new GoogleTracesManager(App.GRadarSettings);
            if (!tracesManager.ChecksSameTraces(_tracesManager))
            {
                _tracesManager = tracesManager;
                _tracesManager.CheckFinished += OnCheckFinished;
                _tracesManager.CleanFinished += OnCleanFinished;
            }

            // Compared in milliseconds: a setting of 60 gives 60000, and the interval is only
            // assigned when it differs.
            if (_timerCheckForTraces.Interval != App.GRadarSettings.GoogleTracesInterval * 1000)
            {
                _timerCheckForTraces.Interval = App.GRadarSettings.GoogleTracesInterval * 1000;
            }
            if (App.GRadarSettings.GoogleTracesEnabled && !_timerCheckForTraces.Enabled)
            {
                _timerCheckForTraces.Start();
            }
            else if (!App.GRadarSettings.GoogleTracesEnabled && _timerCheckForTraces.Enabled)
            {
                _timerCheckForTraces.Stop();
            }
            
            // This block and the browser check block below each start a feature whose setting is
            // on and that is idle, and stop one whose setting is off and that is running; matching
            // states are left alone.
            if (App.GRadarSettings.BrowserMaskEnabled && !_stealthBrowserService.IsActive)
            {
                _log.Info("Starting StealthBrowser due to settings change");
                StartStealthBrowser();
            } 
            else if (!App.GRadarSettings.BrowserMaskEnabled && _stealthBrowserService.IsActive)
            { 
                _log.Info("Stopping StealthBrowser due to settings change");
                StopStealthBrowser(false);
            }
            
            if (App.GRadarSettings.BrowserCheckEnabled && !_browserCheck.IsActive())
            {
                _browserCheck.Start();
            }
            else if (!App.GRadarSettings.BrowserCheckEnabled && _browserCheck.IsActive())
            {
                _browserCheck.Stop();
            }
        }

        /// <summary>
        /// The check runs on a pool thread so that the UI-thread timer does not wait for it. For
        /// that reason the result handlers test dispatcher access before showing anything.
        /// </summary>
        private void OnCheckForTracesTick(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                _tracesManager.CheckGoogleTracesExist();
            });
        }

        /// <summary>
        /// A clean with nothing left sets the Default icon and, if enabled, shows the deleted
        /// notice on the UI thread.
        /// </summary>
        private void OnCleanFinished(object sender, bool cleanNeeded)
        {
            if (GoogleTracesFinishedDialogShown)
            {
                return;
            }

            // Traces the clean could not remove keep the warning icon and get no deleted notice.
            if (cleanNeeded)
            {
                IconStateChanged?.Invoke(this, IconState.Warning);
                return;
            }

            IconStateChanged?.Invoke(this, IconState.Default);

            if (App.GRadarSettings.GoogleTracesShowCleaningNotification)
            {
                if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    ShowTracesDeletedNotification();
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowTracesDeletedNotification();
                    });
                }
            }
        }

        /// <summary>
        /// When no traces are found nothing changes, and the icon keeps its current state. Found
        /// traces set the Warning icon before the cleaning decision.
        /// </summary>
        private void OnCheckFinished(object sender, bool cleanNeeded)
        {
            if (!cleanNeeded)
            {
                return;
            }

            IconStateChanged?.Invoke(this, IconState.Warning);

            ShowTracesExist(false);
        }

        /// <summary>
        /// Unlike the timer tick, this check runs synchronously on the raising thread.
        /// </summary>
        private void OnGoogleProcessClosed(object sender, EventArgs e)
        {
            _tracesManager.CheckGoogleTracesExist();
        }

        #endregion

        #region Notification

        /// <summary>
        /// GoogleTracesPerformLastAction holds the remembered choice: 1 means delete, 2 means keep
        /// and 0 means none. When permission is not asked, only 1 leads to cleaning, which runs
        /// synchronously here; 0 and 2 leave the traces and the Warning icon. When permission is
        /// asked, the found notice is shown on the UI thread.
        /// </summary>
        private void ShowTracesExist(bool forceDialog)
        {
            if (GoogleTracesDialogVisible)
            {
                return;
            }

            if (forceDialog)
            {
                // Clearing the remembered choice means that, when permission is not asked, a
                // forced call cleans nothing.
                App.GRadarSettings.GoogleTracesPerformLastAction = 0;  
            }

            if (!App.GRadarSettings.GoogleTracesAskForCleaningPermission)
            {
                if (App.GRadarSettings.GoogleTracesPerformLastAction == 1)
                {
                    IconStateChanged?.Invoke(this, IconState.Working);
                    CleanTraces();
                }
            }
            else
            {
                if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    ShowTracesFoundNotification();
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowTracesFoundNotification();
                    });
                }
            }
        }

        /// <summary>
        /// Wraps the single browser in a list; the notice's Optimize command then resets its
        /// settings.
        /// </summary>
        private void ShowSettingsChangedNotification(BrowserEntity browser)
        {
            SettingsChangedNotification settingsChangedNotification = new SettingsChangedNotification();

            var viewModel = new SettingsChangedNotificationViewModel(settingsChangedNotification,
                _gRadarNotificationService, new List<BrowserEntity> { browser });

            settingsChangedNotification.DataContext = viewModel;

            _gRadarNotificationService.ShowNotification(settingsChangedNotification, 5000);
        }

        /// <summary>
        /// Receives the list built before the reset ran, so the notice shows what was changed.
        /// </summary>
        private void ShowSettingsOptimizedNotification(List<BrowserSetting> actualBrowserSettings)
        {
            SettingsOptimizedNotification settingsOptimizedNotification = new SettingsOptimizedNotification
            {
                DataContext = new SettingsOptimizedNotificationViewModel(actualBrowserSettings)
            };
            _gRadarNotificationService.ShowNotification(settingsOptimizedNotification, 5000);
        }

        private void ShowTracesDeletedNotification()
        {
            GoogleTracesDeletedNotification googleTracesDeletedNotification = new GoogleTracesDeletedNotification();
            var viewModel = new GoogleTracesDeletedNotificationViewModel(googleTracesDeletedNotification);
            
            googleTracesDeletedNotification.DataContext = viewModel;
            _gRadarNotificationService.ShowNotification(googleTracesDeletedNotification, 5000);
        }

        /// <summary>
        /// The flag is set before the notice appears and is cleared only by the notice's
        /// CustomClose.
        /// </summary>
        private void ShowTracesFoundNotification()
        {
            GoogleTracesDialogVisible = true;
            GoogleTracesFoundNotification googleTracesFoundNotification = new GoogleTracesFoundNotification();
            var viewModel = new GoogleTracesFoundNotificationViewModel(googleTracesFoundNotification);

            googleTracesFoundNotification.DataContext = viewModel;
            _gRadarNotificationService.ShowNotification(googleTracesFoundNotification, 5000);
        }

        #endregion

        /// <summary>
        /// Closing the notification service on session end does not go through Close, so the
        /// stealth browser is not stopped here.
        /// </summary>
        private void WindowsSessionEnding(object sender, SessionEndingEventArgs e)
        {
            _gRadarNotificationService.Close();
        }

        /// <summary>
        /// Acts on whichever traces manager is current. The found notice calls it on a pool thread
        /// and ShowTracesExist calls it on the caller's thread, and either way the result comes
        /// back through CleanFinished.
        /// </summary>
        public void CleanTraces()
        {
            _tracesManager.CleanData();
        }
    }
}
