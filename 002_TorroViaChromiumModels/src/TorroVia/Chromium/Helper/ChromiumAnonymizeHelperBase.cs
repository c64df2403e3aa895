using TorroVia.Core.Helpers;
using TorroVia.Core.Models;
using CytaLin.Commons.Interfaces;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Text.RegularExpressions;

namespace TorroVia.Chromium.Helper
{
    /// <summary>
    /// Masks the user agent of a Chromium browser by adding the switch that UserAgentHelper builds
    /// to every command that launches the browser: the registry keys the subclass lists and the
    /// shortcuts that point at its executable. Only switches tagged with
    /// UserAgentHelper.AnonymizedTag are detected and removed again.
    /// </summary>
    public abstract class ChromiumAnonymizeHelperBase
    {
        private static readonly Regex _userAgentSwitchRegex = new Regex(
            @"\s*-user-agent=""[^""]*" + Regex.Escape(UserAgentHelper.AnonymizedTag) + @"[^""]*""", RegexOptions.Compiled);

        protected ICytaLin _log;
        protected string _binaryExecutable;
        protected string _regSubString;
        protected string _browsername;

        protected abstract List<string> GetHklmKeys();

        protected abstract List<string> GetHkcuKeys();

        protected abstract List<string> GetHkcrKeys();

        /// <summary>
        /// The switch for this browser's user agent string.
        /// </summary>
        protected virtual string GetUserAgentParameter(string browserVersion)
        {
            return UserAgentHelper.GenerateChromiumUserAgentParameter(browserVersion);
        }

        /// <summary>
        /// The shortcuts of the current user and of all users (desktop, start menu, quick launch
        /// and taskbar) that start the browser.
        /// </summary>
        public List<LinkInfo> GetLinkInfos()
        {
            var linkInfos = new List<LinkInfo>();
            var folders = new[]
            {
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory),
                Environment.GetFolderPath(Environment.SpecialFolder.StartMenu),
                Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch")
            };

