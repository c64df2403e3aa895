/*
 * A table cleaner that first asks each database's sqlite_master which listed tables actually
 * exist, then clears and checks only those. A missing database file or table is left out, so it
 * neither fails the cleanup nor counts as not cleaned.
 */
using System.IO;
using System.Linq;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public class ExistingTablesCleaningStrategy : TableCleaningStrategy
    {
        public ExistingTablesCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, CleaningTable[] cleaningTables, ICytaLin log)
            : base(browser, cleaningDataType, cleaningTables, log)
        {
        }

        protected override bool CleanUpTables()
        {
            var toReturn = true;

            foreach (var profile in _browser.GetProfiles())
            {
                var existingTables = GetExistingTables(profile.FullPath);
                foreach (var table in existingTables)
                    toReturn &= ClearTable(table, profile.FullPath);

                // Only databases that held at least one existing table are vacuumed; if none
                // matched, nothing is vacuumed.
                Vacuum(existingTables.Select(t => t.DatabaseName).Distinct(), profile.FullPath);
            }

            return toReturn;
        }

        protected override bool AreTablesCleaned()
        {
            // With no profiles, or no existing tables, this returns true.
            return _browser.GetProfiles().All(profile => GetExistingTables(profile.FullPath).All(table => IsTableEmpty(table, profile.FullPath)));
        }

        private CleaningTable[] GetExistingTables(string profileDirectory)
        {
            return _tables.Where(t => TableExists(Path.Combine(profileDirectory, t.DatabaseName), t.TableName)).ToArray();
        }

        private bool TableExists(string databasePath, string tableName)
        {
            // Single quotes in the name are doubled for the SQL literal, so O'x becomes 'O''x'.
            return File.Exists(databasePath) && SqlHelper.QueryHasRecords(databasePath, $"SELECT 1 FROM sqlite_master WHERE type = 'table' AND name = '{tableName?.Replace("'", "''")}'", _log);
        }
    }
}
