/*
 * Adds, loads, pages through and updates test run records through a late-bound "lormeTro.TestRuns"
 * COM object, using a session built from AuthenticationData. Each method first gets a session from
 * PersonManager.GetSession and sets EntityCode to TestRuns before any COM call. Add and Update
 * also remove the session's Email entry when SendEmailAlert is false. Reads and updates are
 * limited to projects: Load checks the caller's ProjIds or the session project, and LoadByCriteria
 * and Update check Session["ProjId"]. Recordset rows become TestRun objects through
 * Utilities.FillObjectFromRS.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application.ManagementObjects
{
    public class TestRunManager
    {
        #region "Public interface"

        public TestRunManager()
        {
        }

        /// <summary>
        /// Returns the value of the COM Add call. A TestId is sent only for runs not tied to a test
        /// set. For example, TestSetId 5 with TestId 9 passes 0, and TestSetId 0 with TestId 9
        /// passes 9.
        /// </summary>
        public static int Add(AuthenticationData AuthenticationData, TestRun TestRun, bool SendEmailAlert)
        {
            dynamic Session;
            int TestRunCreated = 0;
            Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestRuns;
            if (!SendEmailAlert)
            {
                Session["Email"] = null;
            }
            dynamic Obj = Interaction.CreateObject("lormeTro.TestRuns", "");
            var _with1 = TestRun;
            int TestId = (int)Interaction.IIf(_with1.TestSetId == 0, _with1.TestId, 0);
            TestRunCreated = Obj.Add(Session, _with1.TestSetId, _with1.TestConfigId, _with1.ReleaseId, TestId, _with1.HostId);
            return TestRunCreated;
        }

        /// <summary>
        /// A TestRunId of 0 skips the query and returns a new, empty TestRun.
        /// </summary>
        public static TestRun Load(AuthenticationData AuthenticationData, int TestRunId)
        {
            TestRun TestRun = new TestRun();

            dynamic Session;
            Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestRuns;

            if (TestRunId != 0)
            {
                dynamic Obj = Interaction.CreateObject("lormeTro.TestRuns", "");
                // The ProjId clause matches every project, so the row is found whatever its
                // project. The rights check is done separately below, which lets a missing record
                // and a forbidden one raise different messages.
                dynamic rs = Obj.Load(Session, String.Format("TestRunId={0} AND (ProjId=0 OR ProjId<>0)", TestRunId));
                if (rs.EOF == false)
                {
                    int ProjId = Convert.ToInt32(rs["ProjId"].Value);
                    String Filter;
                    if (AuthenticationData.ProjIds == null)
                    {
                        Filter = String.Format("ProjId={0}", Session["ProjId"]);
                    }
                    else
                    {
                        Filter = "";
                        // Builds " OR ProjId=3 OR ProjId=7" for ProjIds {3, 7}. Substring(4) then
                        // strips the leading " OR ". An empty ProjIds list leaves the string
                        // empty, so Substring(4) throws ArgumentOutOfRangeException.
                        foreach (int Id in AuthenticationData.ProjIds)
                        {
                            Filter = Filter + " OR ProjId=" + Id;
                        }
                        Filter = Filter.Substring(4);
                    }

                    // The filter narrows the rows already loaded. If no row remains, EOF is true
                    // and the caller has no rights on that record's project.
                    rs.Filter = Filter;

                    if (rs.EOF == false)
                    {
                        object Target = TestRun;
                        // FillObjectFromRS takes an object by ref, so the TestRun is passed as
                        // Target and cast back afterwards.
                        Utilities.FillObjectFromRS(ref Target, ref rs);
                        TestRun = (TestRun)Target;
                    }
                    else
                    {
                        throw new LoadException(String.Format(MessageStrings.UserHaveNotRightsMessage, "TestRun", ProjId));
                    }
                }
                else
                {
                    throw new LoadException(String.Format(MessageStrings.NotFoundMessage, "TestRun"));
                }
            }

            return TestRun;
        }

        public static TestRun[] LoadByCriteria(AuthenticationData AuthenticationData, String Condition, String Sorting, int PageSize, int PageNumber)
        {
            dynamic Session;
            Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestRuns;

            // The parsed condition is wrapped in parentheses and ANDed with the session project.
            // This keeps an OR inside the condition from escaping the project limit.
            var WhereClause = Utilities.TryToParseCondition(Condition, Sorting, PageSize, PageNumber, new TestRun());
            dynamic Obj = Interaction.CreateObject("lormeTro.TestRuns", "");
            String strWhere = String.Format("({0}) AND ProjId={1}", WhereClause, Session["ProjId"]);

            List<TestRun> Output = new List<TestRun>();

            dynamic rs = Obj.Load(Session, strWhere, Sorting);
            // An empty result, or a PageNumber past the last page, returns an empty array.
            if (rs.RecordCount != 0)
            {

                rs.PageSize = PageSize;
                if (PageNumber <= Utilities.GetPageCount(rs))
                {
                    // With 25 rows and PageSize 10, page 3 starts at row 21 and the loop collects
                    // rows 21 to 25.
                    rs.AbsolutePage = PageNumber;
                    int i = 1;
                    // Stops at the end of the recordset or after PageSize rows, whichever comes
                    // first.
                    while (!rs.EOF && i <= PageSize)
                    {
                        TestRun t = new TestRun();
                        object Target = t;
                        Utilities.FillObjectFromRS(ref Target, ref rs);
                        t = (TestRun)Target;
                        Output.Add(t);
                        i += 1;
                        rs.MoveNext();
                    }

                }
            }

            return Output.ToArray();
        }

        /// <summary>
        /// A TestRunId of 0 returns without doing anything. A missing record and a record in
        /// another project both throw InvalidTestRunId.
        /// </summary>
        public static void Update(AuthenticationData AuthenticationData, TestRun TestRun, bool SendEmailAlert)
        {
            dynamic Session;
            dynamic rs;
            int TestRunId;
            DateTime dtBlank = default(DateTime);

            Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestRuns;
            Session["NotesEntityCode"] = EntityNames.TestRuns;
			Session["FormName"] = EntityNames.TestRuns;

            if (!SendEmailAlert)
            {
                Session["Email"] = null;
            }

            TestRunId = TestRun.TestRunId;
            if (TestRunId != 0)
            {
                dynamic Obj = Interaction.CreateObject("lormeTro.TestRuns", "");
                rs = Obj.GetForUpdate(Session, TestRunId);

                if (rs.EOF == false)
                {
                    if (rs["ProjId"].Value != Session["ProjId"])
                    {
                        throw new zenriViaException(MessageStrings.InvalidTestRunId);
                    }
                    var _with2 = rs;

                    _with2["TestSetId"].value = TestRun.TestSetId;
                    _with2["TestConfigId"].value = TestRun.TestConfigId;
                    _with2["ReleaseId"].value = TestRun.ReleaseId;
                    _with2["RunByUserId"].value = TestRun.RunByUserId;
                    _with2["IsSequential"].value = TestRun.IsSequential;
                    _with2["StatusCode"].value = TestRun.StatusCode;
                    _with2["ExecutionType"].value = TestRun.ExecutionType;
                    // A default DateTime (DateTime.MinValue) counts as unset and is stored as
                    // DBNull. Any other value is written as given.
                    _with2["DateStarted"].value = Interaction.IIf(DateTime.Compare(TestRun.DateStarted, dtBlank) == 0, DBNull.Value, TestRun.DateStarted);
                    _with2["DateFinished"].value = Interaction.IIf(DateTime.Compare(TestRun.DateFinished, dtBlank) == 0, DBNull.Value, TestRun.DateFinished);
                    _with2["NbrPassed"].value = TestRun.NbrPassed;
                    _with2["NbrFailed"].value = TestRun.NbrFailed;
                    _with2["NbrBlocked"].value = TestRun.NbrBlocked;
                    _with2["NbrAwaitingRun"].value = TestRun.NbrAwaitingRun;
                    _with2["RunTime"].value = TestRun.RunTime;
                    _with2["NbrTests"].value = TestRun.NbrTests;

                    // Validation runs on the edited recordset before Obj.Update writes it.
                    Utilities.ValidateRecordset(Session, ref rs);

                    Obj.Update(Session, rs);

                }
                else
                {
                    throw new zenriViaException(MessageStrings.InvalidTestRunId);
                }
            }

        }

        /// <summary>
        /// Works from AppCode alone, with no session or project check. It updates only the named
        /// fields of the TestRuns row whose TestRunId matches.
        /// </summary>
        public static void UpdateFields(string AppCode, TestRunForUpdate TestRun, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, TestRun, FieldsNames, "TestRuns", "TestRunId", TestRun.TestRunId);
        }

        #endregion
    }
}
