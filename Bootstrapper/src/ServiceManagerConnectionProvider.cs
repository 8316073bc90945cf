/*
 * Opens SQL Server connections through OrmLite from a single connection string. The constructor
 * strips any Provider key once, and the read, write and system getters all return that same stored
 * value. Each Get*Connection call builds a new OrmLiteConnectionFactory with the SQL Server
 * dialect and returns an already opened connection, which the caller owns and must dispose. Only
 * reads accept a different string per call. The exception and slow-query hooks do nothing.
 */
using System;
using System.Data;
using System.Data.Common;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.OrmLite;
using System.Data.SqlClient;

namespace Bootstrapper
{
    public class ServiceManagerConnectionProvider : IConnectionProvider
    {
        private readonly string _connectionString;

        public ServiceManagerConnectionProvider(string connectionString)
        {
            // If the string cannot be parsed, the stored value becomes null.
            _connectionString = RemoveProviderFromConnectionString(connectionString);
        }

        private static string CheckCustomConnectionString(string connectionString)
        {
            // Null, blank or "local" in any casing returns null, so the caller falls back to the
            // default string.
            if (string.IsNullOrWhiteSpace(connectionString) || connectionString.ToLower() == "local")
            {
                return null;
            }
            return RemoveProviderFromConnectionString(connectionString);
        }

        public string GetReadConnectionString()
        {
            return _connectionString;
        }

        public string GetWriteConnectionString()
        {
            return _connectionString;
        }

        public string GetSystemConnectionString()
        {
            return _connectionString;
        }

        /// <summary>
        /// GetReadConnection("LOCAL") and GetReadConnection() both use the stored string, while
        /// "Provider=X;Data Source=db" opens against "Data Source=db" with the Provider key
        /// removed.
        /// </summary>
        public IDbConnection GetReadConnection(string connectionString = null)
        {
            return
                new OrmLiteConnectionFactory(CheckCustomConnectionString(connectionString) ?? GetReadConnectionString(),
                    SqlServerDialect.Provider).OpenDbConnection();
        }

        public IDbConnection GetWriteConnection()
        {
            return new OrmLiteConnectionFactory(GetWriteConnectionString(),
                SqlServerDialect.Provider).OpenDbConnection();
        }

        public IDbConnection GetSystemConnection()
        {
            return new OrmLiteConnectionFactory(GetSystemConnectionString(),
                SqlServerDialect.Provider).OpenDbConnection();
        }

        public void HandleSqlException(SqlException exception, string lastCommand, double timeElapsed)
        {
        }

        public void LogSlowQuery(string query, double timeElapsed)
        {
        }

        /// <summary>
        /// A threshold of -1 is returned regardless of settings.
        /// </summary>
        public int SlowDbQueriesThreshold { get { return -1; } }

        private static string RemoveProviderFromConnectionString(string connectionString)
        {
            try
            {
                var connectionBuilder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                // Remove returns false without error when no Provider key exists.
                connectionBuilder.Remove("Provider");
                return connectionBuilder.ToString();
            }
            catch (Exception)
            {
                // Any parse failure yields null instead of throwing.
                return null;
            }
        }
    }
}
