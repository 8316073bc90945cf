/*
 * Reads the test cases linked to a test set, in their Sequence order, through late-bound COM
 * business objects. Both methods build a session from AuthenticationData. Before each COM load
 * they set the session's EntityCode and the matching Read flag, and they switch these when moving
 * from TestSetCases to TestCases. LoadTestCaseIds returns only the ids, while LoadTestCases joins
 * each link row with its test case row to build TestSetCase objects.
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

namespace zenriVia.Application.ManagementObjects
{
    public class TestSetCaseManager
    {
        /// <summary>
        /// Loads the test case ids for the specified Test Set
        /// </summary>
        public static Int32[] LoadTestCaseIds(AuthenticationData AuthenticationData, Int32 TestSetId)
        {
            List<Int32> oTestCaseIds = new List<Int32>();

            dynamic session = PersonManager.GetSession(AuthenticationData);
            // The EntityCode and Read flag are written to the session even when TestSetId is 0 and
            // no load follows.
            session["EntityCode"] = "TestSetCases";
            session["TestSetCases-Read"] = "Y";

            // A TestSetId of 0, or a set with no linked cases, returns an empty array; unlike
            // LoadTestCases, this method never throws for an unknown set.
            if (TestSetId != 0)
            {
                dynamic oTestSetCasesBo = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestSetCases");
                // The column list asks only for TestCaseId, sorted by Sequence, so rs[0] is the id
                // and the ids come back in sequence order.
                dynamic rs = oTestSetCasesBo.Load(ref session, "TestCaseId", string.Format("TestSetId={0}", TestSetId), "Sequence");
                while ((rs.EOF == false))
                {
                    oTestCaseIds.Add(Convert.ToInt32(rs[0].Value));
                    rs.MoveNext();
                }
            }

            return oTestCaseIds.ToArray();
        }

        /// <summary>
        /// Load TestSetCases
        /// </summary>
        public static TestSetCase[] LoadTestCases(AuthenticationData AuthenticationData, Int32 TestSetId)
        {
            List<TestSetCase> oTestSetCases = new List<TestSetCase>();

            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = "TestSetCases";
            session["TestSetCases-Read"] = "Y";

            if (TestSetId != 0)
            {
                dynamic oTestSetCasesBo = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestSetCases");
                dynamic rs = oTestSetCasesBo.Load(ref session, "TestCaseId,Sequence", string.Format("TestSetId={0}", TestSetId), "Sequence");
                // A set with no link rows is reported as an invalid TestSetId.
                if (rs.EOF == true)
                {
                    //TestSetId not found
                    throw new zenriViaException(My.Resources.MessageStrings.InvalidTestSetId);
                }
                else
                {
                    //Load Test Cases
                    session["EntityCode"] = "TestCases";
                    // The session is switched to the TestCases entity before that object's Load,
                    // in the same way it was set up for TestSetCases above.
                    session["TestCases-Read"] = "Y";
                    dynamic oTestCasesBo = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.TestCases");
                    // All test cases of the set are fetched in one query through a subquery on
                    // TestSetCases, and are then matched to the link rows in memory below.
                    dynamic rsTestCase = oTestCasesBo.Load(ref session, "TestCaseId, Title, StatusCode, AutomationScriptUNC", string.Format("TestCaseId IN (Select TestCaseId From TestSetCases Where TestSetId={0})", TestSetId));

                    if (rsTestCase.EOF == false)
                    {
                        Int32 TestCaseId;
                        //fill list
                        while (rs.EOF == false)
                        {
                            TestCaseId = Convert.ToInt32(rs[0].Value);
                            // Filter narrows rsTestCase to the single case for this link row.
                            // Because the outer loop walks rs, the output keeps the Sequence
                            // order; for example, link rows (7,1) and (3,2) yield case 7 and then
                            // case 3.
                            rsTestCase.Filter = string.Format("TestCaseId={0}", TestCaseId);
                            // A link row whose test case was not returned is skipped rather than
                            // causing an error.
                            if (rsTestCase.EOF == false)
                            {
                                TestSetCase oTestSetCase = new TestSetCase();
                                object oItem = oTestSetCase;
                                Utilities.FillObjectFromRS(ref oItem, ref rsTestCase);
                                oTestSetCase = (TestSetCase)oItem;

                                oTestSetCase.TestSetId = TestSetId;
                                // Sequence is taken from the link row, rs[1], because the test
                                // case query does not select it.
                                oTestSetCase.Sequence = Convert.ToInt32(rs[1].Value);
                                oTestSetCases.Add(oTestSetCase);
                            }
                            rs.MoveNext();
                        }
                    }
                    else
                    {
                        //TestSetId not found
                        throw new zenriViaException(My.Resources.MessageStrings.InvalidTestSetId);
                    }
                }
            }

            return oTestSetCases.ToArray();
        }
    }
}
