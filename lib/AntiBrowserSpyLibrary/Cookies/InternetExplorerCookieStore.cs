using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorroVia.Core.Interfaces;

namespace AntiBrowserSpyLibrary.Cookies
{
    /// <summary>
    /// Counts and deletes the cookies of Internet Explorer, by host. WinINet keeps them as text
    /// files in the cookie folder: records of nine lines, the third holding host and path.
    /// </summary>
    internal static class InternetExplorerCookieStore
    {
        private const int _recordLines = 9;

        public static IEnumerable<string> GetHosts(string folder)
        {
            return ReadFiles(folder).SelectMany(f => f.Records).Select(GetHost).Distinct().ToList();
        }

        public static int CountCookies(IProfile profile, Func<string, bool> hostFilter)
        {
            return ReadFiles(profile.FullPath).SelectMany(f => f.Records).Count(r => hostFilter(GetHost(r)));
        }

        /// <summary>
        /// A file left without records is deleted, the others keep their remaining records.
        /// </summary>
        public static void DeleteCookies(IProfile profile, IEnumerable<string> hosts)
        {
            var deleted = hosts.ToList();
            foreach (var (file, records) in ReadFiles(profile.FullPath))
            {
                var kept = records.Where(r => !deleted.Contains(GetHost(r))).ToList();
                if (kept.Count == 0)
                {
                    File.Delete(file);
                }
                else if (kept.Count < records.Count)
                {
                    File.WriteAllLines(file, kept.SelectMany(r => r));
                }
            }
        }

        private static List<(string File, List<string[]> Records)> ReadFiles(string folder)
        {
            return Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.txt").Select(f => (f, File.ReadAllLines(f).Chunk(_recordLines).ToList())).ToList()
                : new List<(string, List<string[]>)>();
        }

        private static string GetHost(string[] record)
        {
            return record.Length > 2 ? record[2].Split('/')[0] : string.Empty;
        }
    }
}
