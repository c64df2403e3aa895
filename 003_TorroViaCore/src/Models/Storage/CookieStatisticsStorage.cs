/*
 * Keeps cookie deletion counts per browser type. One map counts by domain and the other by date,
 * each as a string key mapped to a number. Both outer maps start empty, and callers must create
 * the inner maps themselves.
 */
using TorroVia.Core.Enums;
using System.Collections.Generic;

namespace TorroVia.Core.Models.Storage
{
    public class CookieStatisticsStorage
    {

        public Dictionary<BrowserType, Dictionary<string, int>> CookieDeletionCountByDomain { get; set; }

        public Dictionary<BrowserType, Dictionary<string, int>> CookieDeletionCountByDate { get; set; }

        public CookieStatisticsStorage()
        {
            CookieDeletionCountByDomain = new Dictionary<BrowserType, Dictionary<string, int>>();

            CookieDeletionCountByDate = new Dictionary<BrowserType, Dictionary<string, int>>();
        }
    }
}
