using System;
using System.Collections.Generic;
using System.IO;
using AbLog.Commons.Interfaces;
using System.Data.SQLite;
using System.Linq;
using TorroVia.Core.Interfaces;

namespace TorroVia.Core.Helpers
{
    public static class SqlHelper
    {
        // Short wait applied by the one-shot queries so a transient lock doesn't immediately fail the call.
        private const int _readBusyTimeoutSeconds = 2;

        public static bool DatabaseExists(string databasePath, IAbLog log)
        {
            if (File.Exists(databasePath))
            {
                SqliteFailureTracker.ReportExistingDatabase(databasePath);
                return true;
            }

            SqliteFailureTracker.ReportMissingDatabase(databasePath, log);
            return false;
        }

        public static bool QueryHasRecords(string databasePath, string sqlCommand, IAbLog log)
        {
            // DatabaseExists also reports the file's presence or absence to the tracker as a side
            // effect.
            if (!DatabaseExists(databasePath, log) || SqliteFailureTracker.ShouldSkip(databasePath, sqlCommand, false))
            {
                return false;
            }

            using (var sqliteCommand = OneShotSqliteCommand.Prepare(databasePath, sqlCommand, log, busyTimeoutSeconds: _readBusyTimeoutSeconds))
            {
                // A first row whose first column is NULL counts the same as no rows.
                return sqliteCommand.ExecuteScalar() != null;
            }
        }

        /// <summary>
        /// Executes a SQL non-query command. For example for updates.
        /// </summary>
        /// <param name="databasePath">The database path.</param>
        /// <param name="sqlCommand">The SQL command.</param>
        /// <param name="log">The log.</param>
        /// <param name="rethrowException">if set to <c>true</c> [rethrow exception].</param>
        public static int ExecuteNonQuerySqlCommand(string databasePath, string sqlCommand, IAbLog log, bool rethrowException = false)
        {
            // With rethrowException set, the skip check is bypassed so the caller always sees the
            // real outcome.
            if (!rethrowException && SqliteFailureTracker.ShouldSkip(databasePath, sqlCommand, false))
            {
                return -1;
            }

            using var sqliteCommand = OneShotSqliteCommand.Prepare(databasePath, sqlCommand, log, rethrowException);
            // Returns -1 when skipped or on a suppressed failure.
            return sqliteCommand.ExecuteNonQuery(-1);
        }

        /// <summary>
        /// Enumerates the values of the given column for every row returned by the query, in the order the database yields them.
        /// </summary>
        /// <remarks>
        /// The Sqlite connection is opened and disposed while the enumeration is in progress, so the caller
        /// has to materialize the result before the enumeration completes and must not retain the enumerable beyond the enumeration.
        /// </remarks>
        /// <typeparam name="T">The type of the column values.</typeparam>
        /// <param name="databasePath">The database path.</param>
        /// <param name="sqlCommand">The SQL command.</param>
        /// <param name="log">The log.</param>
        /// <param name="columnIndex">The zero-based index of the column to return.</param>
        /// <returns>The column values in query order. The enumerable is empty if there are no results.</returns>
        public static IEnumerable<T> EnumerateQueryResults<T>(string databasePath, string sqlCommand, IAbLog log, int columnIndex = 0)
        {
            if (!DatabaseExists(databasePath, log) || SqliteFailureTracker.ShouldSkip(databasePath, sqlCommand, true))
            {
                return Enumerable.Empty<T>();
            }

            // Kept apart from the iterator so the existence and skip checks run when this is
            // called, not on the first MoveNext.
            return EnumerateQueryResultsCore<T>(databasePath, sqlCommand, log, columnIndex);
        }

        private static IEnumerable<T> EnumerateQueryResultsCore<T>(string databasePath, string sqlCommand, IAbLog log, int columnIndex)
        {
            ISqliteCommand sqliteCommand = null;
            SQLiteDataReader reader = null;
            try
            {
                try
                {
                    // Known failures are treated as having no results.
                    sqliteCommand = OneShotSqliteCommand.Prepare(databasePath, sqlCommand, log, rethrowExceptions: true, busyTimeoutSeconds: _readBusyTimeoutSeconds);
                    reader = sqliteCommand.ExecuteReader();
                }
                catch (SQLiteException sqliteException) when (SqliteFailureTracker.IsKnownFailure(sqliteException))
                {
                    // Known failures end the sequence empty. Any other exception reaches the
                    // caller during enumeration.
                    yield break;
                }

                while (reader.Read())
                {
                    yield return (T)Convert.ChangeType(reader[columnIndex], typeof(T));
                }
            }
            finally
            {
                // The reader is released before the command and its connection. This also runs if
                // the caller stops enumerating early.
                reader?.Dispose();
                sqliteCommand?.Dispose();
            }
        }

        public static void BindFunction(this SQLiteConnection connection, SQLiteFunction function)
        {
            // The attribute supplies the function's name and argument count. Without it the
            // function can't be bound.
            var attributes = function.GetType().GetCustomAttributes(typeof(SQLiteFunctionAttribute), true).Cast<SQLiteFunctionAttribute>().ToArray();
            if (attributes.Length == 0)
            {
                throw new InvalidOperationException("SQLiteFunction doesn't have SQLiteFunctionAttribute");
            }

            connection.BindFunction(attributes[0], function);
        }
    }
}
