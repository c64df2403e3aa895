/*
 * Builds a Chrome user-data tree in the constructor. It then hands itself to ChromeBrowser as
 * IAppSettings, so the engine reads ProtectedCookieDomains from here. The static helpers create
 * and read SQLite cookie tables, and tests also use them to add databases to other profiles.
 * Dispose must run last, because it deletes the whole temp tree.
 */
using AbLog.Commons;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using TorroVia.Chrome.Models;
using TorroVia.Core.Endpoint;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models.Storage;
using TorroVia.Core.Service;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TorroVia.Tests
{
    /// <summary>
    /// A Chrome user-data folder in a temp directory, with the profiles "Default" (last used) and
    /// "Profile 1", and a ChromeBrowser pointed at it through BrowserStorageService.
    /// </summary>
    public sealed class ChromeUserData : IDisposable, IAppSettings
    {
        /// <summary>
        /// Each instance gets its own temp directory, and every other path here is derived from it.
        /// </summary>
        public string Root { get; } = Directory.CreateTempSubdirectory("torrovia").FullName;
        public string UserData => Path.Combine(Root, "User Data");
        public string DefaultProfile => Path.Combine(UserData, "Default");
        public FileLog Log { get; }
        /// <summary>
        /// The domain has no leading dot, yet cleaning keeps the .example.com host.
        /// </summary>
        public string ProtectedCookieDomains { get; set; } = "example.com";

        public ChromeUserData()
        {
            Log = new FileLog(Path.Combine(Root, "test.log"));
            Directory.CreateDirectory(Path.Combine(UserData, "Profile 1"));
            Directory.CreateDirectory(DefaultProfile);
            // Gone is listed in Local State but has no folder, so it tests that missing profiles
            // are skipped.
            File.WriteAllText(Path.Combine(UserData, "Local State"),
                @"{""profile"":{""last_used"":""Default"",""info_cache"":{""Default"":{},""Profile 1"":{},""Gone"":{}}}}");
            File.WriteAllText(Path.Combine(DefaultProfile, "Preferences"),
                @"{""credentials_enable_service"":true,""profile"":{""name"":""Jürgen""},""extensions"":{""install_signature"":{""ids"":[""abc""]}," +
                @"""settings"":{""abc"":{""first_install_time"":""1"",""state"":1,""manifest"":{""name"":""Ext""}}}}}");
            File.WriteAllText(Path.Combine(UserData, "Profile 1", "Preferences"), "{\"credentials_enable_service\":true}");
            // Only Default gets a cookie database here. Profile 1 gets none unless a test creates
            // one.
            CreateCookies(Path.Combine(DefaultProfile, @"Network\Cookies"), ".google.com", "accounts.google.com", "www.google.com", ".example.com");
        }

        /// <summary>
        /// A ChromeBrowser as the programs build it, with the user-data folder stored as the
        /// profile path override.
        /// </summary>
        public ChromeBrowser CreateBrowser()
        {
            // A new store is made on each call. The saved path lives in the JSON file, so each new
            // browser sees the same User Data folder.
            var storage = new BrowserStorageService(new StorageEndpoint<BrowserStorage>(Path.Combine(Root, "browsers.json")));
            storage.SaveBrowserPathData(new BrowserPathData { BrowserType = BrowserType.GoogleChrome, ProfilePath = UserData });
            var recommendations = new RecommendationService(new StorageEndpoint<RecommendationStorage>(Path.Combine(Root, "recommendations.json")));
            // The fixture passes itself as the app settings, which is how ProtectedCookieDomains
            // reaches the browser.
            return new ChromeBrowser(Log, storage, recommendations, this);
        }

        public static void CreateCookies(string databasePath, params string[] hosts)
        {
            using var connection = new SQLiteConnection("Data Source = " + databasePath);
            connection.Open();
            using var command = connection.CreateCommand();
            // CREATE TABLE fails if the table already exists, so call this only once per database
            // file.
            command.CommandText = "CREATE TABLE cookies (host_key TEXT, name TEXT)";
            command.ExecuteNonQuery();
            foreach (var host in hosts)
            {
                command.CommandText = "INSERT INTO cookies VALUES (@host, 'id')";
                // The command is reused for every insert, so the previous host parameter is
                // cleared before each new one is added.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@host", host);
                command.ExecuteNonQuery();
            }
        }

        public static List<string> ReadHosts(string databasePath)
        {
            var hosts = new List<string>();
            using var connection = new SQLiteConnection("Data Source = " + databasePath);
            connection.Open();
            using var command = connection.CreateCommand();
            // Ordering by host makes the results comparable against fixed arrays.
            command.CommandText = "SELECT host_key FROM cookies ORDER BY host_key";
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                hosts.Add(reader.GetString(0));
            }

            return hosts;
        }

        public void Dispose()
        {
            // Pooled SQLite connections can keep the database files open, so the pools are cleared
            // before the tree is deleted.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(Root, true);
        }
    }
}