            foreach (var folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
            {
                try
                {
                    foreach (var linkFile in Directory.EnumerateFiles(folder, "*.lnk", SearchOption.AllDirectories))
                    {
                        var linkInfo = ReadLink(linkFile);
                        if (linkInfo != null && IsBrowserCommand(linkInfo.ExePath))
                        {
                            linkInfos.Add(linkInfo);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log?.Debug($"Could not search {folder} for {_browsername} shortcuts", ex);
                }
            }

            return linkInfos;
        }

        /// <summary>
        /// True when any launch command or shortcut of the browser carries the masking switch.
        /// </summary>
        public bool IsUserAgentAnonymized(List<LinkInfo> linkInfos, EventLog eventLog, ref int eventId)
        {
            var anonymized = false;
            foreach (var key in GetLaunchCommandKeys(null, false))
            {
                using (key)
                {
                    anonymized |= ReadCommand(key)?.Contains(UserAgentHelper.AnonymizedTag) == true;
                }
            }

            anonymized |= linkInfos?.Any(l => l.Arguments?.Contains(UserAgentHelper.AnonymizedTag) == true) ?? false;

            WriteEvent(eventLog, ref eventId, $"User agent of {_browsername} is {(anonymized ? "" : "not ")}anonymized.");
            return anonymized;
        }

        /// <summary>
        /// Adds the switch to, or removes it from, every launch command and shortcut. With a sid
        /// the user keys of that user (HKEY_USERS\sid) are changed instead of those of the current
        /// user. Returns false when any command could not be changed.
        /// </summary>
        public bool SetUserAgentAnonymized(bool enabled, string browserVersion, List<LinkInfo> linkInfos, string sid, EventLog eventLog, ref int eventId)
        {
            var userAgentParameter = enabled ? GetUserAgentParameter(browserVersion) : null;
            var result = true;

            foreach (var key in GetLaunchCommandKeys(sid, true))
            {
                using (key)
                {
                    try
                    {
                        var command = ReadCommand(key);
                        var newCommand = enabled ? AddUserAgentSwitch(command, userAgentParameter) : RemoveUserAgentSwitch(command);
                        if (command != null && newCommand != command)
                        {
                            key.SetValue(null, newCommand);
                            WriteEvent(eventLog, ref eventId, $"Changed {key.Name}: {newCommand}");
                        }
                    }
                    catch (Exception ex)
                    {
                        _log?.Warn($"Could not change the {_browsername} command in {key.Name}", ex);
                        result = false;
                    }
                }
            }

            foreach (var linkInfo in linkInfos ?? new List<LinkInfo>())
            {
                try
                {
                    var arguments = RemoveUserAgentSwitch(linkInfo.Arguments ?? string.Empty).Trim();
                    if (enabled)
                    {
                        arguments = (userAgentParameter + " " + arguments).Trim();
                    }

                    if (arguments != (linkInfo.Arguments ?? string.Empty))
                    {
                        WriteLinkArguments(linkInfo.LinkFilePath, arguments);
                        linkInfo.Arguments = arguments;
                        WriteEvent(eventLog, ref eventId, $"Changed shortcut {linkInfo.LinkFilePath}: {arguments}");
                    }
                }
                catch (Exception ex)
                {
                    _log?.Warn($"Could not change the {_browsername} shortcut {linkInfo.LinkFilePath}", ex);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Puts the switch right after the executable, before any other argument of the command.
        /// </summary>
        private string AddUserAgentSwitch(string command, string userAgentParameter)
        {
            if (!IsBrowserCommand(command) || command.Contains(UserAgentHelper.AnonymizedTag))
            {
                return command;
            }

            var end = command.IndexOf(_binaryExecutable, StringComparison.OrdinalIgnoreCase) + _binaryExecutable.Length;
            if (end < command.Length && command[end] == '"')
            {
                end++;
            }

            return command.Substring(0, end) + " " + userAgentParameter + command.Substring(end);
        }

        private static string RemoveUserAgentSwitch(string command)
        {
            return command == null ? null : _userAgentSwitchRegex.Replace(command, string.Empty);
        }

        private bool IsBrowserCommand(string command)
        {
            return command?.IndexOf(_binaryExecutable, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Opens the listed keys that exist; keys that cannot be opened are skipped. The caller
        /// disposes them.
        /// </summary>
        private IEnumerable<RegistryKey> GetLaunchCommandKeys(string sid, bool writable)
        {
            var keyPaths = GetHklmKeys().Select(k => (Hive: Registry.LocalMachine, Path: k))
                .Concat(GetHkcuKeys().Select(k => sid == null ? (Hive: Registry.CurrentUser, Path: k) : (Hive: Registry.Users, Path: sid + @"\" + k)))
                .Concat(GetHkcrKeys().Select(k => (Hive: Registry.ClassesRoot, Path: k)));

            var keys = new List<RegistryKey>();
            try
            {
                foreach (var keyPath in keyPaths)
                {
                    try
                    {
                        var key = keyPath.Hive?.OpenSubKey(keyPath.Path, writable);
                        if (key != null)
                        {
                            keys.Add(key);
                        }
                    }
                    catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException)
                    {
                        _log?.Debug($"Could not open {keyPath.Path}", ex);
                    }
                }
            }
            catch (PlatformNotSupportedException ex)
            {
                _log?.Debug($"No registry to read the {_browsername} commands from", ex);
            }

            return keys;
        }

        private string ReadCommand(RegistryKey key)
        {
            var command = key.GetValue(null) as string;
            return IsBrowserCommand(command) ? command : null;
        }

        private static void WriteEvent(EventLog eventLog, ref int eventId, string message)
        {
            eventLog?.WriteEntry(message, EventLogEntryType.Information, eventId++);
        }

        private LinkInfo ReadLink(string linkFile)
        {
            try
            {
                var shellLink = (IShellLinkW)new ShellLink();
                try
                {
                    ((IPersistFile)shellLink).Load(linkFile, 0);
                    var path = new StringBuilder(260);
                    shellLink.GetPath(path, path.Capacity, IntPtr.Zero, 0);
                    var arguments = new StringBuilder(1024);
                    shellLink.GetArguments(arguments, arguments.Capacity);

                    var linkInfo = new LinkInfo
                    {
                        LinkFilePath = linkFile,
                        LinkTitle = Path.GetFileName(linkFile),
                        ExePath = path.ToString(),
                        Arguments = arguments.ToString()
                    };
                    if (File.Exists(linkInfo.ExePath))
                    {
                        var versionInfo = FileVersionInfo.GetVersionInfo(linkInfo.ExePath);
                        linkInfo.ApplicationVersion = versionInfo.FileVersion;
                        linkInfo.ProductName = versionInfo.ProductName;
                        linkInfo.CompanyName = versionInfo.CompanyName;
                    }

                    return linkInfo;
                }
                finally
                {
                    Marshal.ReleaseComObject(shellLink);
                }
            }
            catch (Exception ex)
            {
                _log?.Debug($"Could not read shortcut {linkFile}", ex);
                return null;
            }
        }

        private static void WriteLinkArguments(string linkFile, string arguments)
        {
            var shellLink = (IShellLinkW)new ShellLink();
            try
            {
                ((IPersistFile)shellLink).Load(linkFile, 2);
                shellLink.SetArguments(arguments);
                ((IPersistFile)shellLink).Save(linkFile, true);
            }
            finally
            {
                Marshal.ReleaseComObject(shellLink);
            }
        }

        /// <summary>
        /// The Shell's shortcut object.
        /// </summary>
        [ComImport]
        [Guid("00021401-0000-0000-C000-000000000046")]
        private class ShellLink
        {
        }

        /// <summary>
        /// The Shell's IShellLinkW, declared up to SetArguments; the vtable order must match.
        /// </summary>
        [ComImport]
        [Guid("000214F9-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IShellLinkW
        {
            void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder file, int maxPath, IntPtr findData, uint flags);

            void GetIDList(out IntPtr idList);

            void SetIDList(IntPtr idList);

            void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder name, int maxName);

            void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string name);

            void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder dir, int maxPath);

            void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string dir);

            void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder args, int maxPath);

            void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string args);
        }
    }
}
