/*
 * Answers extension questions for one profile by reading its Preferences JSON. Non-Opera profiles
 * use keys under extensions.settings and the installed list in extensions.install_signature.ids.
 * Opera profiles use extensions.opsettings for both.
 */
using TorroVia.Chromium.Models.Settings;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace TorroVia.Chromium.Models
{
#nullable disable
    internal sealed class ChromiumProfileExtensionInfoProvider : IExtensionInfoProvider
    {
        private const string _preferenceFileName = "Preferences";

        private readonly ICytaLin _log;
        private readonly bool _operaSettings;
        /// <summary>
        /// Created once in the constructor from the profile folder; every query in this class reads
        /// from it.
        /// </summary>
        private readonly ISettingFile _prefs;
        private readonly BrowserType _browserType;

        public ChromiumProfileExtensionInfoProvider(string profilePath, BrowserType browserType, ICytaLin log, bool operaSettings)
        {
            _browserType = browserType;
            _log = log;
            _operaSettings = operaSettings;

            string prefsPath = Path.Combine(profilePath, _preferenceFileName);
            _prefs = new ChromiumSettingFile(prefsPath, _log);
        }

        public BrowserType GetBrowserType() => _browserType;

        public string GetExtensionName(string extensionId)
        {
            // Example: in Opera mode with id "abc", the key read is
            // extensions.opsettings.abc.manifest.name. The result is null when the key is missing.
            return _prefs.ReadStringSetting($@"extensions.{(_operaSettings ? "opsettings" : "settings")}.{extensionId}.manifest.name", null);
        }

        public IEnumerable<string> GetInstalledExtensions()
        {
            if (!_operaSettings)
            {
                // Outside Opera mode the installed set is the signed id array. The null argument
                // is passed as the fallback value.
                return _prefs.ReadValuesFromArray("extensions.install_signature.ids", null);
            }

            if (!string.IsNullOrWhiteSpace(_prefs.FullPath))
            {
                try
                {
                    // In Opera mode the file content is loaded and parsed on each call rather than
                    // read through the setting helpers.
                    var content = _prefs.LoadContent();
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        using var prefJson = JsonDocument.Parse(content);
                        var extManifestsJsonToken = JsonHelper.SelectToken(prefJson.RootElement, "extensions.opsettings");
                        // Returns an empty sequence when opsettings is missing or is not a JSON
                        // object.
                        if (extManifestsJsonToken.HasValue)
                        {
                            if (extManifestsJsonToken.Value.ValueKind == JsonValueKind.Object)
                            {
                                // Each key under opsettings is an extension id. Entries whose
                                // blacklist_state is 1 are dropped. Example:
                                // {"a":{},"b":{"blacklist_state":1}} yields ["a"]. A non-integer
                                // blacklist_state throws, is logged, and gives an empty result.
                                return extManifestsJsonToken.Value.EnumerateObject()
                                    .Select(item => (
                                        sts: JsonHelper.SelectToken(item.Value, "blacklist_state"),
                                        name: item.Name
                                    ))
                                    .Where(x => !x.sts.HasValue || (JsonSerializer.Deserialize<int>(x.sts.Value) != 1))
                                    .Select(x => x.name)
                                    .ToList();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Error("Error while getting installed extensions for Opera", ex);
                }
            }

            return Enumerable.Empty<string>();
        }

        public bool IsExtensionActive(string extensionId)
        {
            // If the state is missing, the default of 1 counts as active. A state of 0 (disabled by
            // the user) or below counts as inactive.
            return _prefs.ReadIntSetting($"extensions.{(_operaSettings ? "opsettings" : "settings")}.{extensionId}.state", 1) > 0;
        }

        public bool IsExtensionInstalled(string extensionId)
        {
            // Counts as installed when first_install_time is present and not blank; a missing key
            // reads as the empty fallback, which gives false.
            return !string.IsNullOrWhiteSpace(_prefs.ReadStringSetting($"extensions.{(_operaSettings ? "opsettings" : "settings")}.{extensionId}.first_install_time", string.Empty));
        }
    }
}
