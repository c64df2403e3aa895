/*
 * A disposable SQLite command whose reader, scalar and non-query methods each take a
 * caller-supplied errorResult, defaulting to null or 0.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace TorroVia.Core.Interfaces
{
    public interface ISqliteCommand : IDisposable
    {
        SQLiteDataReader ExecuteReader(SQLiteDataReader errorResult = null);
        SQLiteDataReader ExecuteReader(CommandBehavior behavior, SQLiteDataReader errorResult = null);
        object ExecuteScalar(object errorResult = null);
        int ExecuteNonQuery(int errorResult = 0);
    }
}
