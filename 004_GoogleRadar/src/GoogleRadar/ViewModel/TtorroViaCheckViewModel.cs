/*
 * Switches a background check of Google Chrome settings on and off and handles what it reports.
 * Enabling sets _browserCheckRunning and starts a task that, under _browserCheckLock, creates a
 * BrowserCheck, subscribes to ActionRequired and starts it. Disabling stops and drops that check
 * under the same lock and clears the flag. Each report either applies the preferred values and may
 * show the changed settings, or, with automatic optimizing off, shows the browser as needing
 * action. All three options live in GoogleRadarSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.BrowserCheck;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using GoogleRadar.Helper;
using Action = System.Action;

namespace GoogleRadar.ViewModel {
  public class TtorroViaCheckViewModel : ViewModelBase {
    private readonly GRadarViewModel			_gRadarViewModel;
    private BrowserCheck									_browserCheck;
    /// <summary>
    /// Set outside the lock by InitBrowserCheck, and cleared or read under the lock by the setter
    /// and the start task.
    /// </summary>
    private bool													_browserCheckRunning;
    private readonly object								_browserCheckLock = new object();

    /// <summary>
    /// Collects each out-of-preference setting across reports, at most one entry per browser and
    /// setting type, and is passed whole to the notification manager.
    /// </summary>
    private readonly List<BrowserSetting> _actualBrowserSettings = new List<BrowserSetting>();

    public ICommand ToggleBrowserCheckCommand { get; set; }
    public ICommand ToggleOptimizeAutomaticallyCommand { get; set; }
    public ICommand ToggleShowOptimizedNotificationCommand { get; set; }


    public bool BrowserCheckEnabled {
      get { return GoogleRadarSettings.BrowserCheckEnabled; }
      set {
        if (GoogleRadarSettings.BrowserCheckEnabled == value) {
          return;
        }
        GoogleRadarSettings.BrowserCheckEnabled = value;

        if (value) {
          // The flag keeps a second start task from being queued while one is pending or a check
          // is already running.
          if (!_browserCheckRunning) {
            InitBrowserCheck();
          }
        } else {
          // Turned off before the background task in InitBrowserCheck has run, there is no check
          // yet, and the task then creates none.
          lock (_browserCheckLock) {
            if (_browserCheck != null) {
              _browserCheck.Stop();
              _browserCheck.ActionRequired  -= BrowserCheckOnActionRequired;
              _browserCheck                 = null;
            }
            _browserCheckRunning          = false;
          }
        }
        OnPropertyChanged("BrowserCheckEnabled");
      }
    }
    public bool OptimizeAutomatically {
      get { return GoogleRadarSettings.BrowserCheckOptimizeAutomatically; }
      set {
        if (GoogleRadarSettings.BrowserCheckOptimizeAutomatically == value) {
          return;
        }
        GoogleRadarSettings.BrowserCheckOptimizeAutomatically = value;
        OnPropertyChanged("OptimizeAutomatically");
      }
    }
    public bool ShowOptimizedNotification {
      get { return GoogleRadarSettings.BrowserCheckShowOptimizedNotification; }
      set {
        if (GoogleRadarSettings.BrowserCheckShowOptimizedNotification == value) {
          return;
        }
        GoogleRadarSettings.BrowserCheckShowOptimizedNotification = value;
        OnPropertyChanged("ShowOptimizedNotification");
      }
    }
    
    public TtorroViaCheckViewModel(GRadarViewModel gRadarViewModel) {
      if (HelpProvider.IsDesign) {
        return;
      }
      _gRadarViewModel												= gRadarViewModel;
      ToggleBrowserCheckCommand							  = new RelayCommand(ToggleBrowserCheck);
      ToggleOptimizeAutomaticallyCommand			  = new RelayCommand(ToggleOptimizeAutomatically);
      ToggleShowOptimizedNotificationCommand	  = new RelayCommand(ToggleShowOptimizedNotification);
      // Starts the check at construction when the stored setting is already on.
      if (BrowserCheckEnabled && !_browserCheckRunning) {
        InitBrowserCheck();
      }
    }

    private void InitBrowserCheck() {
      // Set before the task is queued, so a quick disable clears it and the task then exits
      // without creating a check.
      _browserCheckRunning = true;
      Task.Factory.StartNew(() => {
        lock (_browserCheckLock) {
          // The check was turned off meanwhile, or an earlier task has already created it.
          if (!_browserCheckRunning || _browserCheck != null) {
            return;
          }
          // The check covers only Google Chrome.
          _browserCheck = new BrowserCheck(new List<BrowserType> {
              BrowserType.GoogleChrome
            }
          );
          _browserCheck.ActionRequired += BrowserCheckOnActionRequired;
          _browserCheck.Start();
        }
      });
    }

    private void BrowserCheckOnActionRequired(BrowserEntity browser) {
      if (OptimizeAutomatically) {
        // With a null browser or null Profiles, nothing is applied and no notice is shown.
        if (browser?.Profiles != null) {
          foreach (BrowserProfile browserProfile in browser.Profiles) {
            foreach (BrowserSetting browserSetting in browserProfile.Settings.Where(x => !x.IsSetToPreferredValue)) {
              // Deduplicates by browser and setting type: if two profiles report the same Chrome
              // setting, it is added once.
              if (!_actualBrowserSettings.Any(x => x.BrowserType == browserSetting.BrowserType && x.SettingType == browserSetting.SettingType)) {
                _actualBrowserSettings.Add(browserSetting);
              }
            }
          }
          // The notice is shown only after the settings have been applied on a worker task, and it
          // lists every setting collected so far.
          // A failed change is logged and shows no notice.
          Task.Factory.StartNew(browser.SetSettingsToPreferred).ContinueWith(d => {
            if (d.IsFaulted) {
              AbSettings.G.log(d.Exception);
              return;
            }
            if (ShowOptimizedNotification) {
              _gRadarViewModel.NotificationManager.ShowNotification(_actualBrowserSettings);
            }
          });
        }
      } else {
        // With automatic optimizing off, nothing is changed; the browser is only reported to the
        // notification manager as a one-item list.
        _gRadarViewModel.NotificationManager.ShowNotification(new List<BrowserEntity> {
          browser
        });
      }
    }

    private void ToggleBrowserCheck(object obj) {
      BrowserCheckEnabled = !BrowserCheckEnabled;
    }
    private void ToggleOptimizeAutomatically(object obj) {
      OptimizeAutomatically = !OptimizeAutomatically;
    }
    private void ToggleShowOptimizedNotification(object obj) {
      ShowOptimizedNotification = !ShowOptimizedNotification;
    }
  }
}
