/*
 * Builds stored-procedure commands for several dbo.sp_Add_* procedures without running them. Every
 * method here extends IDbConnection and takes the same path: it creates a command from the
 * connection, names the procedure, joins OrmLiteConfig.TSTransaction when that is set, and adds
 * one parameter per argument, sending null as DBNull.Value. It then writes the call to the debug
 * log and returns an OrmLiteStoredProcedureWrapper holding both the statement and the raw command,
 * so execution is left to the caller. Four of the five methods also add an Int32 "retval"
 * InputOutput parameter that starts at 0; SpAddCategoriesPrivs does not.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures {
	using System;
	using System.Linq;
	using System.Data;
	using System.Data.Common;
	
	using ServiceStack.Logging;
	using ServiceStack.OrmLite;
	
	public static partial class StoredProcedures {
		
		/// <summary>
		/// Prepares dbo.sp_Add_CalendarItemTypes with CalendarId, ItemType and UpdateUserId plus
		/// retval. Every argument is optional, so a bare call still yields a command in which all
		/// three inputs are NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddCalendarItemTypes (this IDbConnection dbConnection, int? calendarId = default(int? ), string itemType = default(string), int? updateUserId = default(int? )) {
			// The cast throws InvalidCastException if the connection's command is not a DbCommand.
			// The DbCommand type is needed because the wrapper and the logging use DbParameter and
			// the DbCommand members.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_CalendarItemTypes";
			dbCommand.CommandType = CommandType.StoredProcedure;
			
			// Enlists the command in the ambient OrmLite transaction when one exists, so the
			// procedure's writes commit or roll back with it. When TSTransaction is null the
			// command's Transaction is set to null, and it then runs outside any transaction.
			dbCommand.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
			
			// A nullable int that has a value boxes to a plain int, so CalendarId 5 is sent as 5,
			// while a missing value is sent as DBNull.Value and the procedure receives NULL.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CalendarId", calendarId.HasValue ? calendarId : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ItemType", itemType == null ? (object)DBNull.Value : (object)itemType, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? updateUserId : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			// retval is InputOutput and is seeded with 0. After the caller executes the command,
			// the value the provider writes back can be read from DbCommand.Parameters. If nothing
			// is written back, the 0 remains.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, default(int)));
			// Logs the procedure name followed by every parameter in the order added. The fold
			// starts from string.Empty, so the text after the colon begins with a comma. For
			// example, CalendarId 5, ItemType "A" and no user gives "dbo.sp_Add_CalendarItemTypes:
			// , CalendarId = '5', ItemType = 'A', UpdateUserId = '', retval = '0'", because DBNull
			// prints as an empty string.
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// Both the statement and the command it wraps are returned. The caller runs the
			// statement and afterwards uses DbCommand to read output parameters such as retval.
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
		}
		
		/// <summary>
		/// Prepares dbo.sp_Add_Calendars with 25 arguments, all of them strings except
		/// updateUserId. Any argument left out is sent as NULL rather than being dropped, so the
		/// procedure always receives every named parameter.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddCalendars (this IDbConnection dbConnection, string appCode = default(string), string calendarName = default(string), string tableName = default(string), string dateField = default(string), string displayField = default(string), string idField = default(string), string displayTime = default(string), string defaultWhereClause = default(string), string cBox1Name = default(string), string cBox1TableName = default(string), string cBox1FriendlyFieldName = default(string), string cBox1DefaultWhereClause = default(string), string cBox1RelationshipLinkFrom = default(string), string cBox1RelationshipLinkTo = default(string), string cBox2Name = default(string), string cBox2TableName = default(string), string cBox2FriendlyFieldName = default(string), string cBox2DefaultWhereClause = default(string), string cBox2RelationshipLinkFrom = default(string), string cBox2RelationshipLinkTo = default(string), int? updateUserId = default(int? ), string cBox2Dependency = default(string), string itemTypeField = default(string), string displayItemTypeImages = default(string), string displayItemTypeLegend = default(string)) {
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_Calendars";
			dbCommand.CommandType = CommandType.StoredProcedure;
			
			dbCommand.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
			
			// Only null is turned into DBNull.Value. An empty string is not null, so it reaches
			// the procedure as an empty string instead of NULL.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AppCode", appCode == null ? (object)DBNull.Value : (object)appCode, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CalendarName", calendarName == null ? (object)DBNull.Value : (object)calendarName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TableName", tableName == null ? (object)DBNull.Value : (object)tableName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DateField", dateField == null ? (object)DBNull.Value : (object)dateField, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DisplayField", displayField == null ? (object)DBNull.Value : (object)displayField, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "IdField", idField == null ? (object)DBNull.Value : (object)idField, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DisplayTime", displayTime == null ? (object)DBNull.Value : (object)displayTime, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DefaultWhereClause", defaultWhereClause == null ? (object)DBNull.Value : (object)defaultWhereClause, ParameterDirection.Input, DbType.String, default(int)));
			// The CBox1 and CBox2 groups each pass the same six fields: name, table name, friendly
			// field name, default where clause, and the from and to relationship links. CBox2 has
			// one extra field, CBox2Dependency, which is added further down.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox1Name", cBox1Name == null ? (object)DBNull.Value : (object)cBox1Name, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox1TableName", cBox1TableName == null ? (object)DBNull.Value : (object)cBox1TableName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox1FriendlyFieldName", cBox1FriendlyFieldName == null ? (object)DBNull.Value : (object)cBox1FriendlyFieldName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox1DefaultWhereClause", cBox1DefaultWhereClause == null ? (object)DBNull.Value : (object)cBox1DefaultWhereClause, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox1RelationshipLinkFrom", cBox1RelationshipLinkFrom == null ? (object)DBNull.Value : (object)cBox1RelationshipLinkFrom, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox1RelationshipLinkTo", cBox1RelationshipLinkTo == null ? (object)DBNull.Value : (object)cBox1RelationshipLinkTo, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox2Name", cBox2Name == null ? (object)DBNull.Value : (object)cBox2Name, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox2TableName", cBox2TableName == null ? (object)DBNull.Value : (object)cBox2TableName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox2FriendlyFieldName", cBox2FriendlyFieldName == null ? (object)DBNull.Value : (object)cBox2FriendlyFieldName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox2DefaultWhereClause", cBox2DefaultWhereClause == null ? (object)DBNull.Value : (object)cBox2DefaultWhereClause, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox2RelationshipLinkFrom", cBox2RelationshipLinkFrom == null ? (object)DBNull.Value : (object)cBox2RelationshipLinkFrom, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox2RelationshipLinkTo", cBox2RelationshipLinkTo == null ? (object)DBNull.Value : (object)cBox2RelationshipLinkTo, ParameterDirection.Input, DbType.String, default(int)));
			// UpdateUserId is added between the CBox2 link fields and CBox2Dependency. The debug
			// log lists the parameters in this same order.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? updateUserId : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CBox2Dependency", cBox2Dependency == null ? (object)DBNull.Value : (object)cBox2Dependency, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ItemTypeField", itemTypeField == null ? (object)DBNull.Value : (object)itemTypeField, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DisplayItemTypeImages", displayItemTypeImages == null ? (object)DBNull.Value : (object)displayItemTypeImages, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DisplayItemTypeLegend", displayItemTypeLegend == null ? (object)DBNull.Value : (object)displayItemTypeLegend, ParameterDirection.Input, DbType.String, default(int)));
			// retval is seeded with 0 and marked InputOutput, as in the other methods that have
			// it.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, default(int)));
			// Every argument value, including both default where clauses, appears in the debug log
			// text.
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
		}
		
		/// <summary>
		/// Prepares dbo.sp_Add_CategoriesPrivs with two string inputs. Unlike its siblings, this
		/// method adds no retval and no UpdateUserId, so the caller cannot read a result parameter
		/// from the returned command.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddCategoriesPrivs (this IDbConnection dbConnection, string categoryName = default(string), string appCode = default(string)) {
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_CategoriesPrivs";
			dbCommand.CommandType = CommandType.StoredProcedure;
			
			dbCommand.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
			
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CategoryName", categoryName == null ? (object)DBNull.Value : (object)categoryName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AppCode", appCode == null ? (object)DBNull.Value : (object)appCode, ParameterDirection.Input, DbType.String, default(int)));
			// With no retval the log line holds only the two inputs. For example, CategoryName "X"
			// and a null AppCode give "dbo.sp_Add_CategoriesPrivs: , CategoryName = 'X', AppCode =
			// ''".
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
		}
		
		/// <summary>
		/// Prepares dbo.sp_Add_ColumnWorkflows with two string and three integer inputs plus
		/// retval. Each of the integer inputs may be left out independently and is then sent as
		/// NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddColumnWorkflows (this IDbConnection dbConnection, string formName = default(string), int? projId = default(int? ), string status = default(string), string colName = default(string), int? type = default(int? ), int? updateUserId = default(int? )) {
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_ColumnWorkflows";
			dbCommand.CommandType = CommandType.StoredProcedure;
			
			dbCommand.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
			
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FormName", formName == null ? (object)DBNull.Value : (object)formName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? projId : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Status", status == null ? (object)DBNull.Value : (object)status, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ColName", colName == null ? (object)DBNull.Value : (object)colName, ParameterDirection.Input, DbType.String, default(int)));
			// The argument named type is sent as the Int32 parameter Type. Its value 0 is a real
			// value, distinct from NULL: only a null argument becomes DBNull.Value.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Type", type.HasValue ? type : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? updateUserId : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, default(int)));
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
		}
		
		/// <summary>
		/// Prepares dbo.sp_Add_Companies with CompanyName, ProjId and UpdateUserId plus retval,
		/// following the same steps as the other methods here.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddCompanies (this IDbConnection dbConnection, string companyName = default(string), int? projId = default(int? ), int? updateUserId = default(int? )) {
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_Companies";
			dbCommand.CommandType = CommandType.StoredProcedure;
			
			dbCommand.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
			
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CompanyName", companyName == null ? (object)DBNull.Value : (object)companyName, ParameterDirection.Input, DbType.String, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? projId : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? updateUserId : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
			// The seeded 0 in retval is what the log shows and what remains in the parameter until
			// the command is executed.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, default(int)));
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
		}
	}
}
