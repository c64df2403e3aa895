/*
 * Queues notification view models and shows them one at a time as WPF windows on the UI thread.
 * AddNotification enqueues an item and starts a one-second polling timer when notifications are
 * enabled. On each tick, if no window is open and showing is not paused, one item is dequeued and
 * a window type is picked from the view model's exact runtime type. That window is shown and a
 * second timer is started, sized to the item's duration plus HideDuration seconds. When that timer
 * fires, or the window closes some other way, the current window is cleared and the timer stopped,
 * so a later tick can show the next item.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using AbSettings;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Setting;
using GoogleRadar.Controls.Notifications;
using GoogleRadar.ViewModel;
using Application = System.Windows.Application;
using Window = System.Windows.Window;
using Timer = System.Timers.Timer;

namespace GoogleRadar.Helper
{
    public class NotificationManager
    {
        /// <summary>
        /// Extra seconds added to each notification's Duration before the show timer hides it; with
        /// DefaultDuration 5 the timer interval is (5 + 2) * 1000 = 7000 ms.
        /// </summary>
        public const int HideDuration = 2;
        public const int DefaultDuration = 5;

        /// <summary>
        /// The open notification window, or null; while it is non-null every polling tick returns
        /// without dequeuing. It is set and cleared inside dispatcher callbacks on the UI thread.
        /// </summary>
        private Window _currentNotification;
        /// <summary>
        /// Once PauseNotifications sets this, every later polling tick returns before dequeuing.
        /// </summary>
        private bool _notificationsPaused;
        /// <summary>
        /// Starts false; while false, AddNotification still enqueues but does not start the polling
        /// timer.
        /// </summary>
        private bool _notificationsEnabled;

        /// <summary>
        /// Polling timer that drives ShowNotification while items are queued; its Elapsed handler
        /// runs on a thread-pool thread, hence the lock and the dispatcher calls.
        /// </summary>
        private readonly Timer _timer = new Timer();
        /// <summary>
        /// Lifetime timer for the current window; its interval is set before each show, and because
        /// it repeats until stopped, StopShowTimer is called whenever the window goes away.
        /// </summary>
        private readonly Timer _showTimer = new Timer();

        private readonly object _notificationLock = new object();
        private readonly ConcurrentQueue<NotificationViewModel> _queue = new ConcurrentQueue<NotificationViewModel>();

        public NotificationManager()
        {
            // Interval in milliseconds, so at most one queued notification is taken per second.
            _timer.Interval = 1000;
            _timer.Elapsed += ShowNotification;
            // The show timer hides whatever window is current at the moment it fires, not a
            // particular one.
            _showTimer.Elapsed += (d, e) => HideCurrentNotification();
        }

        /// <summary>
        /// Hides current Notification if exists
        /// </summary>
        public void HideCurrentNotification()
        {
            // The lock only covers posting the work; the close and timer stop run later on the UI
            // thread, because a WPF window must be closed on the thread that owns it.
            lock (_notificationLock)
            {
                // Close Notification in Main Thread
                Application.Current.Dispatcher.BeginInvoke(
                    (ThreadStart)(() =>
                    {
                        if (_currentNotification != null)
                        {
                            // Closing also fires the Closed handler attached in ShowNotification,
                            // which clears the field and stops the timer again; the repeat has no
                            // further effect.
                            _currentNotification.Close();
                            _currentNotification = null;
                        }
                        StopShowTimer();
                    }));
            }
        }

        /// <summary>
        /// Enables Notification and clears any pending item in Queue
        /// </summary>
        /// <param name="enable">or should we disable?</param>
        public void EnableNotifications( bool enable = true )
        {
            // Both enabling and disabling stop polling and drop queued items, so nothing shows
            // until the next AddNotification after enabling.
            _notificationsEnabled = enable;
            _timer.Enabled = false;
            NotificationViewModel result;
            // Clear Queue
            while (_queue.TryDequeue(out result))
            { }
        }

        public void StopShowTimer()
        {
            _showTimer.Stop();
        }

        public void PauseNotifications()
        {
            _notificationsPaused = true;
        }

        /// <summary>
        /// Show Notification on Screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="elapsedEventArgs"></param>
        private void ShowNotification(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            lock (_notificationLock)
            {
                // Block Notifications while updateing bowser and showing new Notification
                if (_currentNotification != null || _notificationsPaused)
                    return;

                //read from Queue
                NotificationViewModel viewModel;
                // If the queue turns out empty, the tick ends here after passing a message to
                // G.log.
                if (!_queue.TryDequeue(out viewModel))
                {
                    G.log("Error while getting notification");
                    return;
                }

                //stop timer if empty
                if (_queue.IsEmpty)
                    _timer.Enabled = false;

                // show Notification
                _showTimer.Interval = (viewModel.Duration + HideDuration) * 1000;

                //Show Notification in Main Window Thread
                Application.Current.Dispatcher.BeginInvoke(
                    (ThreadStart)(() =>
                                      {
                                          //Settings Change Notification
                                          if (typeof (SettingsChangedNotificationViewModel) == viewModel.GetType())
                                          {
                                              // The window type is chosen by exact type equality,
                                              // so a subclass of one of these view models matches
                                              // no branch and is dropped.
                                              _currentNotification =
                                                  new SettingsChangedNotification(this, viewModel.Duration)
                                                      {
                                                          DataContext = viewModel
                                                      };
                                          }
                                          //Optimized Changes Notification
                                          else if (typeof (SettingsOptimizedNotificationViewModel) == viewModel.GetType())
                                          {
                                              _currentNotification =
                                                  new SettingsOptimizedNotification(this, viewModel.Duration)
                                                      {
                                                          DataContext = viewModel
                                                      };
                                          }
                                          // Found GoogleTraces Notification
                                          else if (typeof(GoogleTracesFoundNotificationViewModel) == viewModel.GetType())
                                          {
                                              _currentNotification =
                                                  new GoogleTracesFoundNotification(this, viewModel.Duration)
                                                  {
                                                      DataContext = viewModel
                                                  };
                                          }
                                          // Deleted GoogleTraces Notification
                                          else if (typeof(GoogleTracesDeletedNotificationViewModel) == viewModel.GetType())
                                          {
                                              _currentNotification =
                                                  new GoogleTracesDeletedNotification(this, viewModel.Duration)
                                                  {
                                                      DataContext = viewModel
                                                  };
                                          }
                                          // ignore wrong notifications
                                          else
                                          {
                                              // An unknown view model type is discarded: no window
                                              // opens and the show timer is not started, so the
                                              // next tick can go on to the next item.
                                              return;
                                          }
                                          //Show Notification on screen
                                          _currentNotification.Show();
                                          // Whatever path closes the window, this handler clears
                                          // the current window and stops the show timer, which
                                          // lets the next polling tick proceed.
                                          _currentNotification.Closed += (d, e) =>
                                                                             {
                                                                                 _currentNotification = null;
                                                                                 StopShowTimer();
                                                                             };
                                          // Started last, so the interval counts from the moment
                                          // the window is actually shown on the UI thread.
                                          _showTimer.Start();
                                      }));
            }
        }
        #region public Helpers
        /// <summary>
        /// Adds ViewModel to Notification
        /// </summary>
        /// <param name="viewModel"></param>
        public void AddNotification(NotificationViewModel viewModel)
        {
            // Under the tick's lock, so a tick cannot find the queue empty and stop polling between
            // the enqueue and the timer check.
            lock (_notificationLock)
            {
                _queue.Enqueue(viewModel);
            
                // Polling is switched on only while notifications are enabled; otherwise the item
                // waits until EnableNotifications, which empties the queue.
                if (!_timer.Enabled && _notificationsEnabled)
                    _timer.Enabled = true;
            }
        }

        /// <summary>
        /// Changes Notification Text based on BrowserEntities
        /// </summary>
        /// <param name="browserEntities"></param>
        public void ShowNotification(List<BrowserEntity> browserEntities)
        {
            // Exactly one entity uses the single-entity constructor; zero or several entities use
            // the list constructor.
            if (browserEntities.Count == 1)
                AddNotification(new SettingsChangedNotificationViewModel(browserEntities.First(), DefaultDuration));
            else
                AddNotification(new SettingsChangedNotificationViewModel(browserEntities, DefaultDuration));
        }

        /// <summary>
        /// Changes Notification Text based on Optimization Entities
        /// </summary>
        /// <param name="browserSettings"></param>
        public void ShowNotification(List<BrowserSetting> browserSettings)
        {
            // A duration of 3 gives a show timer of (3 + 2) * 1000 = 5000 ms.
            AddNotification(new SettingsOptimizedNotificationViewModel(browserSettings, 3));
        }
        #endregion
    }
}
