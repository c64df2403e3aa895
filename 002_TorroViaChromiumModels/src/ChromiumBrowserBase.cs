/*
 * Provides the shared model for Chromium-family browsers: locating the install, reading the
 * version, listing profiles and setting files, launching the executable, and exposing extension,
 * cookie and cleaning helpers. The constructor resolves the version first, then builds an
 * extension provider and a cookie provider, each given this instance. Profiles come from the Local
 * State file at the user data root. Each key under profile.info_cache becomes a ChromiumProfile,
 * kept only if its folder holds a Preferences file. IsInstalled and both setting-file getters
 * reach the profile list through GetProfiles. The version comes from the executable's file
 * version, or else from Windows uninstall registry keys.
 */
using TorroVia.Chromium.Interfaces;
using TorroVia.Chromium.Models.Cleaning;
using TorroVia.Chromium.Models.Settings;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models;
using TorroVia.Core.Models.Cleaning;
using TorroVia.Core.Models.Cookies;
using TorroVia.Core.Models.Extensions;
using TorroVia.Core.Service;
using CytaLin.Commons.Interfaces;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using TorroVia.Core.Helpers;

namespace TorroVia.Chromium.Models
{
    public abstract class ChromiumBrowserBase : BrowserBase, ILocalStateProvider, IBrowserExtensionInfoProvider, ICookieStatisticsProvider
    {
        /// <summary>
        /// A profile folder counts as valid only if it contains this file, and it is the file read
        /// for each profile's settings.
        /// </summary>
        protected const string _preferenceFileName = "Preferences";
        /// <summary>
        /// Lives directly under ProfilesPath and lists the profiles in profile.info_cache;
        /// IsInstalled also requires it to exist.
        /// </summary>
        private const string _localStateFileName = "Local State";


        protected readonly IBrowserExtensionInfoProvider _extensionInfoProvider;
        /// <summary>
        /// Filled by derived classes through InitBackupStrategies; GetBackupStrategies hands out
        /// this same list instance, or null while it is unset.
        /// </summary>
        protected List<IBackupStrategy> _backupStrategies;
        /// <summary>
        /// Filled through InitCleaningStrategies; GetCleaningStrategies and GetToBeDeletedCookies
        /// read it directly.
        /// </summary>
        protected List<ICleaningStrategy> _cleaningStrategies;
        /// <summary>
        /// Serializes GetProfiles calls on this instance so that only one of them reads and parses
        /// Local State at a time.
        /// </summary>
        private readonly object _lockLocalStateFile = new object();

        protected ChromiumBrowserBase(ICytaLin log, BrowserStorageService storageService, RecommendationService recommendationService,
            IAppSettings appSettings, BrowserType browserType, string defaultProcessName, string defaultUserDataPathPart) : base(log, storageService,
            recommendationService, appSettings, browserType, defaultProcessName, defaultUserDataPathPart)
        {
            // The base constructor has already run, so this lookup sees the executable path the
            // base left; a null result means the executable file was not found.
            _version = GetChromiumVersion();

            _extensionInfoProvider = new BrowserExtensionInfoProvider(this);
            CookieProvider = new BrowserCookieProvider(this, _log);
        }


        protected abstract void InitBackupStrategies();
        protected abstract void InitCleaningStrategies();

        protected abstract string GetBrowserInstallPath();

        /// <summary>
        /// Example: "C:\Program Files\X\Application\" is lowercased to "c:\program
        /// files\x\application\", loses "\application\", and is returned as "c:\program files\x".
        /// Passing null throws a NullReferenceException at ToString.
        /// </summary>
        protected static string RemoveInstallPathSuffix(object installLocationObject)
        {
            var installPathValue = installLocationObject.ToString();
            // Lowercasing makes the suffix checks case-insensitive, but the returned path is
            // lowercase as well.
            installPathValue = installPathValue.ToLower().Trim();
            if (installPathValue.EndsWith("\\application"))
            {
                installPathValue = installPathValue.Substring(0, installPathValue.Length - "\\application".Length);
            }
            else if (installPathValue.EndsWith("\\application\\"))
            {
                installPathValue = installPathValue.Substring(0, installPathValue.Length - "\\application\\".Length);
            }

            // Removes a trailing separator left behind when neither suffix matched.
            if (installPathValue.EndsWith("\\"))
            {
                installPathValue = installPathValue.Substring(0, installPathValue.Length - 1);
            }

            return installPathValue;
        }

