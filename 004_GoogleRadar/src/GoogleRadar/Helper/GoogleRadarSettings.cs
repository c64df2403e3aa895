/*
 * Exposes the program's stored options as static properties over one lazily built SettingsKeeper,
 * which is created with the RegistryHKCU manager type on the first read of Sk. Each getter reads
 * one fixed dotted key through Sk.GetValue and passes a fallback literal with it. Every setter
 * except BrowserMaskEnabled logs the new value through G.log before writing it with Sk.SetEntry.
 * GoogleTracesManager reads the trace and cleaning flags each time it starts a check, so the set
 * of checks it runs follows whatever these properties return at that moment.
 */
using AbSettings;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;

namespace GoogleRadar.Helper
{
	/// <summary>
	/// All members are static, so the properties are used through the class name and share the one
	/// keeper in _sk.
	/// </summary>
	public class GoogleRadarSettings
	{
		/// <summary>
		/// Guards both the lazy creation and the replacement of _sk; it is static, so it covers
		/// every caller of the class.
		/// </summary>
		private static readonly object _skLock = new object();

		/// <summary>
		/// Null until the first read of Sk, and again after a null is assigned to Sk, in which case
		/// the getter builds a new one.
		/// </summary>
		private static SettingsKeeper _sk;

		public static SettingsKeeper Sk
		{
			get
			{
				// The unlocked outer test skips the lock on every read once the keeper exists.
				if (_sk == null)
				{
					lock (_skLock)
					{
						// The second test inside the lock stops two threads that both saw null
						// from each building a keeper; only the first keeper made is kept.
						if (_sk == null)
						{
							// Every property below goes through this keeper, so changing these
							// arguments changes the store that all of them read and write.
							_sk = new SettingsKeeper(ManagerType.RegistryHKCU, "GRadar.settings", "GClean", true);
						}
					}
				}

				return _sk;
			}
			// Assigning replaces the keeper that every property uses; assigning null makes the
			// next read build the default keeper again.
			set
			{
				lock (_skLock)
				{
					_sk = value;
				}
			}
		}

		public static bool StartAtLogon
		{
			// The key literal is written out twice per property, once in the getter and once in
			// the setter, so the two must be kept identical or a write lands under a key the
			// getter never reads.
			get { return Sk.GetValue("GoogleRadar.StartAtLogon", false); }
			set
			{
				G.log("Setting \"StartAtLogon\" to: " + value);
				Sk.SetEntry("GoogleRadar.StartAtLogon", value);
			}
		}

		public static bool GoogleTracesEnabled
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.Enabled", true); }
			set
			{
				G.log("Setting \"GoogleTracesEnabled\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.Enabled", value);
			}
		}

		public static int GoogleTracesPerformLastAction
		{
			// Stored as an int rather than a bool, with 0 as its fallback; the setter logs it
			// under the shorter name PerformLastAction.
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.PerformLastAction", 0); }
			set
			{
				G.log("Setting \"PerformLastAction\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.PerformLastAction", value);
			}
		}

		public static bool GoogleTracesShowFoundNotification
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.ShowFoundNotification", true); }
			set
			{
				G.log("Setting \"ShowFoundNotification\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.ShowFoundNotification", value);
			}
		}

		public static bool GoogleTracesShowDeletedNotification
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.ShowDeletedNotification", true); }
			set
			{
				G.log("Setting \"ShowDeletedNotification\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.ShowDeletedNotification", value);
			}
		}

		public static int GoogleTracesInterval
		{
			// An int with fallback 10; nothing in this class checks a unit or a range, so any
			// integer written is stored as given.
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.Interval", 10); }
			set
			{
				G.log("Setting \"GoogleTraces Interval\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.Interval", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleEarthHistory
		{
			// From here down to the DOM cookies option, the setters log the full key rather than a
			// short name, so a log search for these options must use the key.
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GoogleEarth.History", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GoogleEarth.History\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GoogleEarth.History", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleEarthCache
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GoogleEarth.Cache", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GoogleEarth.Cache\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GoogleEarth.Cache", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleChromeCookies
		{
			// PerformCheck reads the Chrome cookie and DOM cookie flags in one worker, history and
			// download list in another, and cache in a third, so each group is checked separately.
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.Cookies", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.Cookies\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.Cookies", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleChromeHistory
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.History", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.History\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.History", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleChromeDownloadList
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.DownloadList", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.DownloadList\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.DownloadList", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleChromeCache
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.Cache", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.Cache\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.Cache", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGooglePicasaCache
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GooglePicasa.Cache", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GooglePicasa.Cache\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GooglePicasa.Cache", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsYouTubeCookies
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.YouTube.Cookies", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.YouTube.Cookies\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.YouTube.Cookies", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleCookies
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.Google.Cookies", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.Google.Cookies\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.Google.Cookies", value);
			}
		}

		public static bool GoogleTracesCleaningOptionsGoogleChromeDOMCookies
		{
			get { return Sk.GetValue("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.DOMCookies", true); }
			set
			{
				G.log("Setting \"GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.DOMCookies\" to: " + value);
				Sk.SetEntry("GoogleRadar.GoogleTraces.CleaningOptions.GoogleChrome.DOMCookies", value);
			}
		}


		public static bool BrowserMaskEnabled
		{
			get { return Sk.GetValue("GoogleRadar.BrowserMask.Enabled", true); }
			// Unlike the other setters, this one writes without a log line.
			set { Sk.SetEntry("GoogleRadar.BrowserMask.Enabled", value); }
		}

		public static bool BrowserCheckEnabled
		{
			get { return Sk.GetValue("GoogleRadar.BrowserCheck.Enabled", true); }
			set
			{
				G.log("Setting \"BrowserCheckEnabled\" to: " + value);
				Sk.SetEntry("GoogleRadar.BrowserCheck.Enabled", value);
			}
		}


		public static bool BrowserCheckOptimizeAutomatically
		{
			// Along with StartAtLogon, one of the two bool keys whose fallback is false rather
			// than true.
			get { return Sk.GetValue("GoogleRadar.BrowserCheck.OptimizeAutomatically", false); }
			set
			{
				G.log("Setting \"BrowserCheckOptimizeAutomatically\" to: " + value);
				Sk.SetEntry("GoogleRadar.BrowserCheck.OptimizeAutomatically", value);
			}
		}

		public static bool BrowserCheckShowOptimizedNotification
		{
			get { return Sk.GetValue("GoogleRadar.BrowserCheck.ShowOptimizedNotification", true); }
			set
			{
				G.log("Setting \"BrowserCheckShowOptimizedNotification\" to: " + value);
				Sk.SetEntry("GoogleRadar.BrowserCheck.ShowOptimizedNotification", value);
			}
		}
	}
}
