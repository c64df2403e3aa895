/*
 * Polls the given browsers every five seconds on a timer and raises OnBrowserActive when a browser
 * type becomes active and BrowserClosed when it stops being active. Each tick copies the browser
 * list under _lock and collects the active types. It then compares them with the set remembered
 * from the previous tick and replaces that set.
 */
using System.Timers;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Service; 

public class BrowserObserverService {

  public delegate void BrowserTypeDelegate(BrowserType browserType);

  private readonly ICytaLin? _log;
  private readonly List<IBrowser> _browsers;
  /// <summary>
  /// Browser types seen active on the last tick. It starts empty, so the first tick reports every
  /// running browser as started.
  /// </summary>
  private HashSet<BrowserType> _activeBrowserTypes = new();
  
  public event BrowserTypeDelegate OnBrowserActive;
  public event BrowserTypeDelegate BrowserClosed;

  private readonly System.Timers.Timer _timer = new();
  private readonly object _lock = new();
  private readonly int _interval = 5000;

  public BrowserObserverService(ICytaLin log, List<IBrowser> browsers) {
    _log = log;
    _browsers = browsers;
    _timer.Elapsed += TimerTick;
    _timer.Interval = _interval;
  }

  ~BrowserObserverService() => _timer.Stop();

  public void Start() {
    _timer.Start();
    _log.Info("BrowserObserverService has been started");
  }

  public void Stop() {
    _timer.Stop();
    // Clearing the remembered set means browsers that are still running are reported as started
    // again after the next Start.
    Reset();
  }

  public void UpdateBrowserList(IEnumerable<IBrowser> browsers) {
    Stop();
    lock(_lock) {
      // This clears and refills the list instance passed to the constructor, so the caller's list
      // changes too.
      _browsers.Clear();
      _browsers.AddRange(browsers);
    }
    Start();
  }

  public void Reset() {
    lock(_lock) {
      _activeBrowserTypes.Clear();
    }
  }

  public bool IsActive() => _timer.Enabled;


  /// <summary>
  /// Runs on a thread pool thread; the browser list is copied under the lock, as a tick may still
  /// run while UpdateBrowserList changes it.
  /// </summary>
  private void TimerTick(object? sender, ElapsedEventArgs e) {
    HashSet<BrowserType> browserTypes = new();
    List<IBrowser> browsers;
    lock(_lock) {
      browsers = _browsers.ToList();
    }
    foreach(var browser in browsers) {
      if(browser.IsActive()) {
        browserTypes.Add(browser.BrowserType);
      }
    }

    AnalyzeNewActiveBrowsers(browserTypes);
  }


  private void AnalyzeNewActiveBrowsers(HashSet<BrowserType> browserTypes) {
    lock(_lock) {
      foreach(var bt in browserTypes) {
        if(!_activeBrowserTypes.Contains(bt)) {
          _log.Info($"Browser {bt} has been started");
          // Both events are raised while _lock is held, so handlers run inside the lock.
          OnBrowserActive?.Invoke(bt);
        }
      }

      foreach(var bt in _activeBrowserTypes) {
        if(!browserTypes.Contains(bt)) {
          _log.Info($"Browser {bt} has been closed");
          BrowserClosed?.Invoke(bt);
        }
      }

      _activeBrowserTypes = browserTypes;
    }
  }
}
