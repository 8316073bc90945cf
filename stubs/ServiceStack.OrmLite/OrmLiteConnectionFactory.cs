// Stands in for ServiceStack.OrmLite v3 (not served): OrmLiteConnectionFactory. The connection string the code holds is
// written for SQL Server; PostgreSqlConnectionString turns it into Npgsql's form.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ServiceStack.Data;

namespace ServiceStack.OrmLite
{
	public class OrmLiteConnectionFactory : IDbConnectionFactory
	{
		public OrmLiteConnectionFactory(string connectionString, IOrmLiteDialectProvider dialectProvider)
		{
			ConnectionString = connectionString;
			DialectProvider = dialectProvider ?? SqlServerDialect.Provider;
			OrmLiteConfig.DialectProvider = DialectProvider;
		}

		public OrmLiteConnectionFactory(string connectionString)
			: this(connectionString, SqlServerDialect.Provider)
		{
		}

		public string ConnectionString { get; set; }
		public IOrmLiteDialectProvider DialectProvider { get; set; }

		public IDbConnection CreateDbConnection()
		{
			if (ConnectionString == null)
				throw new ArgumentNullException("ConnectionString", "OrmLiteConnectionFactory: no connection string was given.");
			return DialectProvider.CreateConnection(ConnectionString);
		}

		public IDbConnection OpenDbConnection()
		{
			var connection = CreateDbConnection();
			connection.Open();
			return connection;
		}
	}

	/// <summary>
	/// SQL Server connection string (Data Source/Server, Initial Catalog/Database, User ID/uid, Password/pwd, Integrated
	/// Security, Application Name, Connect Timeout, pool sizes) in Npgsql's form. Port 1433 and instance names are
	/// dropped (PostgreSQL's port is 5432 unless the string names another), Integrated Security means the operating
	/// system user, SQL Server-only keys are left out, and Search Path is dbo,public so that unqualified names (as SQL
	/// Server resolves them in dbo) and the T-SQL helper functions of db/000_schema.sql are found. A string already
	/// written for Npgsql (it has Host=) is taken as it is, with the same Search Path default.
	/// </summary>
	public static class PostgreSqlConnectionString
	{
		public static string FromSqlServer(string connectionString)
		{
			var src = new DbConnectionStringBuilder();
			src.ConnectionString = connectionString ?? string.Empty;
			var dst = new DbConnectionStringBuilder();
			if (src.ContainsKey("Host"))
			{
				dst.ConnectionString = connectionString;
				if (!dst.ContainsKey("Search Path"))
					dst["Search Path"] = "dbo,public";
				return dst.ConnectionString;
			}
			string host = null, port = null;
			foreach (string key in src.Keys)
			{
				var value = Convert.ToString(src[key]);
				switch (key.ToLowerInvariant().Replace(" ", string.Empty))
				{
					case "datasource":
					case "server":
					case "address":
					case "addr":
					case "networkaddress":
						ParseServer(value, out host, out port);
						break;
					case "initialcatalog":
					case "database":
						dst["Database"] = value;
						break;
					case "userid":
					case "uid":
					case "user":
					case "username":
						dst["Username"] = value;
						break;
					case "password":
					case "pwd":
						dst["Password"] = value;
						break;
					case "applicationname":
						dst["Application Name"] = value;
						break;
					case "connecttimeout":
					case "connectiontimeout":
					case "timeout":
						// SQL Server takes any number of seconds, Npgsql at most 1024.
						dst["Timeout"] = Math.Min(int.Parse(value), 1024).ToString();
						break;
					case "maxpoolsize":
						dst["Maximum Pool Size"] = value;
						break;
					case "minpoolsize":
						dst["Minimum Pool Size"] = value;
						break;
					case "pooling":
						dst["Pooling"] = value;
						break;
					case "port":
						port = value;
						break;
					case "searchpath":
						dst["Search Path"] = value;
						break;
				}
			}
			dst["Host"] = string.IsNullOrEmpty(host) ? "localhost" : host;
			if (!string.IsNullOrEmpty(port) && port != "1433")
				dst["Port"] = port;
			if (!dst.ContainsKey("Search Path"))
				dst["Search Path"] = "dbo,public";
			return dst.ConnectionString;
		}

		private static void ParseServer(string value, out string host, out string port)
		{
			port = null;
			var s = (value ?? string.Empty).Trim();
			if (s.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
				s = s.Substring(4);
			var comma = s.IndexOf(',');
			if (comma >= 0)
			{
				port = s.Substring(comma + 1).Trim();
				s = s.Substring(0, comma);
			}
			var slash = s.IndexOf('\\');
			if (slash >= 0)
				s = s.Substring(0, slash);
			if (s == "." || s == "(local)" || s.Equals("(localdb)", StringComparison.OrdinalIgnoreCase) || s.Length == 0)
				s = "localhost";
			host = s;
		}
	}
}
