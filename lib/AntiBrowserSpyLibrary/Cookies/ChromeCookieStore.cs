/*
 * Reads and changes a Chromium profile's SQLite cookie database at Network\Cookies below the
 * profile folder. CountCookies reads every host_key and applies the caller's filter in code.
 * DeleteCookies removes the rows for a list of exact hosts in one transaction. Both treat a
 * missing database as having no cookies.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TorroVia.Core.Interfaces;

namespace AntiBrowserSpyLibrary.Cookies
{
    /// <summary>
    /// Counts and deletes the cookies of a Chromium profile in its cookie database, by host.
    /// </summary>
    internal static class ChromeCookieStore
    {
        private const string _cookieDatabase = @"Network\Cookies";

        public static int CountCookies(IProfile profile, Func<string, bool> hostFilter)
        {
            var path = Path.Combine(profile.FullPath, _cookieDatabase);
            if (!File.Exists(path))
            {
                return 0;
            }

            using (var connection = Open(path))
            using (var command = new SQLiteCommand("SELECT host_key FROM cookies", connection))
            using (var reader = command.ExecuteReader())
            {
                // For example, the hosts .google.com, accounts.google.com and example.org, with a
                // filter that matches "google", give 2.
                var count = 0;
                while (reader.Read())
                {
                    if (hostFilter(reader.GetString(0)))
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        public static void DeleteCookies(IProfile profile, IEnumerable<string> hosts)
        {
            var path = Path.Combine(profile.FullPath, _cookieDatabase);
            if (!File.Exists(path))
            {
                return;
            }

            using (var connection = Open(path))
            using (var transaction = connection.BeginTransaction())
            using (var command = new SQLiteCommand("DELETE FROM cookies WHERE host_key = @host", connection, transaction))
            {
                var host = command.Parameters.Add("@host", System.Data.DbType.String);
                // Distinct avoids deleting the same host twice. The one parameter object is
                // reused, with only its value changed each time.
                foreach (var value in hosts.Distinct())
                {
                    host.Value = value;
                    command.ExecuteNonQuery();
                }

                // A single commit makes the deletes all or nothing. An exception before this point
                // disposes the transaction without committing, so the deletes are rolled back.
                transaction.Commit();
            }
        }

        private static SQLiteConnection Open(string path)
        {
            // Default Timeout=2 limits how long a command waits on a locked database, for example
            // one the running browser holds, to two seconds.
            var connection = new SQLiteConnection("Data Source = " + path + ";Default Timeout=2");
            connection.Open();
            return connection;
        }
    }
}
