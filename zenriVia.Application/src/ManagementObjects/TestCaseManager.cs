/*
 * Loads, searches, adds, updates and deletes test cases by driving a late-bound COM object created
 * from the "lormeTro.TestCases" ProgID. Each public method first gets a session from
 * PersonManager.GetSession and sets Session["EntityCode"], plus other keys for writes, before
 * calling that object, because the session is passed into every call. Reads return a recordset
 * whose rows Utilities.FillObjectFromRS copies into TestCase objects. Writes either set fields on
 * a recordset fetched for update or pass them positionally to Add. Results are limited to the
 * session's project, or in Load to AuthenticationData.ProjIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zenriVia.Application.My.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Schema;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Holds no state; every operation is static and builds its own session and COM object per
    /// call.
    /// </summary>
    public class TestCaseManager
    {
        public TestCaseManager()
        {
            return;
        }

        /// <summary>
        /// A TestCaseId of 0 returns a blank TestCase without querying the store or filling custom
        /// field names.
        /// </summary>
        public static TestCase Load(AuthenticationData AuthenticationData, int TestCaseId)
        {
            dynamic Session;
            TestCase TestCase = default;
            TestCase = new TestCase();
            dynamic rs;
            Session = PersonManager.GetSession(AuthenticationData);

            Session["EntityCode"] = "TestCases";

            string where;
            if (TestCaseId != 0)
            {

                // The ProjId clause matches any non-null project, so the row is found by id alone
                // and project access is checked afterwards through the filter.
                dynamic TestCases = Interaction.CreateObject("lormeTro.TestCases", "");
                where = "TestCaseId=" + TestCaseId + " AND (ProjId=0 OR ProjId<>0)";

                rs = TestCases.Load(Session, where);
                if (!(bool)rs.EOF)
                {
                    // Read before filtering so the rights message can name the row's project even
                    // when the filter hides the row.
                    long ProjId = Conversions.ToLong(rs["ProjId"].Value);
                    // With no ProjIds list, access is limited to the session's project. Otherwise
                    // an OR chain is built: ProjIds {3, 7} gives " OR ProjId=3 OR ProjId=7", and
                    // Substring(4) drops the leading " OR " to give "ProjId=3 OR ProjId=7".
                    if (AuthenticationData.ProjIds is null)
                        where = "ProjId=" + Session["ProjId"];
                    else
                    {
                        where = "";
                        int[] args = AuthenticationData.ProjIds;
                        foreach (var ProjId_loopVariable in args)
                        {
                            where = where + " OR ProjId=" + ProjId_loopVariable;
                        }
                        where = where.Substring(4);
                    }
                    // Filtering the loaded recordset leaves it at EOF when the row's project is
                    // not allowed, which separates "no rights" from "not found".
                    rs.Filter = where;

                    if ((bool)!rs.EOF)
                    {
                        // FillObjectFromRS takes an object by ref, so the TestCase goes through an
                        // object local and is cast back afterwards.
                        object FilledObject = TestCase;
                        Utilities.FillObjectFromRS(ref FilledObject, ref rs);
                        TestCase = (TestCase)FilledObject;
                    }
                    else
                        throw new Exceptions.LoadException(string.Format(MessageStrings.UserHaveNotRightsMessage, "test case", ProjId));
                }
                else
                    throw new Exceptions.LoadException(string.Format(MessageStrings.NotFoundMessage, "test case"));
                // Custom field names come from the session's project, not from the ProjId of the
                // loaded row.
                Utilities.FillCustomFieldNames(Conversions.ToString(Session["EntityCode"]), Conversions.ToInteger(Session["ProjId"]), AuthenticationData.AppCode, TestCase);
            }

            return TestCase;
        }

        /// <summary>
        /// Returns every test case in the session's project whose script path equals
        /// AutomationScriptUNC. A null or empty path returns an empty array without querying.
        /// </summary>
        public static TestCase[] LoadByUNC(AuthenticationData AuthenticationData, string AutomationScriptUNC)
        {
            dynamic Session;
            List<TestCase> TestCaseArrList = new List<TestCase>();
            Session = PersonManager.GetSession(AuthenticationData);

            Session["EntityCode"] = "TestCases";

            string where;
            dynamic rs;
            if (!string.IsNullOrEmpty(AutomationScriptUNC))
            {
                TestCase TestCase;
                // Single quotes are doubled so the path stays one SQL literal: O'Neil becomes
                // 'O''Neil'.
                dynamic TestCases = Interaction.CreateObject("lormeTro.TestCases", "");
                where = "AutomationScriptUNC='" + AutomationScriptUNC.Replace("'", "''") + "' AND ProjId=" + Session["ProjId"];

                rs = TestCases.Load(Session, where);
                if (!(bool)rs.EOF)
                {
                    while ((bool)!rs.EOF)
                    {
                        TestCase = new TestCase();
                        object FilledObject = TestCase;
                        Utilities.FillObjectFromRS(ref FilledObject, ref rs);
                        TestCase = (TestCase)FilledObject;
                        TestCaseArrList.Add(TestCase);
                        // Advancing the cursor is what ends the loop; without it the same row
                        // would be added forever.
                        rs.MoveNext();
                    }
                }
            }
            return TestCaseArrList.ToArray();
        }

        /// <summary>
        /// Utilities.TryToParseCondition turns the criteria XML, together with the sort and paging
        /// values, into a where condition for TestCase fields.
        /// </summary>
        public static TestCase[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber)
        {
            TestCase[] TestCaseArr;
            dynamic Session;
            Custom Custom = new Custom();
            Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "TestCases";

            string Where;
            string strWhere;
            Where = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new TestCase());

            dynamic TestCases = Interaction.CreateObject("lormeTro.TestCases", "");
            // The parentheses keep any OR inside the parsed condition from escaping the project
            // restriction that follows.
            strWhere = "(" + Where + ") AND ProjId=" + Session["ProjId"];

            // Custom field names are filled once into Custom, and every returned TestCase shares
            // that same CustomFieldNames value.
            Utilities.FillCustomFieldNames(Conversions.ToString(Session["EntityCode"]), Conversions.ToInteger(Session["ProjId"]), AuthenticationData.AppCode, Custom);

            var TestCaseArrList = new List<TestCase>();
            dynamic rs;
            rs = TestCases.Load(Session, strWhere, Sorting);
            // No matching records means an empty array.
            if (Operators.ConditionalCompareObjectNotEqual(rs.RecordCount, 0, false) == true)
            {
                // Page size and AbsolutePage position the cursor at the first row of the requested
                // page. With PageSize 20 and PageNumber 3 the loop reads rows 41 to 60, stopping
                // early at EOF. A PageNumber above the page count returns an empty array.
                rs.PageSize = PageSize;
                if (PageNumber <= Utilities.GetPageCount(rs))
                {
                    rs.AbsolutePage = PageNumber;
                    int i = 1;
                    while ((bool)!rs.EOF & i <= PageSize)
                    {
                        TestCase TestCase;
                        TestCase = new TestCase();
                        object FilledObject = TestCase;
                        Utilities.FillObjectFromRS(ref FilledObject, ref rs);
                        TestCase = (TestCase)FilledObject;
                        TestCase.CustomFieldNames = Custom.CustomFieldNames;
                        TestCaseArrList.Add(TestCase);
                        i = checked(i + 1);
                        rs.MoveNext();
                    }
                }
            }
            TestCaseArr = TestCaseArrList.ToArray();

            return TestCaseArr;
        }

        /// <summary>
        /// A TestCaseId of 0 makes this a silent no-op. The session flags set here are read by the
        /// COM object during its Update call.
        /// </summary>
        public static void Update(AuthenticationData AuthenticationData, TestCase TestCase, bool SendEmailAlert, bool CreateDefectUponFailedTestCase)
        {
            dynamic Session;
            Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "TestCases";
            Session["FormName"] = "TestCases";
            Session["NotesEntityCode"] = "TestCases";

            // Passes the caller's choice on creating a defect for a failed test case through the
            // session.
            Session["TestCases-DisplayBug"] = CreateDefectUponFailedTestCase;

            // Clearing Session["Email"] is how alerts are turned off for this session, alongside
            // the SendEmailAlert argument given to Update.
            if (!SendEmailAlert)
                Session["Email"] = null;

            int TestCaseId = TestCase.TestCaseId;
            if (TestCaseId != 0)
            {

                dynamic TestCases = Interaction.CreateObject("lormeTro.TestCases", "");
                dynamic rs;
                rs = TestCases.GetForUpdate(Session, TestCaseId);
                // A missing row and a row from another project both raise the same
                // InvalidTestCaseId error, so callers cannot tell them apart.
                if ((bool)rs.EOF)
                    throw new Exceptions.zenriViaException(MessageStrings.InvalidTestCaseId);
                if (Operators.ConditionalCompareObjectNotEqual(rs["ProjId"].Value, Session["ProjId"], false))
                    throw new Exceptions.zenriViaException(MessageStrings.InvalidTestCaseId);
                rs["Title"].Value = TestCase.Title;
                rs["StatusCode"].Value = TestCase.StatusCode;
                rs["FunctSpecId"].Value = TestCase.FunctSpecId;
                rs["Grouping"].Value = TestCase.Grouping;
                rs["SubGrouping"].Value = TestCase.SubGrouping;
                rs["Keywords"].Value = TestCase.Keywords;
                rs["Steps"].Value = TestCase.Steps;
                rs["ExpectedResults"].Value = TestCase.ExpectedResults;
                rs["FolderId"].Value = TestCase.FolderId;
                int counter;
                counter = 1;
                // Copies CustomFields[0] to [89] into columns Custom1 to Custom90. CustomFields
                // must therefore hold at least 90 entries, or indexing throws.
                do
                {
                    rs["Custom" + counter].Value = TestCase.CustomFields[counter - 1];
                    counter = checked(counter + 1);
                } while (counter <= 90);
                rs["OwnerUserId"].Value = TestCase.OwnerUserId;
                rs["AssigneeUserId"].Value = TestCase.AssigneeUserId;
                rs["EstHrs"].Value = TestCase.EstHrs;
                // A default DateTime (new DateTime()) means "unset" and is stored as DBNull rather
                // than as that date.
                rs["EstStart"].Value = Interaction.IIf(DateTime.Compare(TestCase.EstStart, new DateTime()) == 0, DBNull.Value, TestCase.EstStart);
                rs["EstFinish"].Value = Interaction.IIf(DateTime.Compare(TestCase.EstFinish, new DateTime()) == 0, DBNull.Value, TestCase.EstFinish);
                rs["PctComplete"].Value = TestCase.PctComplete;
                rs["ActHrs"].Value = TestCase.ActHrs;
                rs["ActStart"].Value = Interaction.IIf(DateTime.Compare(TestCase.ActStart, new DateTime()) == 0, DBNull.Value, TestCase.ActStart);
                rs["ActFinish"].Value = Interaction.IIf(DateTime.Compare(TestCase.ActFinish, new DateTime()) == 0, DBNull.Value, TestCase.ActFinish);
                rs["EstHrsRemaining"].Value = TestCase.EstHrsRemaining;
                rs["AutomationScriptUNC"].Value = TestCase.AutomationScriptUNC;
                rs["ActualResults"].Value = TestCase.ActualResults;
                rs["OriginalId"].value = TestCase.OriginalId;
                // The recordset is validated before it is written back, so a validation failure
                // stops the update.
                Utilities.ValidateRecordset(Session, ref rs);
                TestCases.Update(Session, rs, SendEmailAlert);
            }
        }

        /// <summary>
        /// Returns the new test case id, converted from the COM object's return value.
        /// </summary>
        public static int Add(AuthenticationData AuthenticationData, TestCase TestCase, bool SendEmailAlert, bool CreateDefectUponFailedTestCase, string NewNotes = null)
        {
            dynamic Session;
            Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "TestCases";
            Session["NotesEntityCode"] = "TestCases";

            Session["TestCases-DisplayBug"] = CreateDefectUponFailedTestCase;

            if (!SendEmailAlert)
                Session["Email"] = null;

            dynamic TestCases = Interaction.CreateObject("lormeTro.TestCases", "");
            // Unset dates are passed as null here, not DBNull as in Update, and custom fields go
            // through Utilities.ShiftCustomFields instead of being indexed directly.
            return Conversions.ToInteger(TestCases.Add(Session, TestCase.Title, TestCase.StatusCode, TestCase.FunctSpecId, TestCase.Grouping, TestCase.SubGrouping, TestCase.Keywords, TestCase.Steps, TestCase.ExpectedResults, TestCase.FolderId, Utilities.ShiftCustomFields(TestCase.CustomFields), TestCase.OwnerUserId, TestCase.AssigneeUserId, NewNotes, TestCase.EstHrs, Interaction.IIf(DateTime.Compare(TestCase.EstStart, new DateTime()) == 0, null, TestCase.EstStart), Interaction.IIf(DateTime.Compare(TestCase.EstFinish, new DateTime()) == 0, null, TestCase.EstFinish), TestCase.PctComplete, TestCase.ActHrs, Interaction.IIf(DateTime.Compare(TestCase.ActStart, new DateTime()) == 0, null, TestCase.ActStart), Interaction.IIf(DateTime.Compare(TestCase.ActFinish, new DateTime()) == 0, null, TestCase.ActFinish), TestCase.EstHrsRemaining, TestCase.AutomationScriptUNC, TestCase.ActualResults, TestCase.OriginalId));
        }

        /// <summary>
        /// Deletes only after confirming the id exists in the session's project. An id of 0 does
        /// nothing, and an id not found there raises InvalidTestCaseId.
        /// </summary>
        public static void Delete(AuthenticationData AuthenticationData, int TestCaseId)
        {
            dynamic Session;
            Session = PersonManager.GetSession(AuthenticationData);

            Session["EntityCode"] = "TestCases";
            TestCase TestCase = new TestCase();

            string where;
            if (TestCaseId != 0)
            {

                dynamic rs;
                dynamic TestCasesClass = Interaction.CreateObject("lormeTro.TestCases", "");
                where = "TestCaseId=" + TestCaseId + " AND ProjId=" + Session["ProjId"];
                rs = TestCasesClass.Load(Session, where);
                if (!(bool)rs.EOF)
                    TestCasesClass.Delete(Session, TestCaseId);
                else
                    throw new Exceptions.zenriViaException(MessageStrings.InvalidTestCaseId);
            }
        }

        /// <summary>
        /// Uses no session: the app code is passed straight to the COM call, whose argument order
        /// is id, field name, then app code.
        /// </summary>
        public static string GetFieldValue(int TestCaseId, string appCode, string fieldName)
        {
            dynamic TC = Interaction.CreateObject("lormeTro.TestCases", "");
            return Conversions.ToString(TC.GetFieldValue(TestCaseId, fieldName, appCode));
        }
        /// <summary>
        /// Hands partial updates to the shared entity updater, naming the TestCases table and its
        /// TestCaseId key column.
        /// </summary>
        public static void UpdateFields(string AppCode, TestCaseForUpdate TestCase, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, TestCase, FieldsNames, "TestCases", "TestCaseId", TestCase.TestCaseId);
        }
    }
}
