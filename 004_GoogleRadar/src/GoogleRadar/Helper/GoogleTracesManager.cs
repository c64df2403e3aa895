/*
 * Looks for Google Earth, Picasa, Internet Explorer and Chrome traces on the thread pool and
 * deletes the ones found. PerformCheck clears two static result lists, starts six workers that add
 * a (product, action) tuple for each enabled option CleaningManager reports as needing cleaning,
 * then blocks until all six signal. CheckGoogleTracesExist wraps that check, refuses overlapping
 * runs and raises CheckFinishedEvent. CleanData cleans the listed tuples on a pool thread, and the
 * next check raises CleanFinishedEvent once it finds nothing or 60 seconds have passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AbSettings;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleRadar.Helper
{
	internal class GoogleTracesManager
	{
		/// <summary>
		/// The bool is true when traces are left: traces found for CheckFinishedEvent, traces still
		/// present for CleanFinishedEvent.
		/// </summary>
		public delegate void CheckFinishedDelegate(bool cleanNeeded);

		/// <summary>
		/// Taken around the final count of the two lists in CheckGoogleTracesExist.
		/// </summary>
		private readonly object _syncLock = new object();

		/// <summary>
		/// Makes CleanData calls run one after another; each call holds it through the 4-second
		/// sleep after queuing its worker.
		/// </summary>
		private readonly object _cleanDataLock = new object();

		/// <summary>
		/// Guards the test-and-set of _checkingForTraces, so only one caller at a time starts a
		/// check.
		/// </summary>
		private readonly object _checkingForTracesLock = new object();

		/// <summary>
		/// Static lists are shared by every instance; worker threads add to them while CleanData
		/// may remove from them, and List is not thread-safe, so each is locked on itself.
		/// </summary>
		private static readonly List<Tuple<GoogleType, Actions>> _checkActionStatusList = new List<Tuple<GoogleType, Actions>>();

		private static readonly List<Tuple<BrowserType, BrowserCleaningType>> _checkBrowserStatusList = new List<Tuple<BrowserType, BrowserCleaningType>>();

		/// <summary>
		/// Set while CheckGoogleTracesExist runs; a second call that finds it true returns at once
		/// and raises no event.
		/// </summary>
		private static bool _checkingForTraces;

		/// <summary>
		/// False until the first PerformCheck completes, so only that first run sleeps 2 seconds
		/// before returning.
		/// </summary>
		private static bool _checkPerformedOnceOrMore;

		/// <summary>
		/// True from the start of CleanData until CheckIfCleanIsSuccessful reports; while it is
		/// true, CheckFinishedEvent is not raised.
		/// </summary>
		private static bool _deletingInProgress;

		/// <summary>
		/// Time the current clean began; the 60-second limit in CheckIfCleanIsSuccessful is
		/// measured from it.
		/// </summary>
		private DateTime _checkStartTime;

		public event CheckFinishedDelegate CheckFinishedEvent;

		public event CheckFinishedDelegate CleanFinishedEvent;

		public void PerformCheck()
		{
			// Results from the previous run are dropped before new checks start, so any pending
			// clean list is replaced. Each list is locked on itself, as pool threads fill it while a
			// clean may copy it.
			lock (_checkActionStatusList)
			{
				_checkActionStatusList.Clear();
			}
			lock (_checkBrowserStatusList)
			{
				_checkBrowserStatusList.Clear();
			}
			// Starts at six, one count per worker below; each lambda signals in finally, so an
			// early return or an exception still lets the Wait finish.
			using var pendingChecks = new CountdownEvent(6);

			ThreadPool.QueueUserWorkItem(d =>
			{
				try
				{
					var actes = new List<Actions>();
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthCache)
					{
						actes.Add(Actions.ClearCacheFolder);
					}
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthHistory)
					{
						actes.Add(Actions.ClearHistory);
					}
					// With both options off there is nothing to check; the return still passes
					// through finally and signals.
					if (actes.Count == 0) return;

					CheckGoogleFeature(GoogleType.GoogleEarth, actes);
				}
				catch (Exception ex)
				{
					G.log("Error while checking for state");
					G.log(ex);
				}
				finally
				{
					pendingChecks.Signal();
				}
			});

			ThreadPool.QueueUserWorkItem(d =>
			{
				try
				{
					var actes = new List<BrowserCleaningType>();
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleCookies)
					{
						actes.Add(BrowserCleaningType.BrowserCookies);
					}
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsYouTubeCookies)
					{
						actes.Add(BrowserCleaningType.YouTube);
					}
					if (actes.Count == 0) return;

					// Both the Google and the YouTube cookie checks run against IE, which
					// CheckBrowserFeature checks without testing whether it is active.
					CheckBrowserFeature(BrowserType.IE, actes);
				}
				catch (Exception ex)
				{
					G.log("Error while checking for state");
					G.log(ex);
				}
				finally
				{
					pendingChecks.Signal();
				}
			});

			// Chrome's options are split over three workers, so CheckBrowserFeature may run for
			// Chrome up to three times in parallel, each time with its own set of types.
			ThreadPool.QueueUserWorkItem(d =>
			{
				try
				{
					var actes = new List<BrowserCleaningType>();
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCookies)
					{
						actes.Add(BrowserCleaningType.SessionCookies);
					}
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDOMCookies)
					{
						actes.Add(BrowserCleaningType.DOMCookies);
					}
					if (actes.Count == 0) return;

					CheckBrowserFeature(BrowserType.GoogleChrome, actes);
				}
				catch (Exception ex)
				{
					G.log("Error while checking for state");
					G.log(ex);
				}
				finally
				{
					pendingChecks.Signal();
				}
			});

			ThreadPool.QueueUserWorkItem(d =>
			{
				try
				{
					var actes = new List<BrowserCleaningType>();
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeHistory)
					{
						actes.Add(BrowserCleaningType.History);
					}
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDownloadList)
					{
						actes.Add(BrowserCleaningType.DownloadList);
					}
					if (actes.Count == 0) return;

					CheckBrowserFeature(BrowserType.GoogleChrome, actes);
				}
				catch (Exception ex)
				{
					G.log("Error while checking for state");
					G.log(ex);
				}
				finally
				{
					pendingChecks.Signal();
				}
			});

			ThreadPool.QueueUserWorkItem(d =>
			{
				try
				{
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCache)
					{
						CheckBrowserFeature(BrowserType.GoogleChrome, new List<BrowserCleaningType> { BrowserCleaningType.Cache });
					}
				}
				catch (Exception ex)
				{
					G.log("Error while checking for state");
					G.log(ex);
				}
				finally
				{
					pendingChecks.Signal();
				}
			});

			ThreadPool.QueueUserWorkItem(d =>
			{
				try
				{
					if (GoogleRadarSettings.GoogleTracesCleaningOptionsGooglePicasaCache)
					{
						CheckGoogleFeature(GoogleType.GooglePicasa, new List<Actions> { Actions.ClearPicasaCache });
					}
				}
				catch (Exception ex)
				{
					G.log("Error while checking for state");
					G.log(ex);
				}
				finally
				{
					pendingChecks.Signal();
				}
			});

			// PerformCheck waits until all six workers are done, so the caller reads the lists
			// complete, however long a check takes.
			pendingChecks.Wait();
			// Runs before the first-run sleep, so a clean result is reported as soon as the fresh
			// lists are complete.
			CheckIfCleanIsSuccessful();
			if (_checkPerformedOnceOrMore) return;
			// Only the first completed check waits 2 extra seconds; every later check returns
			// right after reporting.
			Thread.Sleep(2000);
			_checkPerformedOnceOrMore = true;
		}

		private void CheckIfCleanIsSuccessful()
		{
			// Reports a clean result only while a clean is in progress; it invokes
			// CleanFinishedEvent once both lists are empty or 60 seconds have passed since CleanData
			// began, with true when traces remain.
			if (!_deletingInProgress) return;

			// Example: a clean that began 45 s ago with one tuple still found returns here and
			// leaves it to a later check; at 61 s the same state reports true.
			var time = DateTime.Now - _checkStartTime;
			if (_checkActionStatusList.Count > 0 && time.TotalSeconds <= 60) return;
			if (_checkBrowserStatusList.Count > 0 && time.TotalSeconds <= 60) return;

			_deletingInProgress = false;
			if (CleanFinishedEvent != null)
			{
				CleanFinishedEvent.Invoke(_checkActionStatusList.Count > 0 || _checkBrowserStatusList.Count > 0);
			}
		}

		public void CheckGoogleTracesExist()
		{
			lock (_checkingForTracesLock)
			{
				if (_checkingForTraces) return;
				_checkingForTraces = true;
			}

			G.log("CheckForTraces");

			PerformCheck();

			bool cleanNeeded;
			lock (_syncLock)
			{
				// Counted after PerformCheck has joined all six workers, so the result covers
				// every product that was checked.
				cleanNeeded = _checkActionStatusList.Count > 0 || _checkBrowserStatusList.Count > 0;
			}
			// Skipped during a clean, because the outcome then goes out through CleanFinishedEvent
			// instead.
			if (CheckFinishedEvent != null && !_deletingInProgress)
			{
				CheckFinishedEvent.Invoke(cleanNeeded);
			}

			// Reset only after the event, so a handler that calls CheckGoogleTracesExist again
			// returns at once.
			lock (_checkingForTracesLock)
			{
				_checkingForTraces = false;
			}
		}

		/// <summary>
		/// Adds one tuple per action that CleaningManager marks as needing cleaning; nothing is
		/// added when the product is not installed.
		/// </summary>
		private static void CheckGoogleFeature(GoogleType googleType, IEnumerable<Actions> actions)
		{
			if (!InstallManager.IsGoogleProductInstalled(googleType))
			{
				return;
			}
			G.log("Is installed: " + googleType);
			foreach (var action in actions)
			{
				G.log("Starting check action " + action);

				if (CleaningManager.CheckCleaningOption(googleType, action) == CleaningResult.NeedsTobeCleaned)
				{
					var entry = new Tuple<GoogleType, Actions>(googleType, action);
					lock (_checkActionStatusList)
					{
						// Contains compares Tuple items by value, so the same product and action
						// found twice is listed only once.
						if (!_checkActionStatusList.Contains(entry))
						{
							G.log("Found traces for " + googleType + " " + action);
							_checkActionStatusList.Add(entry);
						}
					}
				}
			}
		}

		private static void CheckBrowserFeature(BrowserType browserType, IEnumerable<BrowserCleaningType> cleaningTypes)
		{
			// IE skips the activity test; any other browser is skipped entirely while
			// InstallManager reports it active, so no traces are listed for a running browser.
			if (browserType != BrowserType.IE)
			{
				if (InstallManager.IsBrowserActive(browserType))
				{
					return;
				}

				G.log("Is installed and not active: " + browserType);
			}
			foreach (var action in cleaningTypes)
			{
				G.log("Starting check action " + action);

				if (CleaningManager.CheckCleaningOption(browserType, action) == CleaningResult.NeedsTobeCleaned)
				{
					var entry = new Tuple<BrowserType, BrowserCleaningType>(browserType, action);
					lock (_checkBrowserStatusList)
					{
						if (!_checkBrowserStatusList.Contains(entry))
						{
							G.log("Found traces for " + browserType + " " + action);
							_checkBrowserStatusList.Add(entry);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns after about 4 seconds whether or not the worker has finished; success is judged
		/// later by CheckIfCleanIsSuccessful, using the lists that a following PerformCheck fills.
		/// </summary>
		public void CleanData()
		{
			lock (_cleanDataLock)
			{
				_deletingInProgress = true;
				_checkStartTime = DateTime.Now;
				// Filled only by the single worker below and read after its loops, so these locals
				// need no lock.
				var finishedBrowserList = new List<Tuple<BrowserType, BrowserCleaningType>>();
				var finishedGoogleList = new List<Tuple<GoogleType, Actions>>();
				try
				{
					ThreadPool.QueueUserWorkItem(d =>
					{
						try
						{
							// The clean goes over copies of the lists, as a check may clear or fill them
							// meanwhile.
							List<Tuple<BrowserType, BrowserCleaningType>> checkBrowserStatusList;
							List<Tuple<GoogleType, Actions>> checkActionStatusList;
							lock (_checkBrowserStatusList)
							{
								checkBrowserStatusList = _checkBrowserStatusList.ToList();
							}
							lock (_checkActionStatusList)
							{
								checkActionStatusList = _checkActionStatusList.ToList();
							}
							foreach (var entry in checkBrowserStatusList)
							{
								// Only entries reported as Cleaned are collected for removal; any
								// other result is logged and the tuple stays in the shared list.
								if (CleaningManager.CleanOption(entry.Item1, entry.Item2, true) == CleaningResult.Cleaned)
								{
									finishedBrowserList.Add(entry);
								}
								else
								{
									G.log("Could not delete traces for " + entry.Item1 + " " + entry.Item2);
								}
							}

							foreach (var entry in checkActionStatusList)
							{
								if (CleaningManager.CleanOption(entry.Item1, entry.Item2, true) == CleaningResult.Cleaned)
								{
									finishedGoogleList.Add(entry);
								}
								else
								{
									G.log("Could not delete traces for " + entry.Item1 + " " + entry.Item2);
								}
							}

							// Removal is by value and runs after all cleaning, so a tuple that a
							// check re-added in the meantime is removed as well.
							foreach (var entry in finishedBrowserList)
							{
								lock (_checkBrowserStatusList)
								{
									_checkBrowserStatusList.Remove(entry);
								}
							}

							foreach (var entry in finishedGoogleList)
							{
								lock (_checkActionStatusList)
								{
									_checkActionStatusList.Remove(entry);
								}
							}
						}
						catch (Exception ex)
						{
							G.log(ex);
						}
					});
					// Keeps _cleanDataLock held for 4 seconds after queuing, so a second CleanData
					// call waits at least that long before starting.
					Thread.Sleep(4000);
				}
				catch (Exception ex)
				{
					G.log(ex);
				}
			}
		}
	}
}
