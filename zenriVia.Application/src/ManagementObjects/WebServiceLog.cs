/*
 * Writes error and performance records through the stored procedures sp_Add_DBLogs and
 * sp_Add_PerfLogs, run by Utilities.RunSql with the name zenriViaLogs. ErrorLog and PerformanceLog
 * turn an exception or a pair of timestamps into the flat values that InsertDbLog and
 * InsertPerfLog send as parameters, taking user, application and project from AuthenticationData.
 * Every method catches all exceptions and returns, so logging never throws to its caller and a
 * failed write is lost without notice.
 */
using System;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.ManagementObjects
{
    public class WebServiceLog
    {
        public static void InsertDbLog(int UserId, string AppCode, int ProjId, string SeverityCode, string ErrSource, string ErrNumber, string Description)
        {
            try
            {
                using (OleDbCommand com = new OleDbCommand("sp_Add_DBLogs"))
                {
                    com.Parameters.Add("@UserId", OleDbType.Integer).Value = UserId;
                    com.Parameters.Add("@AppCode", OleDbType.VarChar).Value = AppCode;
                    com.Parameters.Add("@ProjId", OleDbType.Integer).Value = ProjId;
                    com.Parameters.Add("@SeverityCode", OleDbType.VarChar).Value = SeverityCode;
                    com.Parameters.Add("@ErrSource", OleDbType.VarChar).Value = ErrSource;
                    com.Parameters.Add("@ErrNumber", OleDbType.Integer).Value = ErrNumber;
                    com.Parameters.Add("@Description", OleDbType.VarChar, 500).Value = Description;
                    // Parameters are added in the order the procedure takes them, because OleDb
                    // binds stored-procedure parameters by position, not by name.
                    com.CommandType = System.Data.CommandType.StoredProcedure;
                    Utilities.RunSql(com, "zenriViaLogs");
                }
            }
            catch (Exception exc)
            {
                return;
            }
        }



        public static void ErrorLog(DataObjects.AuthenticationData AuthenticationData, ref Exception ex, string Source = null, bool WithStack = true, string SeverityCode = "3-Error")
        {
            try
            {
                if (Source == null)
                {
                    if (ex.StackTrace.IndexOf(" at ") != -1 && ex.StackTrace.IndexOf(" in ") != -1)
                    {
                        Source = ex.StackTrace.Substring((ex.StackTrace.IndexOf(" at ") + 4), (ex.StackTrace.IndexOf(" in ") - ex.StackTrace.IndexOf(" at ") - 4));
                    }
                    else
                    {
                        Source = ex.Source;
                    }
                }

                // The prefix is added to caller-supplied sources as well, so passing 'X' logs
                // 'zenriVia.X'.
                Source = "zenriVia." + (Source);

                string Description;
                if (WithStack)
                {
                    // Message and stack trace are joined with no separator between them.
                    Description = ex.Message + ex.StackTrace;
                }
                else
                {
                    Description = ex.Message;
                }

                InsertDbLog(AuthenticationData.UserId, AuthenticationData.AppCode, AuthenticationData.ProjId, SeverityCode, Source, 0.ToString(), Description);
            }
            catch (Exception exc)
            {
                return;
            }
        }

        public static void InsertPerfLog(int UserId, string AppCode, int ProjId, string Task, double ResponseInSecs)
        {
            try
            {
                using (OleDbCommand com = new OleDbCommand("sp_Add_PerfLogs"))
                {
                    com.Parameters.Add("@UserId", OleDbType.Integer).Value = UserId;
                    com.Parameters.Add("@AppCode", OleDbType.VarChar).Value = AppCode;
                    com.Parameters.Add("@ProjId", OleDbType.Integer).Value = ProjId;
                    com.Parameters.Add("@Task", OleDbType.VarChar).Value = Task;
                    com.Parameters.Add("@ResponseInSecs", OleDbType.Numeric).Value = ResponseInSecs;
                    com.CommandType = System.Data.CommandType.StoredProcedure;
                    Utilities.RunSql(com, "zenriViaLogs");
                }
            }
            catch (Exception exc)
            {
                return;
            }
        }


        public static void PerformanceLog(DataObjects.AuthenticationData AuthenticationData, ref string Task, DateTime BeginTask, DateTime EndTask)
        {
            try
            {
                // TimeSpan ticks are 100 ns each, so dividing by 10,000,000 gives seconds: a 2.5 s
                // task spans 25,000,000 ticks and logs 2.5.
                double ResponseInSecs = EndTask.Subtract(BeginTask).Ticks;
                ResponseInSecs = ResponseInSecs / 10000000; //To get the Seconds

                InsertPerfLog(AuthenticationData.UserId, AuthenticationData.AppCode, AuthenticationData.ProjId, Task, ResponseInSecs);
            }
            catch (Exception exc)
            {
                return;
            }
        }

    }
}
