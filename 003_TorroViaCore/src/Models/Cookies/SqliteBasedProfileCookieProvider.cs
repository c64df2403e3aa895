/*
 * Lists the distinct cookie hosts held in one SQLite database file. The constructor builds the
 * query once from a table name and a host column, and GetDistinctHosts runs it through SqlHelper.
 * When the database is missing or the query throws, the result is an empty sequence. Reading
 * Cookies throws NotSupportedException.
 */
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorroVia.Core.Models.Cookies
{
    public class SqliteBasedProfileCookieProvider : ICookieInformationProvider
    {
        /// <summary>
        /// {0} is the host column and {1} is the table. For example, column host and table cookies
        /// give SELECT DISTINCT host FROM cookies ORDER BY host ASC.
        /// </summary>
        private const string _domainQueryTemplate = @"SELECT DISTINCT {0} FROM {1} ORDER BY {0} ASC";
        private readonly string _databasePath;
        private readonly string _domainQueryCommand;
        private readonly ICytaLin _log;

        public IEnumerable<ICookieInformation> Cookies => throw new NotSupportedException();

        public SqliteBasedProfileCookieProvider(string dataBasePath, string tableName, ColumnNames columnNames, ICytaLin log)
        {
            _databasePath = dataBasePath;
            // The names are put straight into the SQL text, so they come only from the constructor
            // arguments.
            _domainQueryCommand = string.Format(_domainQueryTemplate, columnNames.Host, tableName);
            _log = log;
        }

        public IEnumerable<string> GetDistinctHosts()
        {
            if (SqlHelper.DatabaseExists(_databasePath, _log))
            {
                try
                {
                    return SqlHelper.EnumerateQueryResults<string>(_databasePath, _domainQueryCommand, _log);
                }
                catch (Exception ex)
                {
                    _log?.Error("Error reading distinct cookie hosts from " + _databasePath + ".", ex);
                }
            }

            // A missing database and a failed query both end here, so callers always get a
            // sequence and never null.
            return Array.Empty<string>();
        }





        /// <summary>
        /// Carries the column name to read hosts from, and Host is the only column used.
        /// </summary>
        public struct ColumnNames
        {
            public string Host { get; set; }
        }
    }
}
