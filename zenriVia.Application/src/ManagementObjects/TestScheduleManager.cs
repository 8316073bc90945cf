/*
 * Reads and writes test schedule rows through a late-bound COM object, and always limits them to
 * the caller's project. Every method first turns the AuthenticationData into a session with
 * PersonManager.GetSession and passes that session to each COM call. Lookups add a filter where
 * ProjId equals the session's ProjId or 0, so any other schedule behaves as missing. Rows are
 * copied into TestSchedule objects by Utilities.FillObjectFromRS, and DateTime.MinValue on a
 * TestSchedule becomes a null date when written back. Delete and Update run the same scoped lookup
 * first, so they only touch rows that Load could also return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ZALNETIA.Core;
using zenriVia.Application;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.ManagementObjects;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// All members are static and each call creates its own session and COM object, so no state is
    /// shared between calls.
    /// </summary>
    public class TestScheduleManager
    {
        /// <summary>
        /// Load
        /// </summary>
        public static TestSchedule Load(AuthenticationData AuthenticationData, Int32 TestScheduleId)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);

            TestSchedule oTs = new TestSchedule();
            // An id of 0 skips the query and returns a new, empty TestSchedule. Any other id that
            // matches no row in the project scope throws LoadException.
            if (TestScheduleId != 0)
            {
                dynamic rs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestSets");
                string cond = string.Format("TestScheduleId={0} AND (ProjId={1} OR ProjId=0)", TestScheduleId, session["ProjId"]);
                rs = rs.Load_TestSchedules(ref session, cond);
                if (rs.EOF == false)
                {
                    object oItem = oTs;
                    // FillObjectFromRS takes a ref object, so the schedule is held in an object
                    // variable and cast back afterwards to pick up whatever instance the helper
                    // leaves there.
                    Utilities.FillObjectFromRS(ref oItem, ref rs);
                    oTs = (TestSchedule)oItem;
                }
                else
                {
                    throw new LoadException(string.Format(My.Resources.MessageStrings.NotFoundMessage, "test schedule"));
                }
            }

            return oTs;
        }

        /// <summary>
        /// Loads by criteria
        /// </summary>
        public static TestSchedule[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, Int32 PageSize, Int32 PageNumber, bool IgnorePageSize)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);

            string cond = Utilities.TryToParseCondition(strXML, Sorting, 1, 1, new TestSchedule());

            dynamic rs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestSets");
            string xcond;
            // The parsed condition is wrapped in parentheses, so an OR inside it cannot escape the
            // project filter that is ANDed after it.
            xcond = string.Format("({0}) AND (ProjId={1} OR ProjId=0)", cond, session["ProjId"]);
            List<TestSchedule> oTSs = new List<TestSchedule>();
            rs = rs.Load_TestSchedules(ref session, ref xcond, ref Sorting);
            // When nothing matches, an empty array is returned and the paging code is never
            // reached.
            if(rs.RecordCount != 0)
            {
                // With IgnorePageSize every matching row is returned and PageSize and PageNumber
                // are not used.
                if (IgnorePageSize == true)
                {
                    TestSchedule oTS;
                    while(rs.EOF == false)
                    {
                        oTS = new TestSchedule();
                        object oItem = oTS;
                        Utilities.FillObjectFromRS(ref oItem, ref rs);
                        oTS = (TestSchedule)oItem;

                        oTSs.Add(oTS);
                        rs.MoveNext();
                    }
                }
                else
                {
                    //set for paging
                    rs.PageSize = PageSize;
                    // Example: with 25 rows and PageSize 10, if GetPageCount reports 3 pages,
                    // PageNumber 3 jumps to row 21 and the loop stops at EOF after 5 rows.
                    // PageNumber 4 fails this check and yields an empty array.
                    if (PageNumber <= Utilities.GetPageCount(rs))
                    {
                        rs.AbsolutePage = PageNumber;
                        TestSchedule oTS;
                        Int32 i = 1;
                        // The counter caps the result at PageSize rows, because MoveNext keeps
                        // going past the page boundary until the end of the recordset.
                        while((rs.EOF == false) && (i <= PageSize))
                        {
                            oTS = new TestSchedule();
                            object oItem = oTS;
                            Utilities.FillObjectFromRS(ref oItem, ref rs);
                            oTS = (TestSchedule)oItem;

                            oTSs.Add(oTS);
                            i += 1;
                            rs.MoveNext();
                        }
                    }
                }
            }

            return oTSs.ToArray();
        }

        /// <summary>
        /// Add
        /// </summary>
        public static Int32 Add(AuthenticationData AuthenticationData, TestSchedule TestSchedule)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);

            dynamic rs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestSets");
            // DateTime.MinValue marks an unset date, so each of the three dates is sent as DBNull
            // in that case. IIf evaluates both branches before choosing, which does no harm here
            // because neither has side effects. The COM call's result is converted to Int32 on
            // return.
            return rs.Add_TestSchedules(session, TestSchedule.TestSetId, TestSchedule.TestHostId, Microsoft.VisualBasic.Interaction.IIf(TestSchedule.DateLastExecuted.CompareTo(DateTime.MinValue) == 0, System.DBNull.Value, TestSchedule.DateLastExecuted),
                Microsoft.VisualBasic.Interaction.IIf(TestSchedule.DateBegin.CompareTo(DateTime.MinValue) == 0, System.DBNull.Value, TestSchedule.DateBegin), Microsoft.VisualBasic.Interaction.IIf(TestSchedule.DateEnd.CompareTo(DateTime.MinValue) == 0, System.DBNull.Value, TestSchedule.DateEnd),
                TestSchedule.TimeRun, TestSchedule.DaysRun);
        }

        /// <summary>
        /// Delete
        /// </summary>
        public static void Delete(AuthenticationData AuthenticationData, Int32 TestScheduleId)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            // An id of 0 returns without deleting anything and without an error.
            if (TestScheduleId != 0)
            {
                dynamic oTestSets = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestSets");
                string cond = string.Format("TestScheduleId={0} AND (ProjId={1} OR ProjId=0)", TestScheduleId, session["ProjId"]);
                // Existence is checked with the same project-scoped condition as Load, so an id
                // from another project raises InvalidTestScheduleId instead of being deleted.
                dynamic rs = oTestSets.Load_TestSchedules(ref session, cond);
                if (rs.EOF == false)
                {
                    oTestSets.Delete_TestSchedules(ref session, TestScheduleId);
                }
                else
                {
                    throw new zenriViaException(My.Resources.MessageStrings.InvalidTestScheduleId);
                }
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public static void Update(AuthenticationData AuthenticationData, TestSchedule TestSchedule)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);


            Int32 TestScheduleId = TestSchedule.TestScheduleId;
            // An id of 0 makes this call do nothing, so a schedule without an id has to go through
            // Add.
            if (TestScheduleId != 0)
            {
                dynamic oTestSets = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestSets");
                string cond = string.Format("TestScheduleId={0} AND (ProjId={1} OR ProjId=0)", TestScheduleId, session["ProjId"]);
                dynamic rs = oTestSets.Load_TestSchedules(ref session, cond);
                // The editable recordset is fetched only when the scoped lookup finds the row.
                // Otherwise rs stays at EOF and the check below throws. For example, an id from
                // another project never reaches GetForUpdate_TestSchedules.
                if (rs.EOF == false)
                {
                    rs = oTestSets.GetForUpdate_TestSchedules(ref session, TestScheduleId);
                }
                if (rs.EOF == false)
                {
                    rs.Fields.Item("TestSetId").value = TestSchedule.TestSetId;
                    rs.Fields.Item("TestHostId").value = TestSchedule.TestHostId;
                    // A MinValue date is stored as DBNull, the same mapping Add uses.
                    if (TestSchedule.DateLastExecuted.CompareTo(DateTime.MinValue) == 0)
                    {
                        rs.Fields.Item("DateLastExecuted").value = System.DBNull.Value;
                    }
                    else
                    {
                        rs.Fields.Item("DateLastExecuted").value = TestSchedule.DateLastExecuted;
                    }
                    if (TestSchedule.DateBegin.CompareTo(DateTime.MinValue) == 0)
                    {
                        rs.Fields.Item("DateBegin").value = System.DBNull.Value;
                    }
                    else
                    {
                        rs.Fields.Item("DateBegin").value = TestSchedule.DateBegin;
                    }
                    if (TestSchedule.DateEnd.CompareTo(DateTime.MinValue) == 0)
                    {
                        rs.Fields.Item("DateEnd").value = System.DBNull.Value;
                    }
                    else
                    {
                        rs.Fields.Item("DateEnd").value = TestSchedule.DateEnd;
                    }
                    rs.Fields.Item("TimeRun").value = TestSchedule.TimeRun;
                    rs.Fields.Item("DaysRun").value = TestSchedule.DaysRun;

                    //Validate
                    Utilities.ValidateRecordset(session, ref rs);
                    
                    // Validation runs after every field has been assigned and before
                    // Update_TestSchedules, so it sees the complete set of new values.
                    oTestSets.Update_TestSchedules(session, rs);
                }
                else
                {
                    throw new zenriViaException(My.Resources.MessageStrings.InvalidTestScheduleId);
                }
            }
        }
    }
}
