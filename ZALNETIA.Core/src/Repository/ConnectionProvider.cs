/*
 * Opens SQL Server connections through OrmLite for three roles (read, write and system), each
 * built from a configuration setting looked up by the application code. Every configured string
 * has any "Provider" key removed and its "Application Name" set to the application name before
 * use. Only the read connection accepts a caller-supplied string, which replaces the configured
 * one unless it is blank or "local". Failed queries are logged by inserting a row into a log table
 * over a new write connection. Slow queries go to a logger chosen for the current request's
 * project and user.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository
{
    public class ConnectionProvider : IConnectionProvider
    {
        private readonly ILogManager _logManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;

        public ConnectionProvider(IGlobalSettingsProvider globalSettingsProvider, IConfigProvider configProvider, ILogManager logManager, ILorbevelRequestContext requestContext)
        {
            _logManager = logManager;
            _requestContext = requestContext;
            _configProvider = configProvider.CheckNullDependency();
            _globalSettingsProvider = globalSettingsProvider.CheckNullDependency();

        }

        /// <summary>
        /// Blank input or "local" in any letter case gives null, so the caller falls back to the
        /// configured read string. Any other string is passed an empty application name, which
        /// strips both its "Provider" and "Application Name" keys.
        /// </summary>
        private static string CheckCustomConnectionString(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString)
                || connectionString.ToLower() == "local")
                return null;
            return RemoveProviderFromConnectionString(connectionString, "");
        }
        public string GetReadConnectionString()
        {
            return GetCString("WebServer-SQL Server Connection String");
        }
        public string GetWriteConnectionString()
        {
            return GetCString("WebServer-SQL Server Connection String DataWriter");
        }
        public string GetSystemConnectionString()
        {
            return GetCString("WebServer-SQL Server Connection String SysReader");
        }
        /// <summary>
        /// A custom string that fails to parse also yields null here and falls back to the read
        /// setting. The connection is returned already open, and the caller must dispose it.
        /// </summary>
        public IDbConnection GetReadConnection(string connectionString = null)
        {
            return new OrmLiteConnectionFactory(CheckCustomConnectionString(connectionString) ?? GetReadConnectionString(), SqlServerDialect.Provider).OpenDbConnection();
        }
        public IDbConnection GetWriteConnection()
        {
            return new OrmLiteConnectionFactory(GetWriteConnectionString(), SqlServerDialect.Provider).OpenDbConnection();
        }
        public IDbConnection GetSystemConnection()
        {
            return new OrmLiteConnectionFactory(GetSystemConnectionString(), SqlServerDialect.Provider).OpenDbConnection();
        }
        /// <summary>
        /// The message holds the elapsed seconds, the last command text and the full exception
        /// text, with blank lines between them.
        /// </summary>
        public void HandleSqlException(SqlException exception, string lastCommand, double timeElapsed)
        {
            var sb = new StringBuilder();
            sb.AppendLine("SQL query failed");
            sb.AppendLine($"Time elapsed: {timeElapsed}s");
            sb.AppendLine(string.Empty);
            sb.AppendLine("Last command:");
            sb.AppendLine(lastCommand);
            sb.AppendLine(string.Empty);
            sb.AppendLine("Exception:");
            sb.AppendLine(exception.ToString());

            // Logging opens its own write connection. Any failure, such as an unreachable server
            // or a rejected insert, is discarded so the handler itself never throws.
            try
            {
                using (var conn = GetWriteConnection())
                {
                    conn.Insert(new TableDbLog
                    {
                        AppCode = _globalSettingsProvider.AppCode,
                        SeverityCode = "3-Error",
                        ErrSource = _globalSettingsProvider.ApplicationName,
                        DateCreated = DateTime.Now,
                        Description = sb.ToString()
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The logger is picked from the request context's project and user ids, so the caller must
        /// have that context available.
        /// </summary>
        public void LogSlowQuery(string query, double timeElapsed)
        {
            var logger = _logManager.GetLoggerForSlowQueries(_requestContext.ProjId, _requestContext.UserId);
            var sb = new StringBuilder();
            sb.AppendLine("Slow SQL query detected");
            sb.AppendLine($"Time elapsed: {timeElapsed}s");
            sb.AppendLine("Query:");
            sb.AppendLine(query);
            logger.Info(sb.ToString());
        }

        public int SlowDbQueriesThreshold => _globalSettingsProvider.SlowDbQueriesThreshold;

        /// <summary>
        /// Configuration is read by application code plus setting name. For example,
        /// "Provider=X;Data Source=srv" comes back without Provider and with Application Name set
        /// to the configured application name.
        /// </summary>
        private string GetCString(string settingName)
        {
            return RemoveProviderFromConnectionString(_configProvider.GetValue(_globalSettingsProvider.AppCode, settingName), _globalSettingsProvider.ApplicationName);
        }

        /// <summary>
        /// Connection strings are parsed with the generic builder so an OLE DB style "Provider" key
        /// can be dropped before SqlClient sees it. Any parse failure returns null instead of
        /// throwing.
        /// </summary>
        private static string RemoveProviderFromConnectionString(string connectionString, string ApplicationName = "")
        {
            try
            {
                var OleConnString = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString };
                // Removing a key that is not present does nothing, so strings without a Provider
                // pass through unchanged.
                OleConnString.Remove("Provider");
                // An empty name drops the key rather than writing an empty value. Custom read
                // strings rely on this.
                if (string.IsNullOrEmpty(ApplicationName))
                {
                    OleConnString.Remove("Application Name");
                }
                else
                {
                    OleConnString["Application Name"] = ApplicationName;
                }
                return OleConnString.ToString();
            }
            catch (Exception)
            {
                // A malformed string gives null rather than an exception. For configured settings
                // that null reaches OrmLite as the connection string.
                return null;
            }
        }


    }
}
