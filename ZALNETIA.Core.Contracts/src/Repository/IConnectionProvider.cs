/*
 * Hands out read, write and system connection strings and IDbConnection objects, and carries
 * SqlException handling, slow query logging and the slow query threshold.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IConnectionProvider
    {
        string GetReadConnectionString();

        string GetWriteConnectionString();

        string GetSystemConnectionString();

        /// <summary>
        /// Only the read connection accepts a connection string, defaulting to null.
        /// </summary>
        IDbConnection GetReadConnection(string connectionString = null);

        IDbConnection GetWriteConnection();

        IDbConnection GetSystemConnection();

        /// <summary>
        /// Takes the failing command text and elapsed time alongside the exception.
        /// </summary>
        void HandleSqlException(SqlException exception, string lastCommand, double timeElapsed);

        void LogSlowQuery(String query, double timeElapsed);

        int SlowDbQueriesThreshold { get; }
    }
}
