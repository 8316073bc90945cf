/*
 * Runs a stored procedure command set on DbCommand. One path executes it and returns the value of
 * a named parameter; the "retval" shorthand returns that value as an int, or 0 when it is absent
 * or null. The other path rebuilds the call as EXEC text with inline literal arguments and reads
 * the rows into a List<T> through OrmLite's SqlList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    /// <summary>
    /// This class is a wrapper for the OrmLiteSPStatement,
    ///  used to simplify the use of OrmLiteSPStatement
    /// </summary>
    public class OrmLiteStoredProcedureWrapper
    {
        public OrmLiteSPStatement Statement { get; set; }
        public DbCommand DbCommand { get; set; }

        public object ExecuteReturnObject(string paramName)
        {
            // We execute this before we grab the retval param or it will never contain anything
            DbCommand.ExecuteNonQuery();

            // Entries that are not DbParameter become null here and are skipped by the check
            // below.
            foreach (DbParameter parameter in DbCommand.Parameters.Cast<object>().Select(parameter => parameter as DbParameter))
            {
                if (parameter != null)
                {
                    // found it
                    if (parameter.ParameterName.Equals(paramName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return parameter.Value;
                    }
                }
            }

            return null;
        }

        public object ExecuteReturnRetvalObject()
        {
            return ExecuteReturnObject("retval");
        }

        public int ExecuteReturnRetval()
        {
            // Null becomes 0 before conversion, so a missing parameter yields 0 instead of an
            // exception.
            return Convert.ToInt32(ExecuteReturnRetvalObject() ?? 0);
        }

        public List<T> ExecuteReturnList<T>()
        {
            StringBuilder storedProcArguments = new StringBuilder();

            foreach (DbParameter parameter in DbCommand.Parameters)
            {
                string dbString = string.Empty;

                // Null and DBNull values become an unquoted NULL literal.
                if (parameter.Value == null || parameter.Value is DBNull)
                    dbString = null;
                else switch (parameter.DbType)
                {
                    case DbType.DateTime:
                        // Milliseconds are kept, e.g. "2020-01-02 03:04:05.678".
                        dbString = ((DateTime) parameter.Value).ToString("yyyy-MM-dd HH:mm:ss.fff");
                        break;
                    case DbType.DateTimeOffset:
                        // "o" is the round-trip format, which keeps the offset.
                        dbString = ((DateTimeOffset) parameter.Value).ToString("o");
                        break;
                    default:
                        dbString = parameter.Value.ToString();
                        break;
                }
                
                // Single quotes are doubled, so O'Brien is written as 'O''Brien'.
                storedProcArguments.Append(dbString == null ? $"@{parameter.ParameterName} = NULL" : $"@{parameter.ParameterName} = '{dbString.Replace("'", "''")}'");

                // Compares by reference with the last parameter, giving "@a = '1', @b = NULL" for
                // two parameters.
                if (parameter != DbCommand.Parameters[DbCommand.Parameters.Count - 1])
                {
                    storedProcArguments.Append(", ");
                }
            }

            return DbCommand.Connection.SqlList<T>($"EXEC {DbCommand.CommandText} {storedProcArguments}");
        } 
    }
}
