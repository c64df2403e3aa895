using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AbCommons.Helpers;
using AbLog.Commons.Interfaces;
using Microsoft.Win32;

namespace TorroVia.Core.Helpers
{
    /// <summary>
    /// Helps locate external browsers that have been installed on the system.
    /// </summary>
    public static partial class ExternalBrowserHelper
    {
        // URL protocols which Windows considers when resolving the default browser.
        private static readonly string[] _urlProtocols = { "https", "http" };

        // HKCU "UserChoice" locations that are read when the Shell query yields no executable.
        private static readonly string[] _userChoiceKeys =
        {
            @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\https\UserChoice",
            @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\https\UserChoiceLatest",
            @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice",
            @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoiceLatest",
            @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.htm\UserChoice",
            @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.htm\UserChoiceLatest"
        };

        /// <summary>
        /// Resolves the executable of the browser the current user has selected as default.
        /// </summary>
        /// <remarks>
        /// The Shell association manager is queried first. The HKCU "UserChoice" entries remain as a
        /// fallback for environments in which the Shell query is unavailable or yields no executable.
        /// </remarks>
        /// <param name="log">The log.</param>
        /// <returns>The full path of the executable, or an empty string if it can't be resolved.</returns>
        public static string GetSystemDefaultBrowserExecutablePath(IAbLog log)
        {
            // Shell ProgIds are tried before the registry keys, in the order https, http, .htm.
            // The first ProgId that resolves to an executable wins. Any exception is logged and
            // yields an empty string.
            try
            {
                foreach (var progId in QueryShellDefaultProgIds(log))
                {
                    var executablePath = ReadProgIdExecutablePath(progId);
                    if (!string.IsNullOrEmpty(executablePath))
                    {
                        return executablePath;
                    }
                }

                foreach (var userChoiceKey in _userChoiceKeys)
                {
                    var progId = ReadUserChoiceProgId(userChoiceKey);
                    // A UserChoice key can be absent or lack a ProgId. The remaining keys are
                    // still tried.
                    if (string.IsNullOrWhiteSpace(progId))
                    {
                        continue;
                    }

                    var executablePath = ReadProgIdExecutablePath(progId);
                    if (!string.IsNullOrEmpty(executablePath))
                    {
                        return executablePath;
                    }
                }
            }
            catch (Exception ex)
            {
                log?.Error("Error while retrieving default browser.", ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Extracts the executable path out of a shell "open" command like
        /// <c>"C:\Program Files\Google\Chrome\Application\chrome.exe" --single-argument %1</c>.
        /// </summary>
        public static string ExtractExecutablePath(string command)
        {
            if (string.IsNullOrWhiteSpace(command))
            {
                return string.Empty;
            }

            // Commands may contain variables such as %ProgramFiles%, so these are expanded before
            // parsing.
            command = Environment.ExpandEnvironmentVariables(command.Trim());

            // Quoted path: everything up to the closing quote is returned. If there is no closing
            // quote, the rest after the opening quote is returned.
            if (command.StartsWith("\""))
            {
                var closingQuote = command.IndexOf('"', 1);
                return closingQuote >= 0 ? command.Substring(1, closingQuote - 1) : command.Substring(1);
            }

            // Unquoted path: it is cut after the first ".exe" so paths with spaces survive. For
            // example, C:\Program Files\X\x.exe --arg gives C:\Program Files\X\x.exe.
            var executableEnd = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (executableEnd >= 0)
            {
                return command.Substring(0, executableEnd + ".exe".Length);
            }

            // With no ".exe", the first space-separated token is taken as the path.
            var whitespaceIndex = command.IndexOf(' ');
            return whitespaceIndex >= 0 ? command.Substring(0, whitespaceIndex) : command;
        }

        /// <summary>
        /// Compares two file paths in a culture-independent and case-insensitive manner.
        /// </summary>
        public static bool ArePathsEqual(string path1, string path2)
        {
            // A blank path never counts as equal, even when compared with another blank path.
            if (string.IsNullOrWhiteSpace(path1) || string.IsNullOrWhiteSpace(path2))
            {
                return false;
            }

            return string.Equals(Normalize(path1), Normalize(path2), StringComparison.OrdinalIgnoreCase);
        }

        private static string Normalize(string path)
        {
            try
            {
                // Surrounding quotes are stripped and the path is made absolute, so quoted,
                // relative and absolute forms of one file compare equal.
                return System.IO.Path.GetFullPath(path.Trim().Trim('"'));
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is System.IO.PathTooLongException)
            {
                // For paths GetFullPath rejects, the trimmed raw text is compared instead.
                return path.Trim();
            }
        }

        private static IEnumerable<string> QueryShellDefaultProgIds(IAbLog log)
        {
            var progIds = new List<string>();

            try
            {
                // If the Shell object can't be created or cast, progIds stays empty and the caller
                // falls back to the registry.
                var registration = (IApplicationAssociationRegistration)new ApplicationAssociationRegistration();

                foreach (var urlProtocol in _urlProtocols)
                {
                    progIds.Add(QueryEffectiveProgId(registration, urlProtocol, AssociationType.UrlProtocol));
                }

                // The query order matches the order of _userChoiceKeys: https, http, then .htm.
                progIds.Add(QueryEffectiveProgId(registration, ".htm", AssociationType.FileExtension));
            }
            catch (Exception ex) when (ex is COMException || ex is InvalidCastException)
            {
                log?.Info("Shell default browser query unavailable, falling back to registry: " + ex.Message);
            }

            // Protocols with no registered default yield null, and those entries are removed here.
            return progIds.Where(progId => !string.IsNullOrWhiteSpace(progId));
        }

        private static string QueryEffectiveProgId(IApplicationAssociationRegistration registration, string query, AssociationType type)
        {
            try
            {
                // The Effective level asks for the association that actually applies to the
                // current user.
                registration.QueryCurrentDefault(query, type, AssociationLevel.Effective, out var progId);
                return progId;
            }
            catch (COMException)
            {
                // No application is registered for this protocol/extension.
                return null;
            }
        }

        private static string ReadUserChoiceProgId(string userChoiceKey)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(userChoiceKey, false))
            {
                return key?.GetValue("ProgId") as string;
            }
        }

        private static string ReadProgIdExecutablePath(string progId)
        {
            // The unnamed default value of the open\command key holds the command line. A missing
            // key gives an empty result.
            using (var key = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command", false))
            {
                return ExtractExecutablePath(key?.GetValue(null) as string);
            }
        }

        public static bool IsOldMicrosoftEdgeInstalled(IAbLog log, bool enableLogging)
        {
            if (enableLogging)
            {
                log?.Info("Checking MS Edge Legacy installation");
            }

            // Below Windows 10, which brought the legacy Edge, the result is always false, without
            // checking the file.
            if (WindowsVersionHelper.Version < WindowsVersion.Windows10)
            {
                if (enableLogging)
                {
                    log?.Info("No MS Edge Legacy installation found. #1");
                }

                return false;
            }

            // Check the file in the package that can not be uninstalled without uninstalling the OS itself.
            // Legacy Edge can neither be uninstalled nor does Windows clean up all files.
            // We have to search for the file and not using a known version because updated versions are from the app store.
            var edgeExecutablePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), @"SystemApps\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\MicrosoftEdge.exe");
            if (!System.IO.File.Exists(edgeExecutablePath))
            {
                if (enableLogging)
                {
                    log?.Info("No MS Edge Legacy installation found. #2");
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// These numeric values are passed straight to Shell, so they must keep these exact
        /// numbers.
        /// </summary>
        private enum AssociationLevel
        {
            Machine = 0,
            Effective = 1,
            User = 2
        }

        /// <summary>
        /// These values are passed to Shell as well and must keep these exact numbers.
        /// </summary>
        private enum AssociationType
        {
            FileExtension = 0,
            UrlProtocol = 1
        }

        /// <summary>
        /// COM surface of Shell's <c>IApplicationAssociationRegistration</c>. Declaring the full
        /// interface with its exact member order keeps the vtable layout correct.
        /// </summary>
        [ComImport]
        [Guid("4E530B0A-E611-4C77-A3AC-9031D022281B")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IApplicationAssociationRegistration
        {
            void QueryCurrentDefault([MarshalAs(UnmanagedType.LPWStr)] string query, AssociationType queryType, AssociationLevel queryLevel, [MarshalAs(UnmanagedType.LPWStr)] out string association);

            void QueryAppIsDefault([MarshalAs(UnmanagedType.LPWStr)] string query, AssociationType queryType, AssociationLevel queryLevel, [MarshalAs(UnmanagedType.LPWStr)] string appRegistryName, [MarshalAs(UnmanagedType.Bool)] out bool isDefault);

            void QueryAppIsDefaultAll(AssociationLevel queryLevel, [MarshalAs(UnmanagedType.LPWStr)] string appRegistryName, [MarshalAs(UnmanagedType.Bool)] out bool isDefault);

            void SetAppAsDefault([MarshalAs(UnmanagedType.LPWStr)] string appRegistryName, [MarshalAs(UnmanagedType.LPWStr)] string set, AssociationType setType);

            void SetAppAsDefaultAll([MarshalAs(UnmanagedType.LPWStr)] string appRegistryName);

            void ClearUserAssociations();
        }
    }
}
