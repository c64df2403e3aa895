/*
 * Names a database file under a profile folder, a table in it, and an optional row condition.
 */
using System;

namespace TorroVia.Core.Models.Cleaning
{
    public class CleaningTable
    {
        public string DatabaseName { get; }
        public string TableName { get; }

        /// <summary>
        /// Called each time SQL is built, so the condition may change between calls; null means no
        /// WHERE.
        /// </summary>
        public Func<string> WhereClauseProvider { get; }

        public CleaningTable(string databaseName, string tablename, Func<string> whereClauseProvider = null)
        {
            this.DatabaseName = databaseName;
            this.TableName = tablename;
            this.WhereClauseProvider = whereClauseProvider;
        }
    }
}
