using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using AbSettings;
using Timer = System.Windows.Forms.Timer;

namespace GoogleRadar.Helper
{
	/// <summary>
	/// Polls the process list once a minute and raises ProcessClosedEvent when a watched browser or
	/// product name present at the last poll is gone.
	/// </summary>
	public class ProcessesObserver
	{
		private readonly HashSet<string> _oldProcessesList = new HashSet<string>();

		public bool Active { get; set; }

		public event EventHandler ProcessClosedEvent;

		public ProcessesObserver()
		{
			foreach (var process in Process.GetProcesses())
			{
				_oldProcessesList.Add(process.ProcessName.ToLower());
			}
			Active = true;
			// Windows Forms timer fires on the thread that created it, which needs a message loop;
			// with none, Tick never runs.
			var timer = new Timer { Interval = 60000 };
			timer.Tick += CheckForProcessesClosed;
			timer.Start();
		}

		public static bool IsGoogleCleanActive()
		{
			foreach (var process in Process.GetProcesses())
			{
				// ProcessName normally omits ".exe"; both spellings are accepted.
				if (process.ProcessName.ToLower().Equals("gclean")) return true;
				if (process.ProcessName.ToLower().Equals("gclean.exe")) return true;
			}
			return false;
		}

		private void CheckForProcessesClosed(object sender, EventArgs e)
		{
			if (!Active) return;

			try
			{
				var processes = Process.GetProcesses();

				var newProcessesList = new HashSet<string>();
				foreach (var process in processes)
				{
					newProcessesList.Add(process.ProcessName.ToLower());
				}

				foreach (var process in _oldProcessesList)
				{
					// Names are compared in lower case, matching how both sets are filled.
					if (!IsGoogleProcess(process)) continue;

					if (!newProcessesList.Contains(process))
					{
						// Raised once per closed name, so several programs closing between polls
						// give several events, each after its own 2-second pause on a pool thread.
						ThreadPool.QueueUserWorkItem(d => GoogleProcessClosed());
					}
				}

				// Snapshot is replaced from the same process array, so the next poll compares
				// against exactly what was seen now.
				_oldProcessesList.Clear();
				foreach (var process in processes)
				{
					_oldProcessesList.Add(process.ProcessName.ToLower());
				}
			}
			catch (Exception ex)
			{
				G.log(ex);
			}
		}

		private void GoogleProcessClosed()
		{
			// The sleep runs on a pool thread, not on the UI thread of the timer, and gives the
			// exiting program time to release its files before listeners check them.
			Thread.Sleep(2000);
			if (ProcessClosedEvent != null)
			{
				ProcessClosedEvent.Invoke(null, null);
			}
		}

		private static bool IsGoogleProcess(string process)
		{
			switch (process)
			{
				case "chrome": return true;
				case "googledesktop": return true;
				case "googleearth": return true;
				case "picasa3": return true;
				case "picasa2": return true;
				case "picasa1": return true;
				case "picasa": return true;
				case "firefox": return true;
				case "iexplore": return true;
				case "safari": return true;
				case "edge": return true;
				case "opera": return true;
				case "browser7": return true;
			}
			return false;
		}
	}
}
