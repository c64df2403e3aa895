using AbBugReporter;
using AbLog.Commons;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AbSettings
{
    /// <summary>
    /// The globals of a legacy program: its settings, its settings keeper, its language and its
    /// log. Log lines go to %APPDATA%\Obrotia\&lt;AppName&gt;\&lt;AppName&gt;.log and to the
    /// in-memory history that a bug report shows.
    /// </summary>
    public static class G
    {
        private const int _maxLogHistory = 500;

        private static readonly List<string> _logHistory = new List<string>();
        private static readonly object _lock = new object();
        private static FileLog _fileLog;
        private static SettingsKeeper _sk;
        private static LanguageInfo _language;

        public static event EventHandler CurrentLanguageChanged;

        public static Properties.Settings S => Properties.Settings.Default;

        /// <summary>
        /// The string settings of the program that AbSettings has no property for.
        /// </summary>
        public static Dictionary<string, string> S_OtherSettings { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The program's own store, under its AppName, for the current user, unless another store
        /// is set.
        /// </summary>
        public static SettingsKeeper Sk
        {
            get
            {
                lock (_lock)
                {
                    return _sk ??= new SettingsKeeper(ManagerType.Registry, AppName, true);
                }
            }
            set
            {
                lock (_lock)
                {
                    _sk = value;
                }
            }
        }

        /// <summary>
        /// Null until a language is chosen. Setting it refills every language class through
        /// CurrentLanguageChanged.
        /// </summary>
        public static LanguageInfo Language
        {
            get { return _language; }
            set
            {
                _language = value;
                CurrentLanguageChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        public static BugReporter BugReporter { get; } = new BugReporter();

        public static string VersionInfo =>
            $"{AppName} {S.AppVersion ?? Assembly.GetEntryAssembly()?.GetName().Version?.ToString()} on {RuntimeInformation.OSDescription}";

        public static IEnumerable<string> LogHistory
        {
            get
            {
                lock (_lock)
                {
                    return _logHistory.ToArray();
                }
            }
        }

        private static string AppName => S.AppName ?? Assembly.GetEntryAssembly()?.GetName().Name ?? "Obrotia";

        public static void log(string msg)
        {
            Write(msg);
        }

        /// <summary>
        /// Tags the line with the method of the given frame.
        /// </summary>
        public static void log(string msg, StackFrame frame)
        {
            var method = frame?.GetMethod();
            Write(method == null ? msg : $"{method.DeclaringType?.Name}.{method.Name}: {msg}");
        }

        public static void log(Exception ex)
        {
            Write(ex?.ToString());
        }

        /// <summary>
        /// Adds what a bug report needs to know of this machine to the history.
        /// </summary>
        public static void AddSystemInfosToLogHistory()
        {
            Write("Version: " + VersionInfo);
            Write($"OS: {RuntimeInformation.OSDescription} ({RuntimeInformation.OSArchitecture}), .NET {Environment.Version}");
            Write($"64-bit process: {Environment.Is64BitProcess}, culture: {CultureInfo.CurrentCulture.Name}, UI culture: {CultureInfo.CurrentUICulture.Name}");
        }

        private static void Write(string msg)
        {
            lock (_lock)
            {
                _logHistory.Add($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {msg}");
                if (_logHistory.Count > _maxLogHistory)
                {
                    _logHistory.RemoveAt(0);
                }

                _fileLog ??= new FileLog(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obrotia", AppName, AppName + ".log"));
            }

            _fileLog.Info(msg);
        }
    }
}
