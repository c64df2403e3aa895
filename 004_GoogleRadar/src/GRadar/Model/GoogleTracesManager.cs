/*
 * Finds leftover Google product and browser traces and deletes them, reporting results through two
 * events. PerformCheck queues one pool work item per configured product or browser; each one
 * filters its cleaning types by preferred state, probes them, and adds every type with traces to
 * one of two static status lists that all instances share. CheckGoogleTracesExist wraps a check,
 * lets only one run at a time, and raises CheckFinished unless a clean is in progress. CleanData
 * marks a clean as in progress, deletes whatever the lists hold in the background and removes the
 * pairs that succeeded. A later check then decides, through CheckIfCleanIsSuccessful, when to
 * raise CleanFinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AbDefault;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using GClean.Commons.Model.Settings;

namespace GRadar.Model
{
    /// <summary>
    /// Each instance holds only the options to check. The found traces and the running flags are
    /// static fields, so a new instance built from changed settings works on the same lists as the
    /// one before it.
    /// </summary>
    public class GoogleTracesManager
    {
        /// <summary>
        /// Static, so while any instance is inside CheckGoogleTracesExist, a call on any other
        /// instance returns at once.
        /// </summary>
        private static bool _checkingForTraces = false;
        /// <summary>
        /// Static, so the pause after the first check happens once per process, not once per
        /// instance.
        /// </summary>
        private static bool _checkPerformedOnceOrMore = false;
        /// <summary>
        /// Product and cleaning-type pairs found with traces. A pair appears at most once, because
        /// every add checks Contains under the list's own lock.
        /// </summary>
        private static readonly List<Tuple<GoogleType, GoogleCleaningType>> _checkGoogleStatusList = new List<Tuple<GoogleType, GoogleCleaningType>>();
        /// <summary>
        /// Browser and cleaning-type pairs found with traces. The GlobalCookies key stands for the
        /// pooled profiles of all installed browsers that are not running, not for a single
        /// browser.
        /// </summary>
        private static readonly List<Tuple<BrowserType, BrowserCleaningType>> _checkBrowserStatusList = new List<Tuple<BrowserType, BrowserCleaningType>>();
        /// <summary>
        /// Options to check per product. Each list keeps the order Ticked produced, which
        /// ChecksSameTraces compares with SequenceEqual.
        /// </summary>
        private readonly Dictionary<GoogleType, List<GoogleCleaningType>> _supportedGoogleProducts;
        private readonly Dictionary<BrowserType, List<BrowserCleaningType>> _supportedBrowser;
        /// <summary>
        /// Local time written by CleanData. CheckIfCleanIsSuccessful subtracts it from the current
        /// time to see how long the clean has been running.
        /// </summary>
        private DateTime _checkStartTime;
        /// <summary>
        /// True from CleanData until CheckIfCleanIsSuccessful raises CleanFinished. While it is
        /// true, CheckGoogleTracesExist raises no CheckFinished.
        /// </summary>
        private static bool _deletingInProgress = false;

        /// <summary>
        /// Raised by CheckGoogleTracesExist with true when either status list holds a pair.
        /// </summary>
        public event BooleanDelegate CheckFinished;

        /// <summary>
        /// Raised with false when both lists are empty after a clean, or with true when pairs still
        /// remain once the time limit is over.
        /// </summary>
        public event BooleanDelegate CleanFinished;

        private readonly object _syncLock = new object();

        /// <summary>
        /// Serializes CleanData on this instance. Each call holds it through its four-second wait,
        /// so a second call waits for the first to return.
        /// </summary>
        private readonly object _cleanDataLock = new object();

        /// <summary>
        /// Makes the test and set of _checkingForTraces one step, so two callers on this instance
        /// cannot both see false and start a check.
        /// </summary>
        private readonly object _checkingForTracesLock = new object();

        /// <summary>
        /// Stores both dictionaries as they are, without copying them, so later changes the caller
        /// makes to them change what is checked.
        /// </summary>
        public GoogleTracesManager(Dictionary<GoogleType, List<GoogleCleaningType>> supportedGoogleProducts, Dictionary<BrowserType, List<BrowserCleaningType>> supportedBrowser)
        {
            _supportedGoogleProducts = supportedGoogleProducts;
            _supportedBrowser = supportedBrowser;
        }

        /// <summary>
        /// Checks the traces ticked in GRadar's settings, which GClean's GRadar page writes: Google
        /// Earth's cache and search history, Chrome's cookies, cache, DOM cookies, download list and
        /// history, and the Google and YouTube cookies of every browser that is not running
        /// (GlobalCookies).
        /// </summary>
        public GoogleTracesManager(GRadarSettings settings)
            : this(new Dictionary<GoogleType, List<GoogleCleaningType>>
                {
                    {
                        GoogleType.GoogleEarth, Ticked(
                            (settings.GoogleEarthCache, GoogleCleaningType.Cache),
                            (settings.GoogleEarthHistory, GoogleCleaningType.History))
                    }
                },
                new Dictionary<BrowserType, List<BrowserCleaningType>>
                {
                    {
                        BrowserType.Chrome, Ticked(
                            (settings.GoogleChromeCookies, BrowserCleaningType.Cookies),
                            (settings.GoogleChromeCache, BrowserCleaningType.Cache),
                            (settings.GoogleChromeDomCookies, BrowserCleaningType.DOMCookies),
                            (settings.GoogleChromeDownloadList, BrowserCleaningType.DownloadList),
                            (settings.GoogleChromeHistory, BrowserCleaningType.History))
                    },
                    {
                        BrowserType.GlobalCookies, Ticked(
                            (settings.GoogleCookies, BrowserCleaningType.RemoveBrowserCookiesFromGoogleAndAdProviderServers),
                            (settings.YouTubeCookies, BrowserCleaningType.RemoveBrowserCookiesFromYouTubeServers))
                    }
                })
        {
        }

        /// <summary>
        /// Whether other checks the same traces, so that the settings tick builds a new manager
        /// only when a traces option has changed.
        /// </summary>
        public bool ChecksSameTraces(GoogleTracesManager other)
        {
            // Every key of this instance must be found in other with the same types in the same
            // order. Keys that exist only in other are not compared. Example: Chrome [Cookies,
            // Cache] here against Chrome [Cache, Cookies] in other gives false.
            return _supportedGoogleProducts.All(x => other._supportedGoogleProducts.TryGetValue(x.Key, out var types) && types.SequenceEqual(x.Value))
                && _supportedBrowser.All(x => other._supportedBrowser.TryGetValue(x.Key, out var types) && types.SequenceEqual(x.Value));
        }

        /// <summary>
        /// Keeps the types whose flag is true, in argument order. For example, (true, Cookies),
        /// (false, Cache), (true, History) gives [Cookies, History]. If every flag is false, the
        /// result is an empty list.
        /// </summary>
        private static List<T> Ticked<T>(params (bool Ticked, T CleaningType)[] options)
        {
            return options.Where(x => x.Ticked).Select(x => x.CleaningType).ToList();
        }

        /// <summary>
        /// Blocks the calling thread until every queued check has run, then evaluates a running
        /// clean. The first call also pauses for two seconds.
        /// </summary>
        public void PerformCheck()
        {
            // Both status lists are static, so they are shared by every instance; clearing them
            // here drops the results of every earlier check. Each list is locked on itself, as
            // pool threads fill it while a clean may copy it.
            lock (_checkGoogleStatusList)
            {
                _checkGoogleStatusList.Clear();
            }
            lock (_checkBrowserStatusList)
            {
                _checkBrowserStatusList.Clear();
            }
            // One count per dictionary entry, matched by one Signal per queued item. If both
            // dictionaries are empty, the count is zero and Wait returns at once.
            using var pendingChecks = new CountdownEvent(_supportedGoogleProducts.Count + _supportedBrowser.Count);

            foreach (KeyValuePair<GoogleType, List<GoogleCleaningType>> googleProduct in _supportedGoogleProducts)
            {
                // The lambda captures this iteration's googleProduct. C# foreach gives each
                // iteration its own variable, so each work item checks its own product.
                ThreadPool.QueueUserWorkItem(e =>
                {
                    try
                    {
                        List<GoogleCleaningType> googleCleaningOptions = new List<GoogleCleaningType>();
                        foreach (var googleCleaningType in googleProduct.Value)
                        {
                            // Only types whose preferred cleaning state is Clean are probed. The
                            // rest are not looked at in this check.
                            CheckCleaningOption(googleCleaningType, ref googleCleaningOptions);
                        }
                        if (googleCleaningOptions.Count == 0)
                        {
                            // Returning here still runs the finally block below, so the countdown
                            // is signalled even when no option passed the filter.
                            return;
                        }
                        CheckGoogleFeature(googleProduct.Key, googleCleaningOptions);
                    }
                    catch (Exception ex)
                    {
                        // A failure for one product is logged and does not stop the other work
                        // items. That product's traces simply stay out of the list for this check.
                        AbDefault.AbstractApplication.Log?.Error($"Error while checking {googleProduct.Key}", ex);
                    }
                    finally
                    {
                        pendingChecks.Signal();
                    }
                });
            }

            foreach (KeyValuePair<BrowserType, List<BrowserCleaningType>> browser in _supportedBrowser)
            {
                ThreadPool.QueueUserWorkItem(e =>
                {
                    try
                    {
                        List<BrowserCleaningType> browserCleaningOptions = new List<BrowserCleaningType>();
                        foreach (BrowserCleaningType browserCleaningType in browser.Value)
                        {
                            CheckCleaningOption(browserCleaningType, ref browserCleaningOptions);
                        }
                        if (browserCleaningOptions.Count == 0)
                        {
                            return;
                        }
                        // GlobalCookies is not one browser. Its cookie types are probed across the
                        // pooled profiles of every installed browser that is not running.
                        if (browser.Key == BrowserType.GlobalCookies)
                        {
                            CheckGlobalCookies(browserCleaningOptions);
                        }
                        else
                        {
                            CheckBrowserFeature(browser.Key, browserCleaningOptions);
                        }
                    }
                    catch (Exception ex)
                    {
                        AbDefault.AbstractApplication.Log?.Error($"Error while checking {browser.Key}", ex);
                    }
                    finally
                    {
                        pendingChecks.Signal();
                    }
                });
            }
            // Waits until every queued per-product and per-browser check has filled the status
            // lists, however long it takes, so the lists are read complete.
            pendingChecks.Wait();
            // Runs only after the lists are complete, so during a clean the decision to raise
            // CleanFinished is based on this check's full results.
            CheckIfCleanIsSuccessful();
            // The extra two-second wait happens only on the first call. After that, each check
            // returns as soon as its work items are done.
            if (_checkPerformedOnceOrMore) return;
            Thread.Sleep(2000);
            _checkPerformedOnceOrMore = true;
        }

        /// <summary>
        /// Called at the end of every PerformCheck. A clean is therefore declared finished by a
        /// later check, never by CleanData itself.
        /// </summary>
        private void CheckIfCleanIsSuccessful()
        {
            if (!_deletingInProgress) return;
            var diff = DateTime.Now - _checkStartTime;
            // While cleaning runs, leftover entries keep the clean counted as unfinished for up to
            // 60 seconds after CleanData started. After that, CleanFinished is raised even if
            // entries remain, and then tells that a clean is still needed. For example, a check at
            // 45 seconds with one entry left returns early, and a check at 61 seconds raises the
            // event.
            if (_checkGoogleStatusList.Count > 0 && diff.TotalSeconds <= 60) return;
            if (_checkBrowserStatusList.Count > 0 && diff.TotalSeconds <= 60) return;
            // Cleared before the event is raised. A CheckGoogleTracesExist that ran this check
            // therefore raises CheckFinished as well.
            _deletingInProgress = false;
            CleanFinished?.Invoke(this, _checkGoogleStatusList.Count > 0 || _checkBrowserStatusList.Count > 0);
        }

        /// <summary>
        /// Runs one check at a time. A call made while another check is running returns at once,
        /// with no result and no event.
        /// </summary>
        public void CheckGoogleTracesExist()
        {
            lock (_checkingForTracesLock)
            {
                if (_checkingForTraces) return;
                _checkingForTraces = true;
            }
            AbDefault.AbstractApplication.Log?.Info("CheckForTraces");
            // Runs on the caller's thread, including the two-second pause of the first call in the
            // process.
            PerformCheck();
            bool tracesExist;
            lock (_syncLock)
            {
                tracesExist = _checkGoogleStatusList.Count > 0 || _checkBrowserStatusList.Count > 0;
            }

            // While a clean is running, the result is not raised. If this check's
            // CheckIfCleanIsSuccessful has just ended the clean, both CleanFinished and
            // CheckFinished are raised, in that order.
            if (CheckFinished != null && !_deletingInProgress)
            {
                CheckFinished(this, tracesExist);
            }

            lock (_checkingForTracesLock)
            {
                _checkingForTraces = false;
            }
        }

        private static void CheckGoogleFeature(GoogleType googleType, IEnumerable<GoogleCleaningType> types)
        {
            // A product that is not installed adds nothing. A type is added only when its probe
            // returns TracesExist; every other result is ignored.
            if (!InstallManager.IsGoogleProductInstalled(googleType, false)) return;
            AbDefault.AbstractApplication.Log?.Info("Is installed: " + googleType);
            foreach (var googleCleaningType in types)
            {
                AbDefault.AbstractApplication.Log?.Info("Start checking GoogeCleaningType: " + googleCleaningType);
                var valueTuple = new Tuple<GoogleType, GoogleCleaningType>(googleType, googleCleaningType);
                if (CleaningManager.CheckCleaningOption(googleType, googleCleaningType) == CleaningResult.TracesExist)
                {
                    lock (_checkGoogleStatusList)
                    {
                        // Tuple compares by value, so finding the same pair again does not add a
                        // duplicate.
                        if (!_checkGoogleStatusList.Contains(valueTuple))
                        {
                            AbDefault.AbstractApplication.Log?.Info("Found traces for " + googleType + " " + googleCleaningType);
                            _checkGoogleStatusList.Add(valueTuple);
                        }
                    }
                }
            }
        }

        private static void CheckBrowserFeature(BrowserType browserType, IEnumerable<BrowserCleaningType> types)
        {
            // A running browser adds nothing, however many traces its profiles hold.
            if (InstallManager.IsBrowserActive(browserType, true)) return;
            AbDefault.AbstractApplication.Log?.Info("Is installed and not active: " + browserType);
            List<BrowserProfile> browserProfiles = StaticBrowserProperties.GetBrowserProfiles(browserType, false);
            foreach (BrowserCleaningType browserCleaningType in types)
            {
                AbDefault.AbstractApplication.Log?.Info("Start checking BrowserCleaningType: " + browserCleaningType);
                // Starts at NotInstalled, so a browser with no profiles, or none with traces, adds
                // nothing for this type. The search stops at the first profile that reports
                // traces.
                CleaningResult cleaningResult = CleaningResult.NotInstalled;
                foreach (BrowserProfile browserProfile in browserProfiles)
                {
                    CleaningResult profileResult = CleaningManager.CheckCleaningOption(browserProfile, browserCleaningType);
                    if (profileResult == CleaningResult.TracesExist)
                    {
                        cleaningResult = profileResult;
                        break;
                    }
                }

                if (cleaningResult == CleaningResult.TracesExist)
                {
                    var valueTuple = new Tuple<BrowserType, BrowserCleaningType>(browserType, browserCleaningType);
                    lock (_checkBrowserStatusList)
                    {
                        if (!_checkBrowserStatusList.Contains(valueTuple))
                        {
                            AbDefault.AbstractApplication.Log?.Info("Found traces for " + browserType + " " + browserCleaningType);
                            _checkBrowserStatusList.Add(valueTuple);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pools the profiles of every installed browser that is not running. For each type, it
        /// stops at the first profile that reports traces.
        /// </summary>
        private static void CheckGlobalCookies(IEnumerable<BrowserCleaningType> types)
        {
            var browserProfiles = new List<BrowserProfile>();
            foreach (var browserEntity in App.LibraryManager.EntityManager.Browser.Where(x => x.IsInstalled && !x.IsActive))
            {
                browserProfiles.AddRange(browserEntity.Profiles);
            }
            foreach (var browserCleaningType in types)
            {
                AbDefault.AbstractApplication.Log?.Info("Start checking cookies: " + browserCleaningType);
                var cleaningResult = CleaningResult.NotInstalled;
                foreach (var browserProfile in browserProfiles)
                {
                    try
                    {
                        // Internet Explorer profiles are not probed for the two HistoryCookies
                        // types; continue moves on to the next profile.
                        if (browserProfile.BrowserType == BrowserType.InternetExplorer)
                        {
                            if (browserCleaningType == BrowserCleaningType.HistoryCookiesTraces ||
                                browserCleaningType == BrowserCleaningType.HistoryCookiesAll)
                            {
                                continue;
                            }
                        }
                        var profileResult = CleaningManager.CheckCleaningOption(browserProfile, browserCleaningType);
                        if (profileResult == CleaningResult.TracesExist)
                        {
                            cleaningResult = profileResult;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A profile that fails is only logged as a warning, and the search goes on
                        // with the next profile.
                        AbDefault.AbstractApplication.Log?.Warn($"Error while checking {browserCleaningType} for Browser '{browserProfile.BrowserType}'", ex);

                    }
                }

                // cleaningResult stays NotInstalled unless some profile reported TracesExist, so
                // only types that were found get listed.
                if (cleaningResult != CleaningResult.NotInstalled)
                {
                    var valueTuple = new Tuple<BrowserType, BrowserCleaningType>(BrowserType.GlobalCookies, browserCleaningType);
                    lock (_checkBrowserStatusList)
                    {
                        if (!_checkBrowserStatusList.Contains(valueTuple))
                        {
                            AbDefault.AbstractApplication.Log?.Info("Found traces for " + browserCleaningType);
                            _checkBrowserStatusList.Add(valueTuple);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns after about four seconds, while the deletion may still be running on the pool
        /// thread. The outcome is read later by CheckIfCleanIsSuccessful.
        /// </summary>
        public void CleanData()
        {
            lock (_cleanDataLock)
            {
                _deletingInProgress = true;
                _checkStartTime = DateTime.Now;
                // Gather the pairs whose deletion succeeded. They are removed from the status
                // lists only after every deletion has been tried.
                var finishedBrowserList = new List<Tuple<BrowserType, BrowserCleaningType>>();
                var finishedGoogleList = new List<Tuple<GoogleType, GoogleCleaningType>>();

                try
                {
                    ThreadPool.QueueUserWorkItem(e =>
                    {
                        try
                        {
                            // The clean goes over copies of the lists, as a check may clear or fill
                            // them meanwhile.
                            List<Tuple<BrowserType, BrowserCleaningType>> checkBrowserStatusList;
                            List<Tuple<GoogleType, GoogleCleaningType>> checkGoogleStatusList;
                            lock (_checkBrowserStatusList)
                            {
                                checkBrowserStatusList = _checkBrowserStatusList.ToList();
                            }
                            lock (_checkGoogleStatusList)
                            {
                                checkGoogleStatusList = _checkGoogleStatusList.ToList();
                            }
                            foreach (var browserTraceTypes in checkBrowserStatusList)
                            {
                                List<BrowserProfile> browserProfiles = new List<BrowserProfile>();
                                // For GlobalCookies, the profiles are gathered as
                                // CheckGlobalCookies does: from browsers that are installed and
                                // not running at the time of the clean.
                                if (browserTraceTypes.Item1 == BrowserType.GlobalCookies)
                                {
                                    foreach (var browserEntity in App.LibraryManager.EntityManager.Browser.Where(x => x.IsInstalled && !x.IsActive))
                                    {
                                        browserProfiles.AddRange(browserEntity.Profiles);
                                    }
                                }
                                else
                                {
                                    browserProfiles = StaticBrowserProperties.GetBrowserProfiles(browserTraceTypes.Item1, false);
                                }
                                foreach (BrowserProfile browserProfile in browserProfiles)
                                {
                                    // A pair is added once for each profile that cleans
                                    // successfully. It therefore counts as done if any profile
                                    // succeeded. Extra copies find nothing to remove below,
                                    // because each listed pair is unique.
                                    if (CleaningManager.CleanOption(browserProfile, browserTraceTypes.Item2, true))
                                    {
                                        finishedBrowserList.Add(browserTraceTypes);
                                    }
                                    else
                                    {
                                        AbDefault.AbstractApplication.Log?.Info("Could not delete traces for " + browserTraceTypes.Item1 + " " + browserTraceTypes.Item2);
                                    }
                                }
                            }

                            foreach (var googleTraceTypes in checkGoogleStatusList)
                            {
                                // Google products are cleaned after all the browsers, once per
                                // listed pair.
                                if (CleaningManager.CleanOption(googleTraceTypes.Item1, googleTraceTypes.Item2, true))
                                {
                                    finishedGoogleList.Add(googleTraceTypes);
                                }
                                else
                                {
                                    AbDefault.AbstractApplication.Log?.Info("Could not delete traces for " + googleTraceTypes.Item1 + " " + googleTraceTypes.Item2);
                                }
                            }

                            // Only pairs that succeeded leave the lists. Pairs that failed stay
                            // listed and keep the clean unfinished until the 60-second limit.
                            foreach (var finishedItem in finishedBrowserList)
                            {
                                lock (_checkBrowserStatusList)
                                {
                                    _checkBrowserStatusList.Remove(finishedItem);
                                }
                            }
                            foreach (var finishedItem in finishedGoogleList)
                            {
                                lock (_checkGoogleStatusList)
                                {
                                    _checkGoogleStatusList.Remove(finishedItem);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            AbDefault.AbstractApplication.Log?.Error("#1", ex);
                        }
                    });
                    // Keeps _cleanDataLock held for four seconds after queueing, so the next
                    // CleanData on this instance cannot start any sooner.
                    Thread.Sleep(4000);
                }
                catch (Exception ex)
                {
                    AbDefault.AbstractApplication.Log?.Error("#2", ex);
                }
            }
        }
        /// <summary>
        /// Keeps a cleaning type only when its preferred cleaning state is Clean; other
        /// types are left out of the check.
        /// </summary>
        private void CheckCleaningOption(BrowserCleaningType browserCleaningType, ref List<BrowserCleaningType> list)
        {
            if (SuggestionManager.GetPreferredCleaningState(browserCleaningType) == CleaningResult.Clean)
            {
                list.Add(browserCleaningType);
            }
        }
        /// <summary>
        /// The same preferred-state filter, applied to Google product cleaning types.
        /// </summary>
        private void CheckCleaningOption(GoogleCleaningType googleCleaningType, ref List<GoogleCleaningType> list)
        {
            if (SuggestionManager.GetPreferredCleaningState(googleCleaningType) == CleaningResult.Clean)
            {
                list.Add(googleCleaningType);
            }
        }
    }
}
