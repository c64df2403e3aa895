/*
 * Resolves user names, the logged-in user's SID and per-user folder paths, preferring the
 * logged-in user's registry hive to the process's own profile. Names and the SID are computed once
 * through Lazy fields, and the logged-in AppData paths are cached with double-checked locking.
 * Folder lookups go from GetLoggedInFolderPath to GetShellFolderValue, and a null result falls
 * back to the process's own Environment folder.
 */
using AlbeLix.Helpers;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Principal;

namespace TorroVia.Core.Helpers
{
    public static class EnvironmentHelper
    {
        /// <summary>
        /// Relative key path, opened under HKEY_CURRENT_USER or under HKEY_USERS\&lt;SID&gt; in
        /// GetShellFolderValue.
        /// </summary>
        private static readonly string _regShellFolders = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";

        /// <summary>
        /// Each Lazy value is computed on first read and then reused for the whole process.
        /// </summary>
        private static readonly Lazy<string> _loggedInUsername = new Lazy<string>(() => UserHelper.GetLoggedInUserName(true));
        private static readonly Lazy<string> _username = new Lazy<string>(() => UserHelper.GetUserName(true));
        private static readonly Lazy<string> _loggedInSid = new Lazy<string>(() => GetSidofLoggedUser(UserHelper.GetLoggedInUserName(false)));
        public static string LoggedInUsername => _loggedInUsername.Value;
        public static string Username => _username.Value;
        public static string LoggedInSid => _loggedInSid?.Value;
        public static string CurrentAppDataPath => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public static string CurrentLocalAppDataPath => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        public static string CurrentLocalLowAppDataPath => Path.Combine(CurrentLocalAppDataPath, @"..\LocalLow\");

        private static volatile string _loggedInAppDataPath;
        private static readonly object _syncGetLoggedInAppDataPath = new object();
        public static string LoggedInAppDataPath
        {
            get
            {
                // Fast path without the lock; the field is volatile, so a value written by another
                // thread is seen here.
                if (_loggedInAppDataPath != null)
                {
                    return _loggedInAppDataPath;
                }
                lock (_syncGetLoggedInAppDataPath)
                {
                    // Checked again inside the lock so only the first thread to get here does the
                    // registry lookup; once set, the path stays cached for the process.
                    if (_loggedInAppDataPath != null)
                    {
                        return _loggedInAppDataPath;
                    }
                    _loggedInAppDataPath = GetLoggedInFolderPath(Environment.SpecialFolder.ApplicationData) ?? CurrentAppDataPath;
                    return _loggedInAppDataPath;
                }
            }
        }

        private static volatile string _loggedInLocalAppDataPath;
        private static readonly object _syncGetLoggedInLocalAppDataPath = new object();
        public static string LoggedInLocalAppDataPath
        {
            get
            {
                if (_loggedInLocalAppDataPath != null)
                {
                    return _loggedInLocalAppDataPath;
                }
                lock (_syncGetLoggedInLocalAppDataPath)
                {
                    if (_loggedInLocalAppDataPath != null)
                    {
                        return _loggedInLocalAppDataPath;
                    }
                    _loggedInLocalAppDataPath = GetLoggedInFolderPath(Environment.SpecialFolder.LocalApplicationData) ?? CurrentLocalAppDataPath;
                    return _loggedInLocalAppDataPath;
                }
            }
        }
        /// <summary>
        /// Built on the cached logged-in Local path, so it follows the same
        /// registry-or-current-user fallback.
        /// </summary>
        public static string LoggedInLocalLowAppdataPath => Path.Combine(LoggedInLocalAppDataPath, @"..\LocalLow\");

        public static string GetApplicationFolder(string file = "")
        {
            // With the default empty file the application's base directory itself is returned.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        private static string GetSidofLoggedUser(string username)
        {
            // A blank name gives no SID, so LoggedInSid is null and registry reads use
            // HKEY_CURRENT_USER.
            if (string.IsNullOrWhiteSpace(username))
            {
                return null;
            }

            try
            {
                var id = new NTAccount(username);
                return id.Translate(typeof(SecurityIdentifier)).Value;
            }
            catch (IdentityNotMappedException)
            {
                try
                {
                    // Retries with the second and third backslash-separated parts, e.g. A\B\C
                    // becomes B\C; fewer than three parts give null.
                    string[] values = username.Split(new[] { '\\' });
                    if (values.Length < 3)
                    {
                        return null;
                    }
                    username = values[1] + @"\" + values[2];
                    var id = new NTAccount(username);
                    return id.Translate(typeof(SecurityIdentifier)).Value;
                }
                catch (IdentityNotMappedException)
                {
                    return null;
                }
            }
        }

        private static string GetShellFolderValue(string subFolder)
        {
            try
            {
                Microsoft.Win32.RegistryKey shellFoldersKey = LoggedInSid == null ? Microsoft.Win32.Registry.CurrentUser.OpenSubKey(_regShellFolders) : Microsoft.Win32.Registry.Users.OpenSubKey(LoggedInSid + "\\" + _regShellFolders);
                if (shellFoldersKey == null)
                {
                    return null;
                }

                // Any failure, including a missing value whose null GetValue result makes ToString
                // throw, is caught and turned into null so callers fall back.
                return shellFoldersKey.GetValue(subFolder).ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string GetLoggedInFolderPath(Environment.SpecialFolder folder)
        {
            // Only these six folders have a Shell Folders value name mapped; any other folder
            // throws instead of returning null.
            switch (folder)
            {
                case Environment.SpecialFolder.ApplicationData:
                    return GetShellFolderValue("AppData");
                case Environment.SpecialFolder.LocalApplicationData:
                    return GetShellFolderValue("Local AppData");
                case Environment.SpecialFolder.History:
                    return GetShellFolderValue("History");
                case Environment.SpecialFolder.Favorites:
                    return GetShellFolderValue("Favorites");
                case Environment.SpecialFolder.Cookies:
                    return GetShellFolderValue("Cookies");
                case Environment.SpecialFolder.Recent:
                    return GetShellFolderValue("Recent");
                default:
                    throw new ArgumentOutOfRangeException(nameof(folder), folder, "Not supported");
            }
        }
    }
}
