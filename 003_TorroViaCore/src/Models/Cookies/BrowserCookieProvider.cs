/*
 * Merges the cookie host names of all of a browser's profiles into one list. Each profile's own
 * cookie provider is asked in turn, hosts already in the list are skipped, and a profile that
 * throws is logged and passed over. Only host listing is supported; reading Cookies throws
 * NotSupportedException.
 */
using NorlaDex.Commons;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorroVia.Core.Models.Cookies
{
    public class BrowserCookieProvider : ICookieInformationProvider
    {
        private readonly IBrowser _browser;
        private readonly ICytaLin _log;

        public BrowserCookieProvider(IBrowser browser, ICytaLin log)
        {
            _browser = browser;
            _log = log;
        }

        public IEnumerable<ICookieInformation> Cookies => throw new NotSupportedException();

        public IEnumerable<string> GetDistinctHosts()
        {
            var domains = new List<string>();
            foreach (IProfile profile in _browser.GetProfiles())
            {
                IEnumerable<string> profDomains = Array.Empty<string>();
                try
                {
                    // The Where filter is lazy and runs against the growing list, so a host seen
                    // in an earlier profile is not added again.
                    profDomains = profile.CookieProvider.GetDistinctHosts().Where(s => !domains.Contains(s));
                    if (profDomains.Any())
                    {
                        domains.AddRange(profDomains);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged without rethrowing, so one unreadable profile does not
                    // stop the other profiles from being read.
                    _log?.Error($"Error accessing cookie domains for {_browser.BrowserType}-profile '{profile.Name}'", ex);

                }
            }
            // The order follows the profile order and then each provider's own order.
            return domains;
        }
    }
}
