/*
 * Builds, but does not run, a stored-procedure command for dbo.sp_Add_CustomFieldValues. The
 * command carries an entity code, a nullable integer key and eighty optional string values named
 * Custom11 through Custom90. The extension method creates the command from the caller's connection
 * and attaches the transaction held in OrmLiteConfig.TSTransaction when one is set. It then adds
 * one input parameter per argument in declaration order, writes every name and value to the debug
 * log, and returns the command inside an OrmLiteStoredProcedureWrapper. Executing, reading and
 * disposing the command are left to whoever receives the wrapper, so the connection must be usable
 * when that happens.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using OrmLite = ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional and defaults to null, and a null argument is sent as SQL NULL
        /// rather than left out. The procedure therefore always receives all 82 parameters
        /// (EntityCode, FKId and the 80 Custom values), and a procedure-side default on any of them
        /// never takes effect through this method. Example: SpAddCustomFieldValues(entityCode:
        /// "AB", fKId: 7, custom12: "x") sends EntityCode 'AB', FKId 7, Custom12 'x', and NULL for
        /// Custom11 and for Custom13 through Custom90. Named arguments keep calls readable, since
        /// with positional arguments only the position decides which Custom slot a value fills.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddCustomFieldValues(this IDbConnection dbConnection,
                                                                        System.String entityCode = default,
                                                                        System.Int32? fKId = default,
                                                                        System.String custom11 = default,
                                                                        System.String custom12 = default,
                                                                        System.String custom13 = default,
                                                                        System.String custom14 = default,
                                                                        System.String custom15 = default,
                                                                        System.String custom16 = default,
                                                                        System.String custom17 = default,
                                                                        System.String custom18 = default,
                                                                        System.String custom19 = default,
                                                                        System.String custom20 = default,
                                                                        System.String custom21 = default,
                                                                        System.String custom22 = default,
                                                                        System.String custom23 = default,
                                                                        System.String custom24 = default,
                                                                        System.String custom25 = default,
                                                                        System.String custom26 = default,
                                                                        System.String custom27 = default,
                                                                        System.String custom28 = default,
                                                                        System.String custom29 = default,
                                                                        System.String custom30 = default,
                                                                        System.String custom31 = default,
                                                                        System.String custom32 = default,
                                                                        System.String custom33 = default,
                                                                        System.String custom34 = default,
                                                                        System.String custom35 = default,
                                                                        System.String custom36 = default,
                                                                        System.String custom37 = default,
                                                                        System.String custom38 = default,
                                                                        System.String custom39 = default,
                                                                        System.String custom40 = default,
                                                                        System.String custom41 = default,
                                                                        System.String custom42 = default,
                                                                        System.String custom43 = default,
                                                                        System.String custom44 = default,
                                                                        System.String custom45 = default,
                                                                        System.String custom46 = default,
                                                                        System.String custom47 = default,
                                                                        System.String custom48 = default,
                                                                        System.String custom49 = default,
                                                                        System.String custom50 = default,
                                                                        System.String custom51 = default,
                                                                        System.String custom52 = default,
                                                                        System.String custom53 = default,
                                                                        System.String custom54 = default,
                                                                        System.String custom55 = default,
                                                                        System.String custom56 = default,
                                                                        System.String custom57 = default,
                                                                        System.String custom58 = default,
                                                                        System.String custom59 = default,
                                                                        System.String custom60 = default,
                                                                        System.String custom61 = default,
                                                                        System.String custom62 = default,
                                                                        System.String custom63 = default,
                                                                        System.String custom64 = default,
                                                                        System.String custom65 = default,
                                                                        System.String custom66 = default,
                                                                        System.String custom67 = default,
                                                                        System.String custom68 = default,
                                                                        System.String custom69 = default,
                                                                        System.String custom70 = default,
                                                                        System.String custom71 = default,
                                                                        System.String custom72 = default,
                                                                        System.String custom73 = default,
                                                                        System.String custom74 = default,
                                                                        System.String custom75 = default,
                                                                        System.String custom76 = default,
                                                                        System.String custom77 = default,
                                                                        System.String custom78 = default,
                                                                        System.String custom79 = default,
                                                                        System.String custom80 = default,
                                                                        System.String custom81 = default,
                                                                        System.String custom82 = default,
                                                                        System.String custom83 = default,
                                                                        System.String custom84 = default,
                                                                        System.String custom85 = default,
                                                                        System.String custom86 = default,
                                                                        System.String custom87 = default,
                                                                        System.String custom88 = default,
                                                                        System.String custom89 = default,
                                                                        System.String custom90 = default)
        {
            // CreateCommand returns IDbCommand, and the cast to DbCommand throws
            // InvalidCastException if the provider's command type does not derive from DbCommand.
            // The command is bound to dbConnection and is not disposed here; the returned wrapper
            // is the only handle to it, so the caller owns its lifetime.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            // Because CommandType is set to StoredProcedure on the next line, this
            // schema-qualified name is sent as the procedure name itself rather than parsed as SQL
            // text. Renaming or moving the procedure in the database requires changing this
            // string.
            cmd.CommandText = "dbo.sp_Add_CustomFieldValues";
            // With the default Text type, the name would run as a plain batch, and the parameters
            // added below would not be passed to the procedure as its arguments.
            cmd.CommandType = CommandType.StoredProcedure;
            // The transaction is read once, at the moment this method runs, not when the command
            // is later executed. A transaction begun or ended in between is therefore not
            // reflected in the command. With ADO.NET providers such as SqlClient, a command on a
            // connection with an open transaction must carry that transaction or execution fails,
            // and carrying a transaction from a different connection fails as well. When
            // TSTransaction is null the command has no transaction. A value that is not a
            // DbTransaction makes the cast throw InvalidCastException.
            cmd.Transaction = OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLite.OrmLiteConfig.TSTransaction;

            // DBNull.Value stands in for null because ADO.NET providers treat a parameter whose
            // Value is null as having no value. For a procedure argument without a default, that
            // raises an error instead of passing NULL. The (object) cast gives both branches of
            // the conditional a common type. An empty string is not null, so entityCode "" is sent
            // as an empty string, not as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode == null ? DBNull.Value : (object)entityCode, ParameterDirection.Input, DbType.String, default));
            // fKId is an int?, so the null test checks HasValue, and boxing a non-null int? yields
            // a plain boxed Int32. For fKId 7 the parameter Value is 7 typed DbType.Int32; for
            // null it is DBNull.Value.
            cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", fKId == null ? DBNull.Value : (object)fKId, ParameterDirection.Input, DbType.Int32, default));
            // The custom slots are numbered from 11, giving 80 slots up to Custom90. Each argument
            // must keep the same number as its parameter name, since a mismatch would place a
            // value in a different field of the procedure with no error raised.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom11", custom11 == null ? DBNull.Value : (object)custom11, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom12", custom12 == null ? DBNull.Value : (object)custom12, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom13", custom13 == null ? DBNull.Value : (object)custom13, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom14", custom14 == null ? DBNull.Value : (object)custom14, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom15", custom15 == null ? DBNull.Value : (object)custom15, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom16", custom16 == null ? DBNull.Value : (object)custom16, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom17", custom17 == null ? DBNull.Value : (object)custom17, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom18", custom18 == null ? DBNull.Value : (object)custom18, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom19", custom19 == null ? DBNull.Value : (object)custom19, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom20", custom20 == null ? DBNull.Value : (object)custom20, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom21", custom21 == null ? DBNull.Value : (object)custom21, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom22", custom22 == null ? DBNull.Value : (object)custom22, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom23", custom23 == null ? DBNull.Value : (object)custom23, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom24", custom24 == null ? DBNull.Value : (object)custom24, ParameterDirection.Input, DbType.String, default));
            // Every custom value uses DbType.String, so numbers, dates or flags must be formatted
            // as text by the caller. The string reaches the procedure as given, with no trimming,
            // length check or conversion in this method.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom25", custom25 == null ? DBNull.Value : (object)custom25, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom26", custom26 == null ? DBNull.Value : (object)custom26, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom27", custom27 == null ? DBNull.Value : (object)custom27, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom28", custom28 == null ? DBNull.Value : (object)custom28, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom29", custom29 == null ? DBNull.Value : (object)custom29, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom30", custom30 == null ? DBNull.Value : (object)custom30, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom31", custom31 == null ? DBNull.Value : (object)custom31, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom32", custom32 == null ? DBNull.Value : (object)custom32, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom33", custom33 == null ? DBNull.Value : (object)custom33, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom34", custom34 == null ? DBNull.Value : (object)custom34, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom35", custom35 == null ? DBNull.Value : (object)custom35, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom36", custom36 == null ? DBNull.Value : (object)custom36, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom37", custom37 == null ? DBNull.Value : (object)custom37, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom38", custom38 == null ? DBNull.Value : (object)custom38, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom39", custom39 == null ? DBNull.Value : (object)custom39, ParameterDirection.Input, DbType.String, default));
            // Every parameter here has direction Input, so nothing is written back into these
            // parameters after execution, and the wrapper carries no output values from them.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom40", custom40 == null ? DBNull.Value : (object)custom40, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom41", custom41 == null ? DBNull.Value : (object)custom41, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom42", custom42 == null ? DBNull.Value : (object)custom42, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom43", custom43 == null ? DBNull.Value : (object)custom43, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom44", custom44 == null ? DBNull.Value : (object)custom44, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom45", custom45 == null ? DBNull.Value : (object)custom45, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom46", custom46 == null ? DBNull.Value : (object)custom46, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom47", custom47 == null ? DBNull.Value : (object)custom47, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom48", custom48 == null ? DBNull.Value : (object)custom48, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom49", custom49 == null ? DBNull.Value : (object)custom49, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom50", custom50 == null ? DBNull.Value : (object)custom50, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom51", custom51 == null ? DBNull.Value : (object)custom51, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom52", custom52 == null ? DBNull.Value : (object)custom52, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom53", custom53 == null ? DBNull.Value : (object)custom53, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom54", custom54 == null ? DBNull.Value : (object)custom54, ParameterDirection.Input, DbType.String, default));
            // Parameters are added in the same order as the method's arguments. Nothing in this
            // method reads them by index, but the debug log below lists them in this order.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom55", custom55 == null ? DBNull.Value : (object)custom55, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom56", custom56 == null ? DBNull.Value : (object)custom56, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom57", custom57 == null ? DBNull.Value : (object)custom57, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom58", custom58 == null ? DBNull.Value : (object)custom58, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom59", custom59 == null ? DBNull.Value : (object)custom59, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom60", custom60 == null ? DBNull.Value : (object)custom60, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom61", custom61 == null ? DBNull.Value : (object)custom61, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom62", custom62 == null ? DBNull.Value : (object)custom62, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom63", custom63 == null ? DBNull.Value : (object)custom63, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom64", custom64 == null ? DBNull.Value : (object)custom64, ParameterDirection.Input, DbType.String, default));
            // A call that sets only custom60 still adds all 80 custom parameters, 79 of them
            // carrying DBNull.Value, because each line runs unconditionally.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom65", custom65 == null ? DBNull.Value : (object)custom65, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom66", custom66 == null ? DBNull.Value : (object)custom66, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom67", custom67 == null ? DBNull.Value : (object)custom67, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom68", custom68 == null ? DBNull.Value : (object)custom68, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom69", custom69 == null ? DBNull.Value : (object)custom69, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom70", custom70 == null ? DBNull.Value : (object)custom70, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom71", custom71 == null ? DBNull.Value : (object)custom71, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom72", custom72 == null ? DBNull.Value : (object)custom72, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom73", custom73 == null ? DBNull.Value : (object)custom73, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom74", custom74 == null ? DBNull.Value : (object)custom74, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom75", custom75 == null ? DBNull.Value : (object)custom75, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom76", custom76 == null ? DBNull.Value : (object)custom76, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom77", custom77 == null ? DBNull.Value : (object)custom77, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom78", custom78 == null ? DBNull.Value : (object)custom78, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom79", custom79 == null ? DBNull.Value : (object)custom79, ParameterDirection.Input, DbType.String, default));
            // DbType.String is the Unicode variable-length string type, which SqlClient maps to
            // nvarchar. A value such as "Blue" for custom75 therefore goes out as the Unicode text
            // 'Blue'.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom80", custom80 == null ? DBNull.Value : (object)custom80, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom81", custom81 == null ? DBNull.Value : (object)custom81, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom82", custom82 == null ? DBNull.Value : (object)custom82, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom83", custom83 == null ? DBNull.Value : (object)custom83, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom84", custom84 == null ? DBNull.Value : (object)custom84, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom85", custom85 == null ? DBNull.Value : (object)custom85, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom86", custom86 == null ? DBNull.Value : (object)custom86, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom87", custom87 == null ? DBNull.Value : (object)custom87, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom88", custom88 == null ? DBNull.Value : (object)custom88, ParameterDirection.Input, DbType.String, default));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom89", custom89 == null ? DBNull.Value : (object)custom89, ParameterDirection.Input, DbType.String, default));
            // Custom90 is the last slot. Adding another field takes a new optional argument at the
            // end of the signature, which keeps existing positional calls mapped as before, plus a
            // matching line here and a procedure argument of that name.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom90", custom90 == null ? DBNull.Value : (object)custom90, ParameterDirection.Input, DbType.String, default));

            // The interpolated text is built before Log.Debug is called, so it is computed on
            // every call whatever the log level. OfType<DbParameter> turns the non-generic
            // parameter collection into a typed sequence. Aggregate starts from string.Empty and
            // puts ", " before every item, so the message opens with a separator, for example
            // "dbo.sp_Add_CustomFieldValues: , EntityCode = 'AB', FKId = '7', Custom11 = '', ...".
            // DBNull.Value prints as an empty string, so a NULL argument and an empty-string
            // argument look the same in this log line. Each value is written in full.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The command has been built but not executed. The wrapper exposes it directly as
            // DbCommand and through an OrmLiteSPStatement constructed from it, and the caller runs
            // it and disposes it through one of these.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
    }
}
