// Stands in for ServiceStack.OrmLite v3 (not served): the connection OrmLite hands out. Here it wraps an Npgsql
// connection and is the command layer that lets the code's SQL Server commands run on PostgreSQL.
//
// STORED PROCEDURE CONVENTION (db/ functions follow it):
//   A command with CommandType.StoredProcedure and CommandText `dbo.sp_X` and parameters `Name1`, `Name2` (with or
//   without '@') runs as
//       SELECT * FROM dbo.sp_X(p_Name1 => @Name1, p_Name2 => @Name2)
//   i.e. it calls the PostgreSQL FUNCTION dbo.sp_X (unquoted, so case does not matter) with named arguments whose
//   names are the parameter names prefixed by `p_`. Hence: every SQL Server parameter @Name is a function argument
//   p_Name; an OUTPUT parameter (ParameterDirection.Output/InputOutput, e.g. `retval`) is an INOUT argument
//   (`INOUT p_retval integer`) whose value comes back as a column of the result; a result set is the function's
//   RETURNS TABLE / SETOF rows (column names as the code's models name them). ParameterDirection.ReturnValue
//   parameters are not passed; they get the first column of the first row.
//   After ExecuteNonQuery/ExecuteScalar/ExecuteReader-to-end, output parameters are filled from the first row's
//   columns `p_<name>` or `<name>` (a single output parameter takes the only column when names do not match).
//   The inline form `EXEC dbo.sp_X @Name1 = 'v', @Name2 = ''` (OrmLiteStoredProcedureWrapper.ExecuteReturnList)
//   becomes `SELECT * FROM dbo.sp_X(p_Name1 => 'v', p_Name2 => NULL)`: an empty literal there stood for a NULL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Npgsql;

namespace ServiceStack.OrmLite
{
	public class OrmLiteDbConnection : DbConnection
	{
		private readonly NpgsqlConnection _inner;

		public OrmLiteDbConnection(string npgsqlConnectionString, IOrmLiteDialectProvider dialectProvider)
		{
			_inner = new NpgsqlConnection(npgsqlConnectionString);
			DialectProvider = dialectProvider;
		}

		public IOrmLiteDialectProvider DialectProvider { get; private set; }

		/// <summary>The Npgsql connection underneath.</summary>
		public NpgsqlConnection DbConnection
		{
			get { return _inner; }
		}

		/// <summary>The SQL text (as sent to PostgreSQL) of the last command run on this connection.</summary>
		public string LastSql { get; internal set; }

		/// <summary>Key of the last row inserted by OrmLite's Insert with an [AutoIncrement] key.</summary>
		public long LastInsertId { get; internal set; }

		internal OrmLiteDbTransaction CurrentTransaction { get; set; }

		public override string ConnectionString
		{
			get { return _inner.ConnectionString; }
			set { _inner.ConnectionString = value; }
		}

		public override string Database
		{
			get { return _inner.Database; }
		}

		public override string DataSource
		{
			get { return _inner.DataSource; }
		}

		public override string ServerVersion
		{
			get { return _inner.ServerVersion; }
		}

		public override ConnectionState State
		{
			get { return _inner.State; }
		}

		public override int ConnectionTimeout
		{
			get { return _inner.ConnectionTimeout; }
		}

		public override void ChangeDatabase(string databaseName)
		{
			_inner.ChangeDatabase(databaseName);
		}

		public override void Open()
		{
			// As the library's connection does: opening an open connection is a no-op, a broken one is reopened.
			if (_inner.State == ConnectionState.Broken) _inner.Close();
			if (_inner.State == ConnectionState.Closed) _inner.Open();
		}

		public override void Close()
		{
			_inner.Close();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			// PostgreSQL has no dirty reads: READ UNCOMMITTED behaves as READ COMMITTED there.
			var tx = new OrmLiteDbTransaction(this, _inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel));
			CurrentTransaction = tx;
			return tx;
		}