        /// <summary>
        /// Tries the executable's embedded file version first and uses the registry only when that
        /// value is blank or rejected, or when reading it threw something other than
        /// FileNotFoundException.
        /// </summary>
        protected string GetChromiumVersion()
        {
            try
            {
                var fileVersion = FileVersionInfo.GetVersionInfo(_executablePath)?.FileVersion;
                if (!string.IsNullOrWhiteSpace(fileVersion) && !fileVersion.Equals("0.0.0.0") && !fileVersion.Equals("1.0.0.0"))
                {
                    return fileVersion;
                }
            }
            catch (FileNotFoundException)
            {
                // A missing executable ends the lookup with null; the registry is not consulted in
                // this case.
                _log?.Debug($"Could not get version from non-existing {_executablePath}. Assuming not installed.");
                return null;
            }
            catch (Exception ex)
            {
                _log?.Error($"Unexpected error getting version info from {_executablePath}", ex);
            }

            _log?.Debug($"Failed to get valid version number from {_executablePath}. Falling back to registry search.");

            return GetChromiumVersionFromRegistry();
        }

        protected string GetChromiumVersionFromRegistry()
        {
            // Each suffix yields up to four keys in a fixed order: current user 32-bit, current
            // user 64-bit, local machine 32-bit, then local machine 64-bit. That order decides
            // which DisplayVersion wins.
            var keys = GetRegistryUninstallPathSuffixes().SelectMany(suffix => CreateRegKeysForSuffix(_log, suffix)).ToList();
            string browserVersion = null;

            foreach (var key in keys.Where(x => x != null))
            {
                try
                {
                    // Passing the current value in means a key without DisplayVersion leaves the
                    // earlier result untouched.
                    browserVersion = CheckForVersion(browserVersion, key);
                    // The first non-blank DisplayVersion stops the search. An exception on one key
                    // is logged, and the search moves on to the next key.
                    if (!string.IsNullOrWhiteSpace(browserVersion))
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    _log?.Debug($"Suppressed exception determining {_browserType} version.", ex);
                }
            }

            // Runs after the loop, so every opened key is disposed, including those the early
            // break skipped.
            keys.ForEach(x => x?.Dispose());
            return browserVersion;
        }

        protected abstract IEnumerable<string> GetRegistryUninstallPathSuffixes();

        /// <summary>
        /// Marks the profile as default only when its name exactly matches profile.last_used (a
        /// case-sensitive match). The Opera flag makes the profile read extension data under
        /// opsettings instead of settings.
        /// </summary>
        protected virtual IProfile GetChromiumProfileFromJson(string name, string lastUsedProfile, ICytaLin log)
        {
            return new ChromiumProfile(
                name,
                    Path.Combine(ProfilesPath, name),
                    _browserType,
                lastUsedProfile.Equals(name),
                    log,
                    this.BrowserType == BrowserType.Opera
                );
        }

        /// <summary>
        /// Returns the incoming value unchanged when the key is null or has no DisplayVersion.
        /// </summary>
        private static string CheckForVersion(string browserVersion, RegistryKey key)
        {
            if (key != null)
            {
                var regValue = key.GetValue("DisplayVersion");
                if (regValue != null)
                {
                    browserVersion = regValue.ToString();
                }
            }

            return browserVersion;
        }

        /// <summary>
        /// Each of the four lookups has its own try block, so a failure in one view or hive is
        /// logged and the remaining lookups still run. A blank suffix produces no keys.
        /// </summary>
        private static IEnumerable<RegistryKey> CreateRegKeysForSuffix(ICytaLin log, string suffix)
        {
            if (string.IsNullOrWhiteSpace(suffix))
            {
                return Enumerable.Empty<RegistryKey>();
            }

            const string uninstallKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
            var ret = new List<RegistryKey>();
            try
            {
                ret.Add(RegistryViewHelper.Get32BitRegistryKey(uninstallKeyPath + suffix, RegistryHive.CurrentUser));
            }
            catch (Exception ex)
            {
                if (log != null)
                {
                    log.Warn($"Error while retrieving RegistryKey for suffix {suffix} (#1)", ex);
                }
            }

            try
            {
                ret.Add(RegistryViewHelper.Get64BitRegistryKey(uninstallKeyPath + suffix, RegistryHive.CurrentUser));
            }
            catch (Exception ex)
            {
                if (log != null)
                {
                    log.Warn($"Error while retrieving RegistryKey for suffix {suffix} (#2)", ex);
                }
            }

            try
            {
                ret.Add(RegistryViewHelper.Get32BitRegistryKey(uninstallKeyPath + suffix, RegistryHive.LocalMachine));
            }
            catch (Exception ex)
            {
                if (log != null)
                {
                    log.Warn($"Error while retrieving RegistryKey for suffix {suffix} (#3)", ex);
                }
            }

            try
            {
                ret.Add(RegistryViewHelper.Get64BitRegistryKey(uninstallKeyPath + suffix, RegistryHive.LocalMachine));
            }
            catch (Exception ex)
            {
                if (log != null)
                {
                    log.Warn($"Error while retrieving RegistryKey for suffix {suffix} (#4)", ex);
                }
            }

            return ret;
        }

