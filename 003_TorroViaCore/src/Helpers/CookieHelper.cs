using System.Collections.Generic;
using System.Linq;
using TorroVia.Core.Interfaces;

namespace TorroVia.Core.Helpers
{
    public static class CookieHelper
    {
        private static readonly string[] _knownCcSLDs = { ".at", ".au", ".br", ".es", ".fr", ".hu", ".il", ".in", ".jp", ".kr", ".lk", ".nz", ".pk", ".ru", ".th", ".tr", ".tt", ".ua", ".uk", ".us", ".za", ".zm" };

        /// <summary>
        /// Retrieves the distinct domains.
        /// </summary>
        /// <param name="cookieProvider">The cookie provider.</param>
        /// <param name="level">The level.</param>
        /// <returns>
        /// domainnames
        /// </returns>
        public static IEnumerable<string> GetDistinctDomains(this ICookieInformationProvider cookieProvider, int level = 1)
        {
            return GetDomainsFromHosts(cookieProvider.GetDistinctHosts(), true, level);
        }

        public static IEnumerable<string> GetDomainsFromHosts(IEnumerable<string> hosts, bool distinctResults = true, int level = 1)
        {
            var list = new List<string>();
            foreach (var host in hosts.Where(h => !string.IsNullOrWhiteSpace(h)))
            {
                // Hosts ending in a listed country code are taken to have a two-part suffix, so
                // one more label is kept than for other hosts.
                var childPartsCount = _knownCcSLDs.Contains(host.Right(3)) ? 2 : 1;

                var dotIndex = host.LastIndexOfNth('.', level + childPartsCount);

                var name = dotIndex >= 0 ? host.Substring(dotIndex + 1) : host;

                // Cookie hosts can begin with a dot, and the cut can leave one as well. Results
                // that are empty after trimming are dropped.
                name = name.Trim('.');
                if (!string.IsNullOrWhiteSpace(name))
                {
                    list.Add(name);
                }
            }

            // With distinctResults, duplicates are removed and the result is sorted. Without it,
            // input order and duplicates are kept.
            return distinctResults ? list.Distinct().OrderBy(x => x) : list;
        }

        public static string BuildWhereClauseFromExcludedDomains(IEnumerable<string> excludedDomains, string hostColumnName)
        {
            if (excludedDomains != null && excludedDomains.Any())
            {
                // Each pattern is anchored at the end of the host. The \b and (?<!-) stop
                // "example.com" from matching "myexample.com" or "my-example.com". Only dots are
                // escaped.
                var excludedDomainPatterns = excludedDomains.Select(domain => @"\b(?<!-)" + domain.Replace(".", @"\.") + "$");
                var excludeRegex = string.Join("|", excludedDomainPatterns);
                // Single quotes are doubled to fit inside the SQL string literal; SQLite reads a
                // double-quoted text as a column name. The clause relies on the REGEXP function
                // being bound on the connection.
                return $"{hostColumnName} NOT REGEXP '{excludeRegex.Replace("'", "''")}'";
            }

            return null;
        }
    }
}
