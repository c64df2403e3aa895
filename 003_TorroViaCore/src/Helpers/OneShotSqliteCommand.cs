/*
 * Runs one SQL statement on its own SQLite connection. The private constructor is reached only
 * through Prepare. It opens the connection, binds the REGEXP function and creates the command, and
 * each Execute method runs that command and reports the outcome to SqliteFailureTracker. A failed
 * preparation leaves both fields null, so later Execute calls return their errorResult without
 * touching the database. Dispose closes both the command and the connection, so a returned reader
 * must be consumed first.
 */
using System;
using System.Text.RegularExpressions;
using TorroVia.Core.Interfaces;
using AbLog.Commons.Interfaces;
using System.Data;
using System.Data.SQLite;

namespace TorroVia.Core.Helpers
{
    /// <summary>
    /// Executes a single SQL command against a database file on its own freshly opened
    /// connection, which is disposed together with the command. An optional busy timeout lets
    /// the call wait briefly for a lock, and <see cref="SqliteFailureTracker"/> records failures
    /// and successes of the database.
    /// </summary>
    internal sealed class OneShotSqliteCommand : ISqliteCommand
    {
        private readonly SQLiteConnection _connection;
        private readonly SQLiteCommand _command;
        private readonly IAbLog _log;
        private readonly bool _rethrowExceptions;
        private readonly string _databasePath;

        private OneShotSqliteCommand(string databasePath, string sqlCommand, IAbLog log, bool rethrowExceptions = false, int busyTimeoutSeconds = 0)
        {
            // Default Timeout is appended only for a positive value; with 0 the provider's own
            // default wait applies.
            var connectionString = "Data Source = " + databasePath;
            if (busyTimeoutSeconds > 0)
            {
                connectionString += ";Default Timeout=" + busyTimeoutSeconds;
            }

            _databasePath = databasePath;
            _log = log;
            _rethrowExceptions = rethrowExceptions;

            try
            {
                _connection = new SQLiteConnection(connectionString);
                _connection.Open();
                // Binding right after Open makes REGEXP available to the statement, as where
                // clauses built by CookieHelper require.
                _connection.BindFunction(new RegExSQLiteFunction());
                _command = _connection.CreateCommand();

                _command.CommandText = sqlCommand;
            }
            catch (Exception ex)
            {
                // Releases whatever was created before the failure, for example an already opened
                // connection when binding or command creation throws.
                DisposeSqliteObjects();
                // The failure is recorded even when rethrowing; the returned flag says whether the
                // tracker already knows this error, in which case no second log entry is written.
                var suppressed = SqliteFailureTracker.TryRecordFailure(_databasePath, ex, _log);

                if (_rethrowExceptions)
                {
                    // Rethrowing happens before logging, so callers that ask for exceptions get no
                    // log entry from this class.
                    throw;
                }

                if (!suppressed)
                {
                    _log?.Error($"Error preparing Sqlite command for database \"{databasePath}\"", ex);
                }

                // With both fields null, every Execute method falls back to its errorResult and
                // NotifySuccess records nothing.
                _command = null;
                _connection = null;
            }
        }

        /// <summary>
        /// Prepares a single command on a freshly opened connection.
        /// </summary>
        public static ISqliteCommand Prepare(string databasePath, string sqlCommand, IAbLog log, bool rethrowExceptions = false, int busyTimeoutSeconds = 0)
        {
            return new OneShotSqliteCommand(databasePath, sqlCommand, log, rethrowExceptions, busyTimeoutSeconds);
        }

        private void NotifySuccess()
        {
            // Only a successfully prepared command counts as success, so a failed preparation is
            // never reported as recovered.
            if (_command != null)
            {
                SqliteFailureTracker.RecordSuccess(_databasePath);
            }
        }

        private void DisposeSqliteObjects()
        {
            _command?.Dispose();
            _connection?.Dispose();
        }

        public void Dispose()
        {
            DisposeSqliteObjects();
        }

        public SQLiteDataReader ExecuteReader(SQLiteDataReader errorResult = null)
        {
            try
            {
                // A null command yields null and therefore errorResult. The reader reads over
                // _connection, so it must be read to the end before Dispose.
                var result = _command?.ExecuteReader();
                if (result == null)
                {
                    result = errorResult;
                }

                NotifySuccess();
                return result;
            }
            catch (Exception ex)
            {
                if (!SqliteFailureTracker.TryRecordFailure(_databasePath, ex, _log))
                {
                    _log?.Error($"Error executing reader for command \"{_command.CommandText}\"", ex);
                }

                if (_rethrowExceptions)
                {
                    throw;
                }

                return errorResult;
            }
        }

        public SQLiteDataReader ExecuteReader(CommandBehavior behavior, SQLiteDataReader errorResult = null)
        {
            try
            {
                var result = _command?.ExecuteReader(behavior);
                if (result == null)
                {
                    result = errorResult;
                }

                NotifySuccess();
                return result;
            }
            catch (Exception ex)
            {
                if (!SqliteFailureTracker.TryRecordFailure(_databasePath, ex, _log))
                {
                    _log?.Error($"Error executing reader for command \"{_command.CommandText}\"", ex);
                }

                if (_rethrowExceptions)
                {
                    throw;
                }

                return errorResult;
            }
        }

        public object ExecuteScalar(object errorResult = null)
        {
            try
            {
                // A query returning no row gives null, which becomes errorResult;
                // SqlHelper.QueryHasRecords treats that null as no records.
                var result = _command?.ExecuteScalar();
                if (result == null)
                {
                    result = errorResult;
                }

                NotifySuccess();
                return result;
            }
            catch (Exception ex)
            {
                if (!SqliteFailureTracker.TryRecordFailure(_databasePath, ex, _log))
                {
                    _log?.Error($"Error executing query command \"{_command.CommandText}\"", ex);
                }

                if (_rethrowExceptions)
                {
                    throw;
                }

                return errorResult;
            }
        }

        public int ExecuteNonQuery(int errorResult = default)
        {
            try
            {
                // Without a command the errorResult is returned, for example -1 from
                // SqlHelper.ExecuteNonQuerySqlCommand.
                var result = _command?.ExecuteNonQuery() ?? errorResult;
                NotifySuccess();
                return result;
            }
            catch (Exception ex)
            {
                if (!SqliteFailureTracker.TryRecordFailure(_databasePath, ex, _log))
                {
                    _log?.Error($"Error executing command \"{_command.CommandText}\"", ex);
                }

                if (_rethrowExceptions)
                {
                    throw;
                }

                return errorResult;
            }
        }

        /// <summary>
        /// SQLite turns "X REGEXP Y" into REGEXP(Y, X), so args[0] holds the pattern and args[1]
        /// the text; in "host NOT REGEXP 'a\.com$'" each host value is tested against a\.com$.
        /// </summary>
        [SQLiteFunction(Name = "REGEXP", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class RegExSQLiteFunction : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                // Convert.ToString turns a null or NULL argument into an empty string, so a NULL
                // column is matched as empty text.
                return Regex.IsMatch(Convert.ToString(args[1]), Convert.ToString(args[0]));
            }
        }
    }
}