        /// <summary>
        /// Requires both the folder and its Preferences file to exist; a profile listed in Local
        /// State without them is skipped.
        /// </summary>
        private static bool IsValidProfile(string profilePath)
        {
            if (!Directory.Exists(profilePath))
            {
                return false;
            }

            if (!File.Exists(Path.Combine(profilePath, _preferenceFileName)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when the Preferences content could not be loaded, so callers can drop that
        /// profile.
        /// </summary>
        private SettingFile GetProfileSettingFile(IProfile browserProfile)
        {
            var fileName = Path.Combine(browserProfile.FullPath, _preferenceFileName);
            var ret = new ChromiumSettingFile(fileName, _log);
            if (!ret.ContentLoaded)
            {
                return null;
            }

            return ret;
        }

        /// <summary>
        /// Resolves against the logged-in user's local application data folder, not that of the
        /// running process.
        /// </summary>
        public override string GetDefaultProfilesPath() => Path.Combine(EnvironmentHelper.LoggedInLocalAppDataPath, _defaultUserDataPathPart);

        /// <summary>
        /// Example: with install path "c:\x" and ProcessName "browser", the result is
        /// "c:\x\Application\browser.exe".
        /// </summary>
        public override string GetDefaultExecutablePath() => Path.Combine(GetBrowserInstallPath(), "Application", ProcessName + ".exe");

        /// <summary>
        /// The checks run in order from cheapest to most involved, and the first one that fails
        /// returns false after logging the reason. Any exception in them also returns false.
        /// </summary>
        public override bool IsInstalled()
        {
            try
            {
                if (_executablePath == null)
                {
                    _log?.Info($"No {_browserType} installation found. No executable found.");
                    return false;
                }

                if (!File.Exists(_executablePath))
                {
                    _log?.Info($"No {_browserType} installation found. Executable {_executablePath} does not exist.");
                    return false;
                }

                var installPath = GetBrowserInstallPath();
                if (string.IsNullOrWhiteSpace(installPath) || !Directory.Exists(installPath))
                {
                    _log?.Info($"No {_browserType} installation found: No installation dir found [{installPath}]");
                    return false;
                }

                var userDataPath = ProfilesPath;
                if (!Directory.Exists(userDataPath))
                {
                    _log?.Info($"No {_browserType} installation found: No User Data dir found [{userDataPath}]");
                    return false;
                }

                if (!File.Exists(Path.Combine(userDataPath, _localStateFileName)))
                {
                    _log?.Info($"No {_browserType} installation found: No Local State file found in {userDataPath}");
                    return false;
                }

                // Parses Local State, so a browser whose profile folders lack a Preferences file
                // is reported as not installed.
                if (!GetProfiles().Any())
                {
                    _log?.Info($"No {_browserType} installation found: No profiles found");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _log?.Debug($"Suppressed exception while checking browser installation state. Returning `false`...", ex);
                return false;
            }

            // Sits outside the try block, so it runs only after every file and profile check has
            // passed.
            if (string.IsNullOrEmpty(GetChromiumVersion()))
            {
                _log?.Info($"No {_browserType} installation found: No version found");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns an empty list when Local State is missing or empty. It does not throw on
        /// malformed JSON.
        /// </summary>
        public override IEnumerable<IProfile> GetProfiles()
        {
            var ret = new List<IProfile>();
            lock (_lockLocalStateFile)
            {
                var localStateFile = GetLocalStateFile();
                if (!string.IsNullOrEmpty(localStateFile?.Content))
                {
                    try
                    {
                        // The empty-string fallback lets GetChromiumProfileFromJson call Equals
                        // without a null check; when last_used is absent, no profile is marked
                        // default.
                        var lastUsedProfile = JsonHelper.GetStringValuefromJson(localStateFile.Content, "profile.last_used") ?? "";
                        using var infoCacheJson = JsonDocument.Parse(
                            JsonHelper.GetRawStringfromJsonElement(localStateFile.Content, "profile.info_cache")
                        );

                        // Only the property names are used. Each name is both the folder name
                        // under ProfilesPath and the value compared with last_used.
                        foreach (var profileName in infoCacheJson.RootElement.EnumerateObject().Select(pe => pe.Name))
                        {
                            try
                            {
                                // Errors are caught per profile, so one unreadable entry does not
                                // drop the rest.
                                var profile = GetChromiumProfileFromJson(profileName, lastUsedProfile, _log);

                                if (IsValidProfile(profile.FullPath))
                                {
                                    ret.Add(profile);
                                }
                            }
                            catch (Exception ex)
                            {
                                _log?.Debug($"Suppressed exception reading profile '{profileName}'.", ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Profiles collected before the failure are still returned; if parsing
                        // fails before the loop starts, the list is empty.
                        _log?.Error($"Error while reading local state file for {_browserType}", ex);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The profile Preferences files come first. The Local State file is appended whether or
        /// not its content loaded.
        /// </summary>
        public override IEnumerable<ISettingFile> GetAllSettingFiles()
        {
            var ret = new List<ISettingFile>();
            ret.AddRange(GetAllProfileSettingFiles());
            ret.Add(GetLocalStateFile());
            return ret;
        }

        public override IEnumerable<ISettingFile> GetAllProfileSettingFiles()
        {
            var ret = new List<SettingFile>();
            foreach (var profile in GetProfiles())
            {
                var settingFile = GetProfileSettingFile(profile);
                if (settingFile != null)
                {
                    ret.Add(settingFile);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns without starting anything when the executable is missing. Start errors are
        /// logged, not rethrown, and the started process is not waited on.
        /// </summary>
        public override void LaunchBrowser(string args = default)
        {
            if (!File.Exists(_executablePath))
            {
                _log?.Error($"{_browserType} executable not found ({_executablePath})");
                return;
            }

            try
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = _executablePath,
                    Arguments = args,
                    UseShellExecute = false
                };
                var ps = new Process
                {
                    StartInfo = startInfo,
                    EnableRaisingEvents = true
                };
                ps.Start();
            }
            catch (Exception ex)
            {
                _log?.Error($"Error while starting {_browserType} process ({_executablePath} {args})", ex);
            }
        }

        public override RecommendationService GetRecommendationService()
        {
            return _recommendationService;
        }

        public override List<IBackupStrategy> GetBackupStrategies()
        {
            return _backupStrategies;
        }

        public override List<ICleaningStrategy> GetCleaningStrategies()
        {
            return _cleaningStrategies;
        }

        #region ILocalStateProvider

        /// <summary>
        /// Creates a new file object on each call. With no ProfilesPath, the path is simply "Local
        /// State" relative to the working directory.
        /// </summary>
        public ISettingFile GetLocalStateFile() => new ChromiumSettingFile(Path.Combine(ProfilesPath ?? "", _localStateFileName), _log);

        #endregion

        #region IBrowserExtensionInfoProvider

        /// <summary>
        /// Both explicit implementations forward to the provider built in the constructor, which
        /// was given this browser.
        /// </summary>
        bool IBrowserExtensionInfoProvider.IsExtensionInstalled(string extensionId, bool checkForAllProfiles)
        {
            return _extensionInfoProvider.IsExtensionInstalled(extensionId, checkForAllProfiles);
        }

        bool IBrowserExtensionInfoProvider.IsExtensionActive(string extensionId, bool checkForAllProfiles)
        {
            return _extensionInfoProvider.IsExtensionActive(extensionId, checkForAllProfiles);
        }

        #endregion

        /// <summary>
        /// Uses the first cleaning strategy of type Cookies and asks it for host_key values, the
        /// host column of the Chromium cookies table. The result is null when no such strategy
        /// exists.
        /// </summary>
        public IEnumerable<string> GetToBeDeletedCookies()
        {
            return _cleaningStrategies.FirstOrDefault(x => x.CleaningDataType == CleaningDataType.Cookies)?.GetToBeDeletedEntries(@"host_key");
        }
    }
}
