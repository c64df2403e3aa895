/*
 * Masks Chrome's user agent through a named-pipe service while the guard runs, and restores it on
 * stop or when the user chooses. Start subscribes to browser-close events and pipe results, then
 * asks for masking if Chrome is installed, closed and unmasked. A successful result adds the
 * browser type to the shared static list and may show a short notice, and each browser close asks
 * for masking again. ShowAnonymizedBrowserActiveNotification uses that list to warn about a masked
 * Chrome that is still running, or to unmask it when closed. ContinueToClose then either stops
 * everything and closes the app or just clears the notice.
 */
using TorroVia.Chrome.Models;
using TorroVia.Core.Enums;
using TorroVia.Core.Service;
using AbLog.Commons.Interfaces;
using GClean.Commons.Model.Pipe;
using GClean.Commons.Service;
using GRadar.Interfaces;
using GRadar.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TorroVia.Chromium.Models;
using TorroVia.Core.Interfaces;
using AbCommons.Extensions.System.Threading.Tasks;
using GClean.Commons.Model;
using GRadar.ViewModel.ViewModels;

namespace GRadar.Service
{
    internal class StealthBrowserService : IGuardService
    {
        private readonly IAbLog _log;
        private readonly BrowserObserverService _browserObserverService;
        private readonly GRadarNotificationService _gRadarNotificationService;
        private readonly ICService _icService;
        /// <summary>
        /// This is the one browser the service watches and masks; the observer is built around it
        /// in the constructor.
        /// </summary>
        private readonly ChromeBrowser _chromeBrowser;

        /// <summary>
        /// Static, so it is shared by every instance. It is filled from pipe results on pool
        /// threads, cleared by Start, and read when deciding whether to warn before closing.
        /// </summary>
        public static List<BrowserType> AnonymizedBrowserTypes { get; set; } = new List<BrowserType>();
        public bool IsActive { get; private set; }

        #region Constructor
        public StealthBrowserService(IAbLog log, GRadarNotificationService gRadarNotificationService)
        {
            _log = log;
            _gRadarNotificationService = gRadarNotificationService;
            _chromeBrowser = new ChromeBrowser(_log);
            _browserObserverService = new BrowserObserverService(_log, new List<IBrowser> { _chromeBrowser });

            var pipeConfigurations = new List<ICPipeConfiguration>
            {
                 new ICPipeConfiguration(ICServiceMode.Receive, "GClean.Service.Receive", "YOUR_PIPE_SECRET"),
                 new ICPipeConfiguration(ICServiceMode.Send, "GClean.Service.Send", "YOUR_PIPE_SECRET"),
            };
            _icService = new ICService(_log, pipeConfigurations);
        }
        #endregion

        #region Methods
        public void Start()
        {
            // Calling Start again while it is active does nothing, so the handlers below are not
            // subscribed twice.
            if (IsActive) return;
            IsActive = true;

            //Clear list of anonymized browsers
            AnonymizedBrowserTypes.Clear();

            // If the observer is already running, the close handler is not added here.
            if (!_browserObserverService.IsActive())
            {
                _browserObserverService.BrowserClosed += OnBrowserClose;
                _browserObserverService.Start();
            }

            _icService.AnonymizeBrowserResultReceived += AnonymizeResultReceived;
            _icService.Start();
            _log?.Info("StealthBrowserService started.");
            // Masking is requested last, after the result handler is attached, so its answer is
            // not missed; the returned task is not awaited.
            TriggerAnonymizationForGoogleChrome(true);
        }

        public void Stop()
        {
            if (!IsActive) return;

            // The restore is sent before the pipe service is stopped below; WaitAny waits without
            // throwing, as a failed send is logged.
            Task.WaitAny(TriggerAnonymizationForGoogleChrome(false));
            if (_browserObserverService.IsActive())
            {
                _browserObserverService.BrowserClosed -= OnBrowserClose;
                _browserObserverService.Stop();
            }
            _icService.AnonymizeBrowserResultReceived -= AnonymizeResultReceived;
            _icService.Stop();
            _log?.Info("StealthBrowserService stopped.");
            IsActive = false;
        }

