// Stands in for SQL Server as an Entity Framework store (SQL Server cannot run here). Entity Framework's own SqlClient
// provider (EntityFramework.SqlServer) writes the T-SQL of each query and update; the command runs on the OrmLite
// stand-in's connection, which rewrites that T-SQL for PostgreSQL (stubs/ServiceStack.OrmLite). An application takes it
// through its config: <entityFramework codeConfigurationType="SqlServerEntityProvider.Configuration, SqlServerEntityProvider" />.
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using ServiceStack.OrmLite;

namespace SqlServerEntityProvider
{
	/// <summary>The invariant name System.Data.SqlClient (as the store models name it) resolves to this provider.</summary>
	public class Configuration : DbConfiguration
	{
		public Configuration()
		{
			SetProviderFactory("System.Data.SqlClient", Factory.Instance);
			SetProviderServices("System.Data.SqlClient", Services.Instance);
			// Mono reads no DbProviderFactories from an application's config, and the machine's SqlClient factory is
			// found before this configuration's: it is replaced once the configuration is loaded.
			Loaded += (sender, e) => e.ReplaceService<DbProviderFactory>((factory, key) => factory is SqlClientFactory ? Factory.Instance : factory);
		}
	}

	public sealed class Factory : DbProviderFactory
	{
		public static readonly Factory Instance = new Factory();

		public override DbConnection CreateConnection() { return new Connection(); }

		public override DbCommand CreateCommand() { return new OrmLiteDbCommand(); }

		public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
	}

	/// <summary>A connection that takes a SQL Server connection string.</summary>
	public class Connection : OrmLiteDbConnection
	{
		public Connection() : base(string.Empty, SqlServerDialect.Provider)
		{
			// Entity Framework follows the connection's state through this event.
			DbConnection.StateChange += (sender, e) => OnStateChange(e);
		}

		public override string ConnectionString
		{
			get { return base.ConnectionString; }
			set { base.ConnectionString = PostgreSqlConnectionString.FromSqlServer(value); }
		}

		protected override DbProviderFactory DbProviderFactory { get { return Factory.Instance; } }
	}

	/// <summary>SqlProviderServices' manifest and SQL; the command is an OrmLite one with the same text and parameters.</summary>
	public sealed class Services : DbProviderServices
	{
		public static readonly Services Instance = new Services();

		protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
		{
			return new Definition(SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand());
		}

		protected override string GetDbProviderManifestToken(DbConnection connection) { return "2008"; }

		protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return SqlProviderServices.Instance.GetProviderManifest(manifestToken); }
	}

	internal sealed class Definition : DbCommandDefinition
	{
		private readonly DbCommand _sqlServer;

		public Definition(DbCommand sqlServer) { _sqlServer = sqlServer; }

		public override DbCommand CreateCommand()
		{
			var command = new OrmLiteDbCommand { CommandText = _sqlServer.CommandText, CommandType = _sqlServer.CommandType };
			foreach (DbParameter p in _sqlServer.Parameters)
			{
				var copy = command.CreateParameter();
				copy.ParameterName = p.ParameterName;
				copy.DbType = p.DbType;
				copy.Direction = p.Direction;
				copy.IsNullable = p.IsNullable;
				copy.Value = p.Value;
				command.Parameters.Add(copy);
			}
			return command;
		}
	}
}
