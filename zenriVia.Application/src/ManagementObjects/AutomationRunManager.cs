/*
 * Loads, lists, adds, updates and deletes automation run records for the caller's current project,
 * working through a late-bound AutomationRuns component and mapping its recordsets to
 * AutomationRun objects. Every method first gets a session from PersonManager and tags it with the
 * entity code before it uses the component. Every read and write is limited to the session's
 * ProjId. Times sent to the store are shifted back by the server offset, and a DateTime left at
 * its default value is written as a database null.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace zenriVia.Application.ManagementObjects
{
    public class AutomationRunManager
    {
        /// <summary>
        /// Holds no state, since every operation is a static method.
        /// </summary>
        public AutomationRunManager()
        {
        }

        /// <summary>
        /// A zero id returns a blank AutomationRun without any query. Otherwise the row is loaded
        /// by id alone and then filtered on the session's ProjId, so a missing row and a row from
        /// another project raise different LoadExceptions.
        /// </summary>
        public static AutomationRun Load(AuthenticationData AuthenticationData, int AutomationRunId)
        {
            dynamic psSession = PersonManager.GetSession(AuthenticationData);
            psSession["EntityCode"] = "AutomationRuns";
            dynamic rs;
            AutomationRun automationRun = new AutomationRun();
            if (AutomationRunId != 0)
            {
                dynamic moAutomationRuns = Interaction.CreateObject("lormeTro.AutomationRuns", "");
                string strWhere = string.Format("AutomationRunId={0}", AutomationRunId);
                rs = moAutomationRuns.Load(Session: psSession, Where: strWhere);

                if (!rs.EOF)
                {
                    // Read before filtering, because the no-rights message reports the project id
                    // of the unfiltered row.
                    int projId = Conversions.ToInteger(rs["ProjId"].Value);
                    rs.Filter = string.Format("AutomationRunId={0} AND ProjId={1}", AutomationRunId, psSession["ProjId"]);
                    if (!rs.EOF)
                    {
                        object target = automationRun;
                        object recordset = rs;
                        // FillObjectFromRS takes its arguments by ref as object, so both values
                        // are boxed into locals and the target is cast back afterwards.
                        Utilities.FillObjectFromRS(ref target, ref recordset);
                        automationRun = (AutomationRun)target;
                    }
                    else
                        throw new LoadException(string.Format(MessageStrings.UserHaveNotRightsMessage, "Automation Run", projId));
                }
                else
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "automation run"));
            }
            return automationRun;
        }

        /// <summary>
        /// Builds a where clause from the XML criteria, limits it to the session's project and
        /// returns one page of matching runs. No matching rows, or a page number past the last
        /// page, gives an empty array rather than null.
        /// </summary>
        public static AutomationRun[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber)
        {
            AutomationRun[] functionReturnValue = null;
            dynamic psSession = PersonManager.GetSession(AuthenticationData);
            psSession["EntityCode"] = "AutomationRuns";
            dynamic rs;
            string strWhere = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new AutomationRun());
            AutomationRun item;
            dynamic systemAutomationRun = Interaction.CreateObject("lormeTro.AutomationRuns", "");
            // The parentheses stop an OR in the parsed condition from escaping the project limit:
            // "A OR B" becomes "(A OR B) AND ProjId=7".
            strWhere = string.Format("({0}) AND ProjId={1}", strWhere, psSession["ProjId"]);
            List<AutomationRun> automationRunCollection = new List<AutomationRun>();
            rs = systemAutomationRun.Load(Session: psSession, Where: strWhere, OrderBy: Sorting);

            if (Operators.ConditionalCompareObjectNotEqual(rs.RecordCount, 0, false))
            {
                // Page size has to be set before the page count is read and AbsolutePage is set.
                // For example, 45 rows at size 20 give 3 pages, and page 3 holds rows 41 to 45,
                // where the loop ends at EOF before the counter reaches 20.
                rs.PageSize = PageSize;
                if ((PageNumber <= Utilities.GetPageCount(rs)))
                {
                    rs.AbsolutePage = PageNumber;
                    int i = 1;
                    while ((!rs.EOF && (i <= PageSize)))
                    {
                        item = new AutomationRun();
                        object target = item;
                        object recordset = rs;
                        Utilities.FillObjectFromRS(ref target, ref recordset);
                        // The helper may return a different recordset reference, so rs is
                        // reassigned before MoveNext advances it.
                        rs = recordset;
                        item = (AutomationRun)target;
                        automationRunCollection.Add(item);
                        i = checked(i + 1);
                        rs.MoveNext();
                    }
                }
            }
            functionReturnValue = automationRunCollection.ToArray();
            return functionReturnValue;
        }

        /// <summary>
        /// Inserts a new run and returns the id that the component reports, converted to an
        /// integer.
        /// </summary>
        public static int Add(ref AuthenticationData AuthenticationData, ref AutomationRun AutomationRun)
        {
            int functionReturnValue = 0;
            dynamic psSession = PersonManager.GetSession(AuthenticationData);
            psSession["EntityCode"] = "AutomationRuns";
            psSession["NotesEntityCode"] = "AutomationRuns";
            dynamic moAutomationRuns = Interaction.CreateObject("lormeTro.AutomationRuns", "");
            // A DateTime left at its default value marks a time as unset, and such a time is sent
            // as a null instead of a shifted date.
            DateTime noDate = new DateTime();
            DateTime srvStarttime;
            DateTime srvEndtime;
            srvStarttime = AutomationRun.StartTime;
            srvEndtime = AutomationRun.EndTime;
            // Converts client time to server time by subtracting the offset, so with
            // ServerOffsetInSecs at 3600 a start of 10:00 is stored as 09:00. The checked multiply
            // throws on overflow instead of wrapping.
            srvStarttime = srvStarttime.AddSeconds(checked(-1 * ServerPropertiesManager.GetProperty(AuthenticationData).ServerOffsetInSecs));
            srvEndtime = srvEndtime.AddSeconds(checked(-1 * ServerPropertiesManager.GetProperty(AuthenticationData).ServerOffsetInSecs));
            // The times are passed as strings, so their text follows the current culture's date
            // formatting.
            functionReturnValue = Conversions.ToInteger(moAutomationRuns.Add(
            Session: psSession,
            AutomationTestItemId: AutomationRun.AutomationTestItemId,
            HostName: AutomationRun.AutomationHostName,
            Status: AutomationRun.Status,
            FullTestName: AutomationRun.FullTestName,
            NbrTests: AutomationRun.NbrTests,
            NbrPassed: AutomationRun.NbrPassed,
            NbrFailed: AutomationRun.NbrFailed,
            StartTime: (DateTime.Compare(AutomationRun.StartTime, noDate) == 0 ? (object)DBNull.Value : srvStarttime).ToString(),
            EndTime: (DateTime.Compare(AutomationRun.EndTime, noDate) == 0 ? (object)DBNull.Value : srvEndtime).ToString(),
            DurationInSecs: AutomationRun.DurationInSecs,
            FileId: AutomationRun.FileId,
            ChildFullPath: AutomationRun.ChildFullPath,
            ParentFullPath: AutomationRun.ParentFullPath,
            AutomationType: AutomationRun.AutomationType));
            return functionReturnValue;
        }

        /// <summary>
        /// Does nothing for a zero id. Otherwise the row is deleted only if one with that id exists
        /// in the session's project, and zenriViaException is thrown if not, so this method cannot
        /// remove rows from other projects.
        /// </summary>
        public static void Delete(AuthenticationData AuthenticationData, int AutomationRunId)
        {
            dynamic moAutomationRuns;
            dynamic psSession = PersonManager.GetSession(AuthenticationData);
            dynamic rs;
            psSession["EntityCode"] = "AutomationRuns";
            if (AutomationRunId != 0)
            {
                moAutomationRuns = Interaction.CreateObject("lormeTro.AutomationRuns", "");
                string strWhere = string.Format("AutomationRunId={0} AND ProjId={1}", AutomationRunId, psSession["ProjId"]);
                rs = moAutomationRuns.Load(Session: psSession, Where: strWhere);
                if (!rs.EOF)
                {
                    moAutomationRuns.Delete(Session: psSession, AutomationRunId: AutomationRunId);
                }
                else
                    throw new zenriViaException(MessageStrings.InvalidAutomationRunId);
            }
        }

        /// <summary>
        /// Fetches the row with GetForUpdate and rejects it if it belongs to another project. It
        /// then copies the editable fields onto the row, validates it and saves it. A zero id is
        /// ignored, and a missing row throws zenriViaException.
        /// </summary>
        public static void Update(AuthenticationData AuthenticationData, AutomationRun AutomationRun)
        {
            dynamic psSession = PersonManager.GetSession(AuthenticationData);
            dynamic rs;
            dynamic moAutomationRuns;
            psSession["EntityCode"] = "AutomationRuns";
            psSession["NotesEntityCode"] = "AutomationRuns";
            int automationRunId = AutomationRun.AutomationRunId;
            DateTime noDate = new DateTime();
            if ((automationRunId != 0))
            {
                moAutomationRuns = Interaction.CreateObject("lormeTro.AutomationRuns", "");
                rs = moAutomationRuns.GetForUpdate(Session: psSession, AutomationRunId: automationRunId);
                if (!rs.EOF)
                {
                    if (Operators.ConditionalCompareObjectNotEqual(rs["ProjId"].Value, psSession["ProjId"], false))
                        throw new zenriViaException(MessageStrings.InvalidAutomationRunId);
                    else
                    {
                        rs.Fields["AutomationTestItemId"].value = AutomationRun.AutomationTestItemId;
                        rs.Fields["AutomationHostId"].value = AutomationRun.AutomationHostId;
                        rs.Fields["Status"].value = AutomationRun.Status;
                        rs.Fields["FullTestName"].value = AutomationRun.FullTestName;
                        rs.Fields["NbrTests"].value = AutomationRun.NbrTests;
                        rs.Fields["NbrPassed"].value = AutomationRun.NbrPassed;
                        rs.Fields["NbrFailed"].value = AutomationRun.NbrFailed;
                        // Uses the same rule as Add, where a default time becomes null and any
                        // other time has the server offset subtracted. Here, though, the field
                        // receives a DateTime rather than a string.
                        rs.Fields["StartTime"].value = DateTime.Compare(AutomationRun.StartTime, noDate) == 0 ? (object)DBNull.Value : AutomationRun.StartTime.AddSeconds(checked(-1 * ServerPropertiesManager.GetProperty(AuthenticationData).ServerOffsetInSecs));
                        rs.Fields["EndTime"].value = DateTime.Compare(AutomationRun.EndTime, noDate) == 0 ? (object)DBNull.Value : AutomationRun.EndTime.AddSeconds(checked(-1 * ServerPropertiesManager.GetProperty(AuthenticationData).ServerOffsetInSecs));
                        rs.Fields["DurationInSecs"].value = AutomationRun.DurationInSecs;
                        rs.Fields["FileId"].value = AutomationRun.FileId;
                        rs.Fields["AutomationType"].value = AutomationRun.AutomationType;
                        object recordset = rs;
                        // Validation runs on the filled recordset before Update is called, and the
                        // reference it hands back, which may be a new one, is what gets saved.
                        Utilities.ValidateRecordset(psSession, ref recordset);
                        rs = recordset;
                        moAutomationRuns.Update(Session: psSession, rs: rs);
                    }
                }
                else
                    throw new zenriViaException(MessageStrings.InvalidAutomationRunId);
            }
        }
    }
}