        /// <summary>
        /// Returns true only when a notification was shown for a running disguised Chrome, and the
        /// caller must then wait for the user's answer. With an empty list it returns false and does
        /// nothing; with notifications turned off it returns false and goes on without asking.
        /// </summary>
        public bool ShowAnonymizedBrowserActiveNotification(bool closeAppAfter = false)
        {
            if (AnonymizedBrowserTypes.Count > 0)
            {
                // A warning is needed only when Chrome is both in the masked list and running
                // right now.
                if (AnonymizedBrowserTypes.Contains(_chromeBrowser.BrowserType) && _chromeBrowser.IsActive())
                {
                    if (App.GRadarSettings.BrowserMaskShowNotification)
                    {
                        // The notification view must be built on the UI thread; from any other
                        // thread, Invoke waits until it has been handed to the notification
                        // service.
                        if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                        {
                            ShowBrowserActiveNotification(closeAppAfter);
                        }
                        else
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(() =>
                            {
                                ShowBrowserActiveNotification(closeAppAfter);
                            });
                        }
                        return true;
                    }

                    // Without the notice Chrome stays masked, as with "ignore".
                    ContinueToClose(closeAppAfter);
                }
                else
                {
                    //Deanonymize browsers which are not running anymore
                    Task.Run(async () =>
                        {
                            // ToList takes a snapshot of the static list, because pipe results can
                            // change it while the loop awaits.
                            foreach (var browserType in AnonymizedBrowserTypes.ToList())
                            {
                                await TriggerAnonymizationAsync(browserType, false);
                            }
                        }).LogExceptions(_log)
                        .ContinueWith(result =>
                        {
                            // ContinueWith runs on any outcome of the earlier task, so closing
                            // goes ahead even if a check-out fails.
                            ContinueToClose(closeAppAfter);
                        });
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the warning with Close and Ignore buttons and a checkbox; the user's answer
        /// arrives through the view model's Result event.
        /// </summary>
        private void ShowBrowserActiveNotification(bool closeAppAfter)
        {
            var notification = new View.Notifications.BrowserActiveNotification();
            var viewModel = new BrowserActiveNotificationViewModel(_log, new BrowserActiveNotificationSettings
            {
                Browsers = new List<IBrowser> { _chromeBrowser },
                AppName = AbstractApplication.Language.GetTranslation("GClean.StealthBrowser"),
                Description = AbstractApplication.Language.GetTranslation("GClean.TrayIcon.Notification.BrowserActive"),
                CloseAppAfter = closeAppAfter,
                ShowCheckBox = true,
                ShowCloseBrowserButton = true,
                ShowIgnoreBrowserButton = true
            });
            notification.DataContext = viewModel;
            viewModel.Result += (result) =>
            {
                // The answer is handled on a pool thread, so sending the check-out does not block
                // the UI.
                Task.Run(async () =>
                    {
                        switch (result)
                        {
                            // CloseBrowser and Deanonymize are handled alike: Chrome is closed, a
                            // check-out is sent, and closing then continues.
                            case BrowserActiveNotificationResult.CloseBrowser:
                            case BrowserActiveNotificationResult.Deanonymize:
                                _chromeBrowser.CloseBrowser();
                                _log?.Info($"{_chromeBrowser.BrowserType} will be de-anonymized.");
                                await TriggerAnonymizationAsync(_chromeBrowser.BrowserType, false);
                                ContinueToClose(closeAppAfter);
                                break;
                            // Any other answer leaves Chrome masked and only continues.
                            default:
                                ContinueToClose(closeAppAfter);
                                break;
                        }
                    })
                    .LogExceptions(_log);
            };
            _gRadarNotificationService.ShowNotification(notification);
        }

        private Task TriggerAnonymizationForGoogleChrome(bool anonymize)
        {
            // Acts only when Chrome is installed, not running, and in the opposite masked state to
            // the request. With anonymize true, IsUserAgentAnonymized must be false; with false,
            // it must be true. Otherwise a task that has already completed is returned.
            if (_chromeBrowser.IsInstalled() && !_chromeBrowser.IsActive() && _chromeBrowser.IsUserAgentAnonymized() == !anonymize)
            {
                // The task ends when the service has been asked; Start does not wait for it.
                return Task.Run(() => TriggerAnonymizationAsync(_chromeBrowser.BrowserType, anonymize))
                    .LogExceptions(_log);
            }
            return Task.CompletedTask;
        }

        private void ContinueToClose(bool closeAppAfter)
        {
            // Queued on the UI dispatcher, so callers on pool threads return at once and the
            // shutdown runs on the UI thread.
            System.Windows.Application.Current.Dispatcher.BeginInvoke((ThreadStart)(() =>
            {
                if (closeAppAfter)
                {
                    // Stop asks for the restore and unhooks the handlers; closing the notification
                    // service then shuts the application down.
                    Stop();
                    _browserObserverService.Stop();
                    _gRadarNotificationService.Close();
                }
                else
                {
                    // Without closing, only the notification currently shown is dismissed and the
                    // guard keeps running.
                    _gRadarNotificationService.ClearCurrentNotification();
                }
            }));
        }

        private async Task TriggerAnonymizationAsync(BrowserType browserType, bool trigger)
        {
            // Only GoogleChrome is handled, and any other type completes without sending anything.
            // A trigger of true becomes CheckIn and false becomes CheckOut.
            switch (browserType)
            {
                case BrowserType.GoogleChrome:
                    _log.Debug($@"Triggering anonymization of {browserType} ({trigger})");
                    await TriggerAnonymizationViaService(browserType, trigger ? BrowserAction.CheckIn : BrowserAction.CheckOut);
                    break;
            }
        }

        private async Task TriggerAnonymizationViaService(BrowserType browserType, BrowserAction browserAction)
        {
            await _icService.SendBrowserAction(browserType, browserAction);
        }

        /// <summary>
        /// Fires for each browser the observer reports as closed. While Chrome is installed, it
        /// asks again for masking of that type without checking whether the type is already masked.
        /// </summary>
        private void OnBrowserClose(BrowserType browserType)
        {
            if (_chromeBrowser.IsInstalled())
            {
                Task.Run(async () =>
                    {
                        _log?.Debug($@"Browser closed {browserType}");
                        await TriggerAnonymizationAsync(browserType, true);
                    })
                    .LogExceptions(_log);
            }
        }

        private void AnonymizeResultReceived(string browserTypeString, bool result)
        {
            // A false result is only logged, and the list is left unchanged.
            if (result)
            {
                Task.Run(() =>
                {
                    // Parsing happens on a pool thread; a name that is not in BrowserType makes
                    // Enum.Parse throw inside that task, so nothing is recorded.
                    var browserType = (BrowserType)Enum.Parse(typeof(BrowserType), browserTypeString);
                    ProcessAnonymizeResult(browserType);
                });
            }
            else
            {
                _log?.Warn(browserTypeString + " could not been anonymized.");
            }
        }

        private void ProcessAnonymizeResult(BrowserType browserType)
        {
            // This check keeps each type in the list at most once, even when the service confirms
            // masking repeatedly.
            if (!AnonymizedBrowserTypes.Contains(browserType))
            {
                AnonymizedBrowserTypes.Add(browserType);
            }
            _log?.Info($@"{browserType} has been anonymized.");
            // The same setting also controls the warning shown before closing.
            if (App.GRadarSettings.BrowserMaskShowNotification)
            {
                _log?.Debug("Showing 'Browser anonymized' notification");
                if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    ShowBrowserMaskNotification();
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowBrowserMaskNotification();
                    });
                }
            }
        }

        private void ShowBrowserMaskNotification()
        {
            var gradarNotification = new View.Notifications.BrowserMaskNotification();
            var viewModel = new BrowserMaskNotificationViewModel(gradarNotification);
            gradarNotification.DataContext = viewModel;
            // The mask notice is passed 5000 as an extra argument, while the browser-active
            // warning is shown without one.
            _gRadarNotificationService.ShowNotification(gradarNotification, 5000);
        }
        #endregion
    }
}
