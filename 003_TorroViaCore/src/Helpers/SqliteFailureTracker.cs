using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;

namespace TorroVia.Core.Helpers
{
    /// <summary>
    /// Tracks recurring SQLite failures so that each unique missing table or
    /// repeatedly failing database is logged once instead of flooding the log
    /// with the same warning for every query.
    /// </summary>
    internal static class SqliteFailureTracker
    {
        /// <summary>
        /// A database that failed as locked or inaccessible is skipped for this long after its most
        /// recent failure, when the caller asks for the cooldown.
        /// </summary>
        private static readonly TimeSpan _inaccessibleCooldown = TimeSpan.FromSeconds(15);

        /// <summary>
        /// Captures the table name from a "no such table" message and drops any schema prefix, so
        /// "main.urls" yields "urls".
        /// </summary>
        private static readonly Regex _missingTableRegex = new Regex(
            @"no such table:\s*(?:\w+\.)?(?<table>\w+)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Finds table names that follow FROM, INTO, UPDATE, JOIN or TABLE, with or without an
        /// opening quote, backtick or bracket. This is a text match and does not parse the SQL.
        /// </summary>
        private static readonly Regex _tableReferenceRegex = new Regex(
            @"\b(?:FROM|INTO|UPDATE|JOIN|TABLE)\s+[""`\[]?(?<table>\w+)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// One lock guards all three collections, because several threads can report on the same
        /// database path.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// Maps each database path to the tables known to be missing in it. Paths and table names
        /// are compared case-insensitively.
        /// </summary>
        private static readonly Dictionary<string, HashSet<string>> _missingTables =
            new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Holds the UTC time of the latest inaccessible failure for each path. The cooldown is
        /// measured from this time.
        /// </summary>
        private static readonly Dictionary<string, DateTime> _inaccessibleDatabases =
            new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Paths that have already been logged as missing, so each one is logged once until it
        /// shows up again.
        /// </summary>
        private static readonly HashSet<string> _missingDatabases =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// True if the exception is a failure type that is handled (or merely
        /// logged once) by <see cref="TryRecordFailure"/>.
        /// </summary>
        public static bool IsKnownFailure(Exception exception)
        {
            // The out value is discarded here; only the classification matters.
            return TryGetMissingTable(exception, out _) || IsInaccessible(exception);
        }

        /// <summary>
        /// Records a failure and returns whether the exception was handled and
        /// should therefore not be logged again by the caller.
        /// </summary>
        public static bool TryRecordFailure(string databasePath, Exception exception, ICytaLin log)
        {
            if (TryGetMissingTable(exception, out string table))
            {
                bool isNew;
                lock (_lock)
                {
                    if (!_missingTables.TryGetValue(databasePath, out HashSet<string> tables))
                    {
                        tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        _missingTables.Add(databasePath, tables);
                    }
                    // HashSet.Add returns false for a table that is already recorded, so each
                    // missing table is logged once per database.
                    isNew = tables.Add(table);
                }

                // Logging happens outside the lock so that a slow logger does not block other
                // threads. A null log still counts the failure as handled.
                if (isNew && log != null)
                    log.Info($"Table \"{table}\" does not exist in database \"{databasePath}\" (legacy or not yet created). It will not be queried again during this session.");

                return true;
            }

            // The missing-table check runs first. A "no such table" error is handled as a missing
            // table, whatever its result code.
            if (IsInaccessible(exception))
            {
                bool isNew;
                lock (_lock)
                {
                    // The timestamp is refreshed on every failure, so repeated failures keep
                    // extending the cooldown, but only the first one is logged.
                    isNew = !_inaccessibleDatabases.ContainsKey(databasePath);
                    _inaccessibleDatabases[databasePath] = DateTime.UtcNow;
                }

                if (isNew && log != null)
                    log.Warn($"Database \"{databasePath}\" is locked or inaccessible (browser still running?): {GetFirstLine(exception.Message)}. Repeated failures will not be logged again until it is accessible.");

                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the inaccessible state of a database after a successful query.
        /// </summary>
        public static void RecordSuccess(string databasePath)
        {
            lock (_lock)
            {
                // The Count check avoids a hash lookup in the common case where no database is in
                // a failed state.
                if (_inaccessibleDatabases.Count > 0)
                    _inaccessibleDatabases.Remove(databasePath);
            }
        }

        /// <summary>
        /// True if the query can be skipped because the database is known to be
        /// inaccessible (within the cooldown) or lacks the referenced table.
        /// </summary>
        public static bool ShouldSkip(string databasePath, string sqlCommand, bool applyInaccessibleCooldown)
        {
            lock (_lock)
            {
                // Stops skipping once 15 seconds have passed since the last failure, so the query
                // is tried again.
                if (applyInaccessibleCooldown && _inaccessibleDatabases.TryGetValue(databasePath, out DateTime since) && DateTime.UtcNow - since < _inaccessibleCooldown)
                    return true;

                // A query is skipped when it names any table already known to be missing in this
                // database.
                return _missingTables.TryGetValue(databasePath, out HashSet<string> tables) && tables.Any(table => ReferencesTable(sqlCommand, table));
            }
        }

        /// <summary>
        /// Logs a missing database only once, while it stays missing.
        /// </summary>
        public static void ReportMissingDatabase(string databasePath, ICytaLin log)
        {
            bool isNew;
            lock (_lock)
            {
                isNew = _missingDatabases.Add(databasePath);
            }

            if (isNew && log != null)
                log.Info($"Database \"{databasePath}\" does not exist.");
        }

        /// <summary>
        /// Resets the missing database state so that it is reported again if it
        /// disappears once more.
        /// </summary>
        public static void ReportExistingDatabase(string databasePath)
        {
            lock (_lock)
            {
                if (_missingDatabases.Count > 0)
                    _missingDatabases.Remove(databasePath);
            }
        }

        private static bool ReferencesTable(string sqlCommand, string table)
        {
            // A null command is treated as empty, so it matches no table.
            return _tableReferenceRegex.Matches(sqlCommand ?? string.Empty)
                .Cast<Match>()
                .Any(m => string.Equals(m.Groups["table"].Value, table, StringComparison.OrdinalIgnoreCase));
        }

        private static bool TryGetMissingTable(Exception exception, out string table)
        {
            table = null;
            // Only SQLiteException messages are parsed. Other exception types never count as a
            // missing table.
            if (!(exception is SQLiteException) || string.IsNullOrEmpty(exception.Message))
                return false;

            Match match = _missingTableRegex.Match(exception.Message);
            if (!match.Success)
                return false;

            table = match.Groups["table"].Value;
            return true;
        }

        private static bool IsInaccessible(Exception exception)
        {
            if (!(exception is SQLiteException sqliteException))
                return false;

            // The mask strips extended result codes, so for example a busy-recovery code is
            // grouped with Busy.
            switch (sqliteException.ResultCode & SQLiteErrorCode.NonExtendedMask)
            {
                case SQLiteErrorCode.Perm:
                case SQLiteErrorCode.Busy:
                case SQLiteErrorCode.Locked:
                case SQLiteErrorCode.ReadOnly:
                case SQLiteErrorCode.IoErr:
                case SQLiteErrorCode.CantOpen:
                    return true;
                default:
                    return false;
            }
        }

        private static string GetFirstLine(string message)
        {
            // Keeps the log warning to one line. A null or blank message gives an empty string.
            return message?.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
        }
    }
}
