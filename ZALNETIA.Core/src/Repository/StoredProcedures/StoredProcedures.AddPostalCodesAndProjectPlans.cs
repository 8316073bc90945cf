/*
 * Builds unexecuted ADO.NET commands for six insert-style stored procedures, as extension methods
 * on IDbConnection. Each method takes the same path: it creates a command from the connection and
 * names the procedure. It enlists the command in the transaction held in
 * OrmLiteConfig.TSTransaction, if one is set, and adds one typed input parameter per argument,
 * with null mapped to DBNull. It then logs the call and returns the command inside an
 * OrmLiteStoredProcedureWrapper. Five of the six also add an InputOutput retval parameter seeded
 * with 0.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Linq;
	using ServiceStack.Logging;
	using ServiceStack.OrmLite;
	
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Every argument is optional; an omitted argument still gets a parameter, carrying DBNull,
		/// so the procedure always receives all five inputs plus retval.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPostalCode(this IDbConnection dbConnection, string postalCode = null, string city = null, string state = null, string country = null, int? updateUserId = null)
		{
			// The cast throws InvalidCastException if the provider's command is not a DbCommand;
			// the DbCommand type is what lets the next lines assign a DbTransaction and log
			// parameters as DbParameter.
			DbCommand cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PostalCode";
			cmd.CommandType = CommandType.StoredProcedure;
			// OrmLiteConfig.TSTransaction is read once, while the command is built: if a
			// transaction is open there, the command joins it, otherwise it runs without one. A
			// transaction set after this method returns is not picked up by this command.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// The ?? swaps a null argument for DBNull.Value, so the provider sends a database NULL
			// instead of treating the parameter as not supplied.
			cmd.Parameters.Add(cmd.CreateNewParameter("PostalCode", postalCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("City", city ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("State", state ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Country", country ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// Seeded with 0 and marked InputOutput, so after execution the parameter's Value holds
			// whatever the procedure writes back; before execution it reads 0.
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			// The Aggregate starts from an empty string and prefixes every item with ", ", so the
			// text after the colon always begins with a comma. For example, postalCode "12345"
			// with all else null logs "dbo.sp_Add_PostalCode: , PostalCode = '12345', City = '',
			// State = '', Country = '', UpdateUserId = '', retval = '0'", because DBNull prints as
			// empty.
			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			// Nothing runs here: the command is handed back both raw and wrapped in an
			// OrmLiteSPStatement, and it is not disposed in this method.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
		}

		/// <summary>
		/// Takes the same five inputs as SpAddPostalCode but calls dbo.sp_Add_PostalCodes, and its
		/// C# argument order starts with city rather than postalCode. Positional callers switching
		/// between the two methods can therefore swap values silently, so named arguments are the
		/// sure way to call either one.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPostalCodes(this IDbConnection dbConnection, string city = null, string state = null, string postalCode = null, string country = null, int? updateUserId = null)
		{
			DbCommand cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PostalCodes";
			cmd.CommandType = CommandType.StoredProcedure;
			// Same rule as the other builders: the shared transaction is captured now or not at
			// all.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// Parameters are added in this method's own order, City first, which differs from the
			// order in SpAddPostalCode.
			cmd.Parameters.Add(cmd.CreateNewParameter("City", city ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("State", state ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("PostalCode", postalCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Country", country ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
		}

		/// <summary>
		/// Adds seven optional inputs plus retval for dbo.sp_Add_Preferences; the string and int
		/// arguments are passed through unchanged, with no checks here on which combination of ids
		/// is given.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPreferences(this IDbConnection dbConnection, string appCode = null, int? userId = null, int? projId = null, string code = null, string value = null, int? updateUserId = null, int? deptId = null)
		{
			DbCommand cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_Preferences";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(cmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			// When userId has a value, the ?? boxes the int, so the parameter holds an Int32
			// object; when it is null, the parameter holds DBNull.
			cmd.Parameters.Add(cmd.CreateNewParameter("UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("Code", code ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Value", value ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("DeptId", deptId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
		}

		/// <summary>
		/// Builds dbo.sp_Add_Products with three optional decimal prices and three strings; unlike
		/// the other builders in this class, it adds no retval parameter.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddProducts(this IDbConnection dbConnection, string appCode = null, decimal? subscriptionPrice = null, string billingFreq = null, int? updateUserId = null, decimal? subscriptionPriceOwner = null, decimal? subscriptionPricePartner = null, string productType = null)
		{
			DbCommand cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_Products";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(cmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			// Only DbType.Decimal is set: no precision or scale is given here, so the decimal goes
			// to the provider as is.
			cmd.Parameters.Add(cmd.CreateNewParameter("SubscriptionPrice", subscriptionPrice ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal));
			cmd.Parameters.Add(cmd.CreateNewParameter("BillingFreq", billingFreq ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("SubscriptionPriceOwner", subscriptionPriceOwner ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal));
			cmd.Parameters.Add(cmd.CreateNewParameter("SubscriptionPricePartner", subscriptionPricePartner ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal));
			// ProductType is the last parameter, so the command carries exactly seven inputs and
			// the log line below lists only those seven.
			cmd.Parameters.Add(cmd.CreateNewParameter("ProductType", productType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));

			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
		}

		/// <summary>
		/// Builds dbo.sp_Add_ProjectPlanHours with five optional inputs and the retval slot;
		/// nothing here checks that taskId refers to an existing row.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddProjectPlanHours(this IDbConnection dbConnection, int? taskId = null, decimal? hrsWorked = null, DateTime? dateWorked = null, int? updateUserId = null, string description = null)
		{
			DbCommand cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_ProjectPlanHours";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(cmd.CreateNewParameter("TaskId", taskId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// hrsWorked is a decimal, so fractional hours such as 1.25 pass through without
			// rounding in this code.
			cmd.Parameters.Add(cmd.CreateNewParameter("HrsWorked", hrsWorked ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal));
			// The whole DateTime, time of day included, is bound as DbType.DateTime; it is not
			// truncated to a date here.
			cmd.Parameters.Add(cmd.CreateNewParameter("DateWorked", dateWorked ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
		}

		/// <summary>
		/// Takes twenty-three optional arguments for dbo.sp_Add_ProjectPlans and adds one parameter
		/// for each, plus retval, for twenty-four in all. Any subset may be null.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddProjectPlans(this IDbConnection dbConnection, int? projId = null, int? deptId = null, string projPlanName = null, string statusCode = null, int? ownerUserId = null, int? assigneeUserId = null, byte? actPctComplete = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, int? importId = null, int? updateUserId = null, string isActive = null, DateTime? dateBurndownStart = null, DateTime? dateBurndownEnd = null, string isAutoAdjustBurndown = null)
		{
			DbCommand cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_ProjectPlans";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("DeptId", deptId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("ProjPlanName", projPlanName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("StatusCode", statusCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("OwnerUserId", ownerUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("AssigneeUserId", assigneeUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// The byte type keeps actPctComplete within 0 to 255; nothing here holds it to 100 or
			// below.
			cmd.Parameters.Add(cmd.CreateNewParameter("ActPctComplete", actPctComplete ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Byte));
			// The ten custom fields are free strings passed through unchanged, each becoming NULL
			// when omitted.
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom1", custom1 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom2", custom2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom3", custom3 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom4", custom4 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom5", custom5 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom6", custom6 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom7", custom7 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom8", custom8 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom9", custom9 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom10", custom10 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("ImportId", importId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// isActive is sent as a string, not a bool, so whatever text the caller supplies
			// reaches the procedure unvalidated.
			cmd.Parameters.Add(cmd.CreateNewParameter("IsActive", isActive ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			// No check here that dateBurndownStart precedes dateBurndownEnd; either or both may be
			// null.
			cmd.Parameters.Add(cmd.CreateNewParameter("DateBurndownStart", dateBurndownStart ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateBurndownEnd", dateBurndownEnd ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime));
			// isAutoAdjustBurndown is likewise a plain string flag, passed to the procedure as
			// given.
			cmd.Parameters.Add(cmd.CreateNewParameter("IsAutoAdjustBurndown", isAutoAdjustBurndown ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));
			// The log string is built eagerly, before Log.Debug is called, so all twenty-four name
			// and value pairs are formatted on every call, whatever the log level.
			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
			// Returns the same wrapper shape as the other builders: an unexecuted command that is
			// not disposed here.
			return new OrmLiteStoredProcedureWrapper{Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};
		}
	}
}
