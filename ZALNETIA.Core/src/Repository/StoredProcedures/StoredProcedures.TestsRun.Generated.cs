/*
 * Builds stored procedure calls as extension methods on IDbConnection, one method per procedure in
 * the dbo schema, and none of them runs the procedure. Each method creates a command from the
 * connection, names the procedure, and joins any transaction OrmLite holds in
 * OrmLiteConfig.TSTransaction. It then adds one input parameter per argument through the shared
 * CreateNewParameter helper, writes a debug line, and returns an OrmLiteStoredProcedureWrapper
 * around the command. The caller runs the procedure through that wrapper. System.Linq is needed
 * for the OfType, Select and Aggregate chain that formats each debug line.
 */
using System.Linq;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Prepares dbo.sp_SoftDelete_Persons with three Int32 inputs: UserId, DeptId and
		/// UpdateUserId. Every argument is optional and defaults to null. Arguments left out are
		/// not dropped from the call; each one is still added, holding DBNull.Value, so the
		/// procedure receives NULL for it.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpSoftDeletePersons(this System.Data.IDbConnection dbConnection, System.Nullable<int> userId = default(System.Nullable<int>), System.Nullable<int> deptId = default(System.Nullable<int>), System.Nullable<int> updateUserId = default(System.Nullable<int>))
        {
            // The cast requires the provider's command to be a DbCommand subclass; if it is not,
            // an InvalidCastException is thrown before any other setup. The typed command is what
            // lets a DbTransaction be assigned below.
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_SoftDelete_Persons";
            // With CommandType.StoredProcedure the provider treats CommandText as a procedure
            // name, so the arguments travel as bound parameters and are never spliced into SQL
            // text.
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            // If OrmLite has a transaction stored in TSTransaction, the command joins it, so the
            // procedure's work commits or rolls back with the rest of that transaction. Otherwise
            // Transaction stays null. The cast throws if the stored transaction is not a
            // DbTransaction.
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // A null userId becomes DBNull.Value, the ADO.NET marker for SQL NULL. The (object)
            // cast gives both branches of the conditional a common type. For userId = 7 the
            // parameter carries the boxed int 7 as DbType.Int32.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UserId",
                    userId.HasValue ? (System.Object)userId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"DeptId",
                    deptId.HasValue ? (System.Object)deptId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UpdateUserId",
                    updateUserId.HasValue ? (System.Object)updateUserId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // Aggregate starts from string.Empty and prefixes every item with ", ", so the text
            // after the colon begins with a comma. DBNull formats as an empty string. Example:
            // userId 7, deptId null and updateUserId 3 give "dbo.sp_SoftDelete_Persons: , UserId =
            // '7', DeptId = '', UpdateUserId = '3'".
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            // The wrapper pairs an OrmLiteSPStatement built over dbCmd with dbCmd itself. This
            // gives the caller both OrmLite's statement API and direct access to the command and
            // its parameters.
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_SyncGroupSubGroupValidations with two string inputs, AppCode and
		/// ValidationType, and two Int32 inputs, ProjId and UpdateUserId. They are added in the
		/// same order as the method's arguments.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpSyncGroupSubGroupValidations(this System.Data.IDbConnection dbConnection, string appCode = null, System.Nullable<int> projId = default(System.Nullable<int>), string validationType = null, System.Nullable<int> updateUserId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_SyncGroupSubGroupValidations";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // String arguments are tested against null instead of HasValue. A null becomes
            // DBNull.Value, while an empty string is not null and is sent as an empty value.
            // DbType.String marks the text as variable-length Unicode.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"AppCode",
                    appCode == null ? (System.Object)System.DBNull.Value :  (System.String)appCode,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.String,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"ProjId",
                    projId.HasValue ? (System.Object)projId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"ValidationType",
                    validationType == null ? (System.Object)System.DBNull.Value :  (System.String)validationType,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.String,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UpdateUserId",
                    updateUserId.HasValue ? (System.Object)updateUserId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // Example: appCode "AB", projId 12, validationType null and updateUserId 5 log as
            // "dbo.sp_SyncGroupSubGroupValidations: , AppCode = 'AB', ProjId = '12',
            // ValidationType = '', UpdateUserId = '5'". A null string and an empty string both
            // print as '', although only the null is sent as NULL.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_TeamTaskBoardSummary with three Int32 inputs: ProjId, DeptId and
		/// GroupId. Calling it with no arguments still yields a command with all three parameters,
		/// each set to DBNull.Value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTeamTaskBoardSummary(this System.Data.IDbConnection dbConnection, System.Nullable<int> projId = default(System.Nullable<int>), System.Nullable<int> deptId = default(System.Nullable<int>), System.Nullable<int> groupId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_TeamTaskBoardSummary";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            // TSTransaction is read once, while the command is built. A transaction opened after
            // this method returns is not attached to the command.
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // Zero is a real value here. With projId = 0, HasValue is true and 0 is sent; only a
            // missing value becomes NULL.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"ProjId",
                    projId.HasValue ? (System.Object)projId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"DeptId",
                    deptId.HasValue ? (System.Object)deptId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"GroupId",
                    groupId.HasValue ? (System.Object)groupId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // Example: projId 3, deptId null and groupId 0 log as "dbo.sp_TeamTaskBoardSummary: ,
            // ProjId = '3', DeptId = '', GroupId = '0'". This shows the difference between an
            // absent value and zero.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Tests_ResetTime with a single Int32 input, TestRunId. SpTestsStartRun
		/// and SpTestsStopRun have the same parameter shape and differ only in the procedure name.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTestsResetTime(this System.Data.IDbConnection dbConnection, System.Nullable<int> testRunId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Tests_ResetTime";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // Omitting testRunId still adds the parameter, set to DBNull.Value, so TestRunId is
            // always part of the call. Nothing here rejects a null id.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"TestRunId",
                    testRunId.HasValue ? (System.Object)testRunId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // Even with one parameter the logged list starts with a comma. For example, id 15 logs
            // as "dbo.sp_Tests_ResetTime: , TestRunId = '15'".
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Tests_StartRun for one test run id. The command only picks up a
		/// transaction open at build time, so a caller that wants this step inside a larger
		/// transaction must open it before calling this method.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTestsStartRun(this System.Data.IDbConnection dbConnection, System.Nullable<int> testRunId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Tests_StartRun";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // GetValueOrDefault is reached only when HasValue is true, so it returns the caller's
            // own value and never a substituted 0.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"TestRunId",
                    testRunId.HasValue ? (System.Object)testRunId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Tests_StopRun. It is built exactly like SpTestsStartRun, with the same
		/// single TestRunId parameter, so the two differ only in CommandText.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTestsStopRun(this System.Data.IDbConnection dbConnection, System.Nullable<int> testRunId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Tests_StopRun";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            // Outside an OrmLite transaction, Transaction stays null and the command runs on its
            // own, independent of the other calls made here.
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"TestRunId",
                    testRunId.HasValue ? (System.Object)testRunId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Tests_UpdateLastRunDate, keyed by TestRunItemId rather than the
		/// TestRunId used by the start, stop and reset methods. Nothing here checks which kind of
		/// id is passed; the integer is forwarded unchanged.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTestsUpdateLastRunDate(this System.Data.IDbConnection dbConnection, System.Nullable<int> testRunItemId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Tests_UpdateLastRunDate";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"TestRunItemId",
                    testRunItemId.HasValue ? (System.Object)testRunItemId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // Example: testRunItemId 40 logs as "dbo.sp_Tests_UpdateLastRunDate: , TestRunItemId =
            // '40'".
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Tests_UpdateRunItemStatus with TestRunItemId, Status, RunTime and
		/// UpdateUserId. runTime is sent exactly as given, with no scaling and no range check, so
		/// zero or negative values reach the procedure unchanged.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTestsUpdateRunItemStatus(this System.Data.IDbConnection dbConnection, System.Nullable<int> testRunItemId = default(System.Nullable<int>), string status = null, System.Nullable<int> runTime = default(System.Nullable<int>), System.Nullable<int> updateUserId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Tests_UpdateRunItemStatus";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"TestRunItemId",
                    testRunItemId.HasValue ? (System.Object)testRunItemId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            // Status is the only text input in this call. A null status is sent as NULL, while ""
            // is sent as an empty string, so the two cases arrive at the procedure differently.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"Status",
                    status == null ? (System.Object)System.DBNull.Value :  (System.String)status,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.String,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"RunTime",
                    runTime.HasValue ? (System.Object)runTime.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UpdateUserId",
                    updateUserId.HasValue ? (System.Object)updateUserId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // Example: item 40, status "A", runTime 1250 and updateUserId 2 log as
            // "dbo.sp_Tests_UpdateRunItemStatus: , TestRunItemId = '40', Status = 'A', RunTime =
            // '1250', UpdateUserId = '2'".
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Tests_UpdateRunStatus at run level with TestRunId, Status and
		/// UpdateUserId. Unlike the item-level method it has no RunTime input.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTestsUpdateRunStatus(this System.Data.IDbConnection dbConnection, System.Nullable<int> testRunId = default(System.Nullable<int>), string status = null, System.Nullable<int> updateUserId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Tests_UpdateRunStatus";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"TestRunId",
                    testRunId.HasValue ? (System.Object)testRunId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            // Status follows the same null-to-DBNull rule as the other string inputs. An empty
            // string is passed through as a value.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"Status",
                    status == null ? (System.Object)System.DBNull.Value :  (System.String)status,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.String,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UpdateUserId",
                    updateUserId.HasValue ? (System.Object)updateUserId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Trim_PasswordHistory with UserId and NumPasswords. NumPasswords is not
		/// checked here: zero and negative numbers are sent as given, null is sent as NULL, and the
		/// procedure decides how to treat them.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpTrimPasswordHistory(this System.Data.IDbConnection dbConnection, System.Nullable<int> userId = default(System.Nullable<int>), System.Nullable<int> numPasswords = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Trim_PasswordHistory";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UserId",
                    userId.HasValue ? (System.Object)userId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"NumPasswords",
                    numPasswords.HasValue ? (System.Object)numPasswords.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // The debug line contains only the two integers, for example
            // "dbo.sp_Trim_PasswordHistory: , UserId = '8', NumPasswords = '5'".
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_UnlockRecord with a string EntityCode followed by an Int32 FKId,
		/// matching the order of the method's arguments.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUnlockRecord(this System.Data.IDbConnection dbConnection, string entityCode = null, System.Nullable<int> fKId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_UnlockRecord";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // The (object) cast on the DBNull branch makes the conditional's type object. The
            // (System.String) cast on the other branch changes nothing, and the string is boxed
            // into that object type.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"EntityCode",
                    entityCode == null ? (System.Object)System.DBNull.Value :  (System.String)entityCode,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.String,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"FKId",
                    fKId.HasValue ? (System.Object)fKId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_Update_TimeZone with UserId as its only input; no time zone value is
		/// sent from this method.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateTimeZone(this System.Data.IDbConnection dbConnection, System.Nullable<int> userId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_Update_TimeZone";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // A null userId still produces a UserId parameter holding DBNull.Value, so the call
            // always carries exactly one parameter.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UserId",
                    userId.HasValue ? (System.Object)userId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
		/// <summary>
		/// Prepares dbo.sp_UpdateAll_GridsExceptDefault with FormName, ColNbr, DeptId and UserId.
		/// Three adjacent int? arguments mean that swapping colNbr, deptId or userId at a call site
		/// compiles without error, so named arguments keep calls unambiguous.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateAllGridsExceptDefault(this System.Data.IDbConnection dbConnection, string formName = null, System.Nullable<int> colNbr = default(System.Nullable<int>), System.Nullable<int> deptId = default(System.Nullable<int>), System.Nullable<int> userId = default(System.Nullable<int>))
        {
            var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            
            dbCmd.CommandText = "dbo.sp_UpdateAll_GridsExceptDefault";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            dbCmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null ?
                (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;
            // FormName is the only string input here and is tested for null like the others. Its
            // value is passed without trimming or case changes.
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"FormName",
                    formName == null ? (System.Object)System.DBNull.Value :  (System.String)formName,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.String,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"ColNbr",
                    colNbr.HasValue ? (System.Object)colNbr.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"DeptId",
                    deptId.HasValue ? (System.Object)deptId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            dbCmd.Parameters.Add(
				CreateNewParameter(dbCmd,
					"UserId",
                    userId.HasValue ? (System.Object)userId.GetValueOrDefault() : System.DBNull.Value,
                    System.Data.ParameterDirection.Input,  
                    System.Data.DbType.Int32,
                    0));
            
            // Example: formName "F", colNbr 2, deptId null and userId 9 log as
            // "dbo.sp_UpdateAll_GridsExceptDefault: , FormName = 'F', ColNbr = '2', DeptId = '',
            // UserId = '9'".
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'" ).Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            // As in every method here, the caller gets a prepared command that has not been
            // executed. Running it, and doing anything else with it afterwards, happens through
            // the returned wrapper.
            return new OrmLiteStoredProcedureWrapper { 
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }
	}
}
