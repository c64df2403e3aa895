/*
 * Empties listed SQLite tables in every browser profile, optionally only the rows matching a
 * per-table condition, and checks that no matching rows remain. Each CleaningTable's database file
 * is looked up under each profile folder. Cleanup deletes rows table by table, then vacuums each
 * distinct database, and keeps going after a failure. ExistingTablesCleaningStrategy overrides the
 * cleanup and the check to skip tables that aren't there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public class TableCleaningStrategy : CleaningStrategyBase
    {
        /// <summary>
        /// Shared with subclasses; null or empty means there is nothing to clean or list.
        /// </summary>
        protected readonly CleaningTable[] _tables;

        public TableCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, CleaningTable[] cleaningTables, ICytaLin log) : base(browser, cleaningDataType, log)
        {
            this._tables = cleaningTables;
        }

        protected override bool IsAllCleaned()
        {
            return AreTablesCleaned();
        }

        protected override bool DoCleanUp()
        {
            return CleanUpTables();
        }

        protected virtual bool CleanUpTables()
        {
            var toReturn = true;

            if (this._tables == null || this._tables.Length == 0)
                return toReturn;

            foreach (var profile in _browser.GetProfiles())
            {
                foreach (var table in _tables)
                {
                    // A failure sets the result to false, but the remaining tables and profiles
                    // still run.
                    if (!ClearTable(table, profile.FullPath))
                        toReturn = false;
                }

                // VACUUM rebuilds each SQLite file to reclaim the space left by the deletes, and
                // its result is ignored. Distinct stops a database shared by two tables from being
                // vacuumed twice.
                Vacuum(_tables.Select(t => t.DatabaseName).Distinct(), profile.FullPath);
            }


            return toReturn;
        }

        protected virtual bool AreTablesCleaned()
        {
            var toReturn = true;

            if (this._tables == null || this._tables.Length == 0)
                return toReturn;

            foreach (var profile in _browser.GetProfiles())
            {
                foreach (var table in _tables)
                {
                    // Stops at the first table, in any profile, that still has matching rows.
                    if (!IsTableEmpty(table, profile.FullPath))
                        return false;
                }
            }


            return toReturn;
        }

        /// <summary>
        /// Returns the rows of every profile and table whose database exists. columnName is
        /// inserted into the SQL unescaped.
        /// </summary>
        public override IEnumerable<string> GetToBeDeletedEntries(string columnName)
        {
            var toReturn = new List<string>();

            if (this._tables == null || this._tables.Length == 0)
                return toReturn;

            foreach (var profile in _browser.GetProfiles())
            {
                foreach (var table in _tables)
                {

                    var databasePath = Path.Combine(profile.FullPath, table.DatabaseName);
                    // Databases that don't exist in a profile are skipped, so they add no rows.
                    if (SqlHelper.DatabaseExists(databasePath, _log))
                    {
                        var selectCommand = $"SELECT {columnName} FROM {table.TableName}{GetWhereClause(table)};";
                        // Rows from all profiles and tables are appended in order, so duplicates
                        // across them are kept.
                        toReturn.AddRange(SqlHelper.EnumerateQueryResults<string>(databasePath, selectCommand, _log));
                    }

                }
            }

            return toReturn;
        }

        protected bool IsTableEmpty(CleaningTable table, string profileDirectory)
        {
            // Uses the same where clause as ClearTable, so empty here means the delete left
            // nothing it targets.
            var selectCommand = $"SELECT * FROM {table.TableName}{GetWhereClause(table)}";

            return !SqlHelper.QueryHasRecords(Path.Combine(profileDirectory, table.DatabaseName), selectCommand, _log);
        }

        protected bool ClearTable(CleaningTable table, string profileDirectory)
        {
            var databasePath = Path.Combine(profileDirectory, table.DatabaseName);
            // No database means no rows to delete, which counts as success.
            if (!SqlHelper.DatabaseExists(databasePath, _log))
                return true;

            var deleteCommand = $"DELETE FROM {table.TableName}{GetWhereClause(table)};";

            // Any result of zero or more counts as success, including deleting zero rows.
            return SqlHelper.ExecuteNonQuerySqlCommand(databasePath, deleteCommand, _log) >= 0;
        }

        protected void Vacuum(IEnumerable<string> databaseNames, string profileDirectory)
        {
            foreach (var databaseName in databaseNames)
            {
                var databasePath = Path.Combine(profileDirectory, databaseName);
                // Databases that don't exist are skipped.
                if (!SqlHelper.DatabaseExists(databasePath, _log))
                    continue;

                SqlHelper.ExecuteNonQuerySqlCommand(databasePath, "VACUUM;", _log);
            }
        }

        /// <summary>
        /// Adds " WHERE " unless the clause already starts with it, ignoring case and leading
        /// spaces, and then adds only a space. For example, "id &gt; 5" becomes " WHERE id &gt; 5".
        /// A blank clause yields an empty string.
        /// </summary>
        private string GetWhereClause(CleaningTable table)
        {
            var whereClause = table.WhereClauseProvider?.Invoke() ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(whereClause))
            {
                // The trimmed upper-case copy is used only for the test; the clause itself is kept
                // as given.
                var trimmed = whereClause.TrimStart().ToUpper();
                if (!trimmed.StartsWith("WHERE "))
                    whereClause = " WHERE " + whereClause;
                else
                    whereClause = " " + whereClause;
            }

            return whereClause;
        }
    }
}
