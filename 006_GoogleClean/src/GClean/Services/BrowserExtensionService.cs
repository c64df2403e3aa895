/*
 * Scans every Chrome profile for installed extensions on a background task. Each extension whose
 * ID is in the list loaded at construction from Assets/Extensions.json is flagged. The results,
 * sorted by name, are handed to the FinishScan delegate.
 */
using TorroVia.Chrome.Models;
using TorroVia.Core.Interfaces;
using AbCommons.Helper;
using AbLog.Commons.Interfaces;
using GClean.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GClean.Services
{
    public sealed class BrowserExtensionService
    {
        public delegate void ScanFinished(IEnumerable<BrowserExtension> browserExtensions);

        private readonly IAbLog _log;
        /// <summary>
        /// Loaded once in the constructor. It is empty if the file cannot be read, and then no
        /// extension is flagged.
        /// </summary>
        private readonly IEnumerable<string> _extensionIds;

        /// <summary>
        /// Invoked on the thread-pool thread that runs the scan, so subscribers that touch WPF
        /// controls must dispatch to the UI thread.
        /// </summary>
        public ScanFinished FinishScan;

        public BrowserExtensionService(IAbLog log)
        {
            _log = log;
            _extensionIds = InitExtensionIDs();
        }

        internal async Task ScanForExtensions(CancellationToken token)
        {
            await Task.Run(() =>
            {
                var result = new List<BrowserExtension>();

                var browser = new ChromeBrowser(_log, null, null, null);
                var profiles = browser.GetProfiles();
                foreach (var profile in profiles)
                {
                    // Cancellation is checked before each profile and each extension. Returning
                    // ends the scan without invoking FinishScan, so a cancelled scan reports
                    // nothing and the task still completes normally.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    var extensions = profile.ExtensionInfoProvider.GetInstalledExtensions();

                    if (extensions != null)
                    {
                        foreach (var extension in extensions)
                        {
                            if (token.IsCancellationRequested)
                            {
                                return;
                            }

                            // If the provider returns no name, the display name falls back to the
                            // raw extension ID.
                            var name = profile.ExtensionInfoProvider.GetExtensionName(extension);

                            var browserExtension = new BrowserExtension()
                            {
                                Name = string.IsNullOrEmpty(name) ? extension : name,
                                Path = profile.FullPath,
                                Origin = extension,
                                IsMalicious = IsMaliciousExtension(extension)
                            };

                            result.Add(browserExtension);
                        }
                    }
                }


                // Sorted with the default string comparer, which is culture-sensitive.
                result = result.OrderBy(be => be.Name).ToList();

                FinishScan?.Invoke(result);
            });
        }

        private IEnumerable<string> InitExtensionIDs()
        {
            try
            {
                _log?.Info("Initializing Extension IDs");

                return SerializationHelper.JsonDeserializeFromFile<IEnumerable<string>>(Path.Combine(ApplicationPathHelper.GetApplicationPath(), "Assets", "Extensions.json"));
            }
            catch (Exception e)
            {
                _log?.Error("Error while initializing Extension IDs", e);

                return Enumerable.Empty<string>();
            }
        }

        private bool IsMaliciousExtension(string extensionID)
        {
            // Exact, case-sensitive match of the ID against the loaded list.
            return _extensionIds.Contains(extensionID);
        }
    }
}