		protected override DbCommand CreateDbCommand()
		{
			var cmd = new OrmLiteDbCommand(this);
			if (OrmLiteConfig.CommandTimeout > 0)
				cmd.CommandTimeout = OrmLiteConfig.CommandTimeout;
			return cmd;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_inner.Dispose();
			base.Dispose(disposing);
		}
	}

	public class OrmLiteDbTransaction : DbTransaction
	{
		private readonly OrmLiteDbConnection _connection;

		public OrmLiteDbTransaction(OrmLiteDbConnection connection, NpgsqlTransaction inner)
		{
			_connection = connection;
			Inner = inner;
		}

		public NpgsqlTransaction Inner { get; private set; }

		public override IsolationLevel IsolationLevel
		{
			get { return Inner.IsolationLevel; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
		}

		public override void Commit()
		{
			Inner.Commit();
			Done();
		}

		public override void Rollback()
		{
			Inner.Rollback();
			Done();
		}

		private void Done()
		{
			if (_connection.CurrentTransaction == this)
				_connection.CurrentTransaction = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Inner.Dispose();
				Done();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>Command of an OrmLiteDbConnection: rewrites T-SQL text and stored-procedure calls before Npgsql runs them.</summary>
	public class OrmLiteDbCommand : DbCommand
	{
		private readonly NpgsqlCommand _inner;
		private OrmLiteDbConnection _connection;
		private DbTransaction _transaction;
		private List<NpgsqlParameter> _outputs;

		public OrmLiteDbCommand(OrmLiteDbConnection connection)
		{
			_connection = connection;
			_inner = connection.DbConnection.CreateCommand();
			CommandType = CommandType.Text;
		}

		/// <summary>A command whose connection is given later (as Entity Framework gives it).</summary>
		public OrmLiteDbCommand()
		{
			_inner = new NpgsqlCommand();
			CommandType = CommandType.Text;
		}

		public override string CommandText { get; set; }
		public override CommandType CommandType { get; set; }

		public override int CommandTimeout
		{
			get { return _inner.CommandTimeout; }
			set { _inner.CommandTimeout = value; }
		}

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource
		{
			get { return _inner.UpdatedRowSource; }
			set { _inner.UpdatedRowSource = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
			set { _connection = (OrmLiteDbConnection)value; _inner.Connection = _connection == null ? null : _connection.DbConnection; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return _inner.Parameters; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return _transaction; }
			set { _transaction = value; }
		}

		public override void Cancel()
		{
			_inner.Cancel();
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return _inner.CreateParameter();
		}

		/// <summary>The SQL that PostgreSQL gets for the current CommandText/CommandType.</summary>
		public string GetPostgreSqlText()
		{
			if (CommandType == CommandType.StoredProcedure)
				return StoredProcedureCall(CommandText, _inner.Parameters.Cast<NpgsqlParameter>());
			return TSqlTranslator.Translate(CommandText);
		}

		/// <summary>SELECT * FROM name(p_a => @a, ...) for the parameters that carry a value in (see the top of the file).</summary>
		public static string StoredProcedureCall(string procedureName, IEnumerable<NpgsqlParameter> parameters)
		{
			var args = parameters.Where(p => p.Direction != ParameterDirection.ReturnValue)
				.Select(p => "p_" + p.ParameterName.TrimStart('@', ':') + " => @" + p.ParameterName.TrimStart('@', ':'));
			return "SELECT * FROM " + TSqlTranslator.Translate(procedureName.Trim()) + "(" + string.Join(", ", args) + ")";
		}

		private void Prepare(bool forReader)
		{
			_inner.CommandText = GetPostgreSqlText();
			_inner.CommandType = CommandType.Text;
			var tx = _transaction as OrmLiteDbTransaction ?? _connection.CurrentTransaction;
			_inner.Transaction = tx != null && tx.Connection == _connection && tx.Inner.Connection != null ? tx.Inner : null;
			_outputs = new List<NpgsqlParameter>();
			foreach (NpgsqlParameter p in _inner.Parameters)
			{
				if (p.Value == null)
					p.Value = DBNull.Value;
				else if (p.Value is Enum || p.Value is char)
					p.Value = _connection.DialectProvider.ToDbValue(p.Value);
				if (p.Direction != ParameterDirection.Input)
				{
					_outputs.Add(p);
					// Npgsql itself would fill output parameters by position; this command fills them by name below.
					p.Direction = ParameterDirection.Input;
				}
			}
			_connection.LastSql = _inner.CommandText;
		}

		private void RestoreDirections()
		{
			// Direction is set back after the run so that callers see the parameters as they built them.
			foreach (var p in _outputs)
				p.Direction = OriginalDirection(p);
		}

		private readonly Dictionary<NpgsqlParameter, ParameterDirection> _directions = new Dictionary<NpgsqlParameter, ParameterDirection>();

		private ParameterDirection OriginalDirection(NpgsqlParameter p)
		{
			ParameterDirection d;
			return _directions.TryGetValue(p, out d) ? d : p.Direction;
		}

		private void RememberDirections()
		{
			_directions.Clear();
			foreach (NpgsqlParameter p in _inner.Parameters)
				_directions[p] = p.Direction;
		}

		/// <summary>Fills output/return parameters from the current row of the reader.</summary>
		internal void FillOutputs(IDataRecord row)
		{
			if (_outputs == null || _outputs.Count == 0)
				return;
			var names = Enumerable.Range(0, row.FieldCount).Select(row.GetName).ToList();
			foreach (var p in _outputs)
			{
				var name = p.ParameterName.TrimStart('@', ':');
				var idx = names.FindIndex(n => string.Equals(n, "p_" + name, StringComparison.OrdinalIgnoreCase) || string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
				if (idx < 0 && (_outputs.Count == 1 || OriginalDirection(p) == ParameterDirection.ReturnValue) && row.FieldCount > 0)
					idx = 0;
				if (idx >= 0)
					p.Value = row.GetValue(idx);
			}
		}

		public override int ExecuteNonQuery()
		{
			RememberDirections();
			Prepare(false);
			try
			{
				if (_outputs.Count == 0)
					return _inner.ExecuteNonQuery();
				using (var reader = _inner.ExecuteReader())
				{
					if (reader.Read())
						FillOutputs(reader);
					while (reader.Read())
					{
					}
					return reader.RecordsAffected;
				}
			}
			finally
			{
				RestoreDirections();
			}
		}

		public override object ExecuteScalar()
		{
			RememberDirections();
			Prepare(false);
			try
			{
				using (var reader = _inner.ExecuteReader())
				{
					if (!reader.Read())
						return null;
					FillOutputs(reader);
					return reader.FieldCount > 0 ? reader.GetValue(0) : null;
				}
			}
			finally
			{
				RestoreDirections();
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			RememberDirections();
			Prepare(true);
			try
			{
				var reader = _inner.ExecuteReader(behavior);
				return CommandType == CommandType.StoredProcedure ? (DbDataReader)reader : new OrmLiteDataReader(reader, CommandText);
			}
			finally
			{
				RestoreDirections();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_inner.Dispose();
			base.Dispose(disposing);
		}
	}
}
