/*
 * Polls the running processes once a minute and raises ProcessClosed when a browser or Google
 * program seen at the previous tick has gone. The constructor records the current process names
 * and starts a Windows Forms timer, which ticks only while the creating thread runs a message
 * loop. Each tick compares a fresh snapshot with the stored one and then replaces the stored one.
 * Active starts or stops the polling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using AbDefault;

namespace GRadar.Model
{
    public class ProcessObserver
    {
        /// <summary>
        /// Lower-cased names, so comparisons ignore case. Several processes with the same name
        /// collapse into one entry.
        /// </summary>
        private readonly HashSet<string> _oldProcessesList = new HashSet<string>();
        private readonly System.Windows.Forms.Timer _timer;
        private bool _active = true;

        public event EventHandler ProcessClosed;

        public bool Active
        {
            get { return _active; }
            set
            {
                // The timer is started or stopped only when the value changes, so setting the same
                // value again does nothing.
                if (_active != value)
                {
                    if (value)
                        _timer.Start();
                    else
                        _timer.Stop();

                    _active = value;
                }
            }
        }
		
        public ProcessObserver()
        {
            foreach (Process process in Process.GetProcesses())
            {
                _oldProcessesList.Add(process.ProcessName.ToLower());
            }

            _timer = new System.Windows.Forms.Timer();
            // 60,000 ms is one minute. A program that starts and exits between two ticks is never
            // seen.
            _timer.Interval = 60 * 1000;
            _timer.Tick += OnTick;
            _timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            if (!Active) return;
            try
            {
                var processes = Process.GetProcesses();
                HashSet<string> newProcessesList = new HashSet<string>();
                foreach (Process process in processes)
                {
                    newProcessesList.Add(process.ProcessName.ToLower());
                }

                // Raises ProcessClosed once per watched name that has disappeared. Two such
                // programs closed within the same minute give two events, each after a two-second
                // pause on the timer's thread.
                foreach (var oldProc in _oldProcessesList)
                {
                    if (IsGoogleProcess(oldProc) && !newProcessesList.Contains(oldProc))
                    {
                        Thread.Sleep(2000);
                        ProcessClosed?.Invoke(this, EventArgs.Empty);
                    }
                }
                // If anything above throws, the catch skips this step, and the next tick compares
                // against the older snapshot.
                _oldProcessesList.Clear();
                foreach (Process process in processes)
                {
                    _oldProcessesList.Add(process.ProcessName.ToLower());
                }
            }
            catch (Exception x)
            {
                AbDefault.AbstractApplication.Log?.Error(x);
            }
        }

        public static bool IsGoogleCleanActive()
        {
            foreach (Process process in Process.GetProcesses())
            {
                // Matches gclean in any letter case, with or without .exe.
                if (process.ProcessName.ToLower().Equals("gclean")) return true;
                if (process.ProcessName.ToLower().Equals("gclean.exe")) return true;
            }
            return false;
        }

        /// <summary>
        /// Expects a lower-cased process name without an extension, as OnTick stores it. Browsers
        /// count here as well as Google programs.
        /// </summary>
        private static bool IsGoogleProcess(string process)
        {
            switch (process)
            {
                case "chrome":
                case "iexplore":
                case "safari":
                case "opera":
                case "firefox":
                case "edge":
                case "msedge":
                case "browser7":
                case "googleearth":
                case "googledesktop":
                    return true;
            }
            return false;
        }
    }
}
