/*
 * Polls on a System.Timers.Timer, every five seconds by default, whether each listed browser runs,
 * using InstallManager.IsBrowserActive. It raises BrowserRunningDetected or BrowserClosedDetected
 * when a browser's state changes. The last state seen for each browser is kept in a dictionary.
 * Start and Stop only switch the timer, so the stored states survive a stop and a later start
 * reports only real changes.
 */
using AntiBrowserSpyLibrary.Utils;
using System.Collections.Generic;
using System.Timers;

namespace AntiBrowserSpyLibrary.BrowserMask
{
    /// <summary>
    /// Looks every few seconds whether the listed browsers run and reports each start and each
    /// end. Every browser counts as not running until it is first seen.
    /// </summary>
    public class BrowserObserver
    {
        public delegate void BrowserTypeDelegate(BrowserType browserType);

        private readonly List<BrowserType> _browserTypes;
        private readonly Dictionary<BrowserType, bool> _running = new Dictionary<BrowserType, bool>();
        private readonly Timer _timer;
        private readonly object _lock = new object();

        public BrowserObserver(List<BrowserType> browserTypes)
            : this(browserTypes, 5000)
        {
        }

        public BrowserObserver(List<BrowserType> browserTypes, int intervalMilliseconds)
        {
            _browserTypes = browserTypes;
            _timer = new Timer(intervalMilliseconds);
            // Elapsed fires on a thread-pool thread, so both events are raised off the UI thread.
            _timer.Elapsed += (s, e) => Check();
        }

        public event BrowserTypeDelegate BrowserRunningDetected;

        public event BrowserTypeDelegate BrowserClosedDetected;

        internal List<BrowserType> BrowserTypes => _browserTypes;

        internal bool IsActive => _timer.Enabled;

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        private void Check()
        {
            // The lock keeps overlapping ticks, when one check takes longer than the interval,
            // from reading and writing the state dictionary at the same time.
            lock (_lock)
            {
                foreach (var browserType in _browserTypes)
                {
                    var running = InstallManager.IsBrowserActive(browserType);
                    // A browser not seen before reads as false. So if Chrome already runs at the
                    // first check, BrowserRunningDetected fires at once.
                    _running.TryGetValue(browserType, out var wasRunning);
                    _running[browserType] = running;
                    if (running && !wasRunning)
                    {
                        BrowserRunningDetected?.Invoke(browserType);
                    }
                    else if (!running && wasRunning)
                    {
                        BrowserClosedDetected?.Invoke(browserType);
                    }
                }
            }
        }
    }
}
