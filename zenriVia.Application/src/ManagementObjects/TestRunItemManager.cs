/*
 * Reads and writes test run items through a late-bound business object that each method creates
 * anew. Every call first builds a session from the caller's authentication data and tags it with
 * the test run item entity name. Load fetches one item by id, and LoadByCriteria returns one page
 * of items matching a parsed condition. Update copies selected fields onto an editable recordset,
 * validates it and saves it. Rows are copied into TestRunItem objects by a shared helper that
 * takes the target as an object by ref.
 */
using Microsoft.VisualBasic;
using zenriVia.Application.DataObjects;
using System;
using System.Collections.Generic;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Loads, pages and updates test run items through the "lormeTro.TestRunItems" COM object.
    /// </summary>
    public class TestRunItemManager
    {

        public TestRunItemManager()
        {
        }

        public static TestRunItem Load(AuthenticationData AuthenticationData, int TestRunItemId)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = My.Resources.EntityNames.TestRunItems;
            TestRunItem testRunItem = new TestRunItem();
            // An id of 0 skips the lookup and returns a new, empty TestRunItem instead of
            // throwing.
            if (TestRunItemId != 0)
            {
                dynamic testRunItems = Interaction.CreateObject("lormeTro.TestRunItems", "");
                // The id is an int, so it is formatted straight into the filter, e.g.
                // TestRunItemId=42.
                string where = string.Format("TestRunItemId={0}", TestRunItemId);
                dynamic rs = testRunItems.Load(Session: session, Where: where);
                if (!rs.EOF)
                {
                    // The helper needs an object variable by ref, so the item is held in an object
                    // local and cast back afterwards.
                    object item = testRunItem;
                    Utilities.FillObjectFromRS(ref item, ref rs);
                    testRunItem = (TestRunItem)item;
                }
                else
                    throw new Exceptions.LoadException(string.Format(My.Resources.MessageStrings.NotFoundMessage, "TestRunItem"));
            }
            return testRunItem;
        }

        public static TestRunItem[] LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = My.Resources.EntityNames.TestRunItems;
            // The condition is parsed against a sample TestRunItem. The result is wrapped in
            // parentheses before it is sent as the filter, and Sorting goes separately as the
            // order.
            string where = Utilities.TryToParseCondition(Condition, Sorting, PageSize, PageNumber, new TestRunItem());
            dynamic testRunItems = Interaction.CreateObject("lormeTro.TestRunItems", "");
            where = string.Format("({0})", where);
            List<TestRunItem> culture = new List<TestRunItem>();
            dynamic rs = testRunItems.Load(Session: session, Where: where, OrderBy: Sorting);
            // An empty result skips paging entirely and yields an empty array.
            if (rs.RecordCount != 0)
            {
                rs.PageSize = PageSize;
                // A page number beyond the count from GetPageCount also yields an empty array:
                // with a page count of 3, page 4 returns no items.
                if (PageNumber <= Utilities.GetPageCount(rs))
                {
                    rs.AbsolutePage = PageNumber;
                    int i = 1;
                    // The loop stops after PageSize items or at the end of the rows, so the last
                    // page can be short. For example, 25 rows at page size 10 give 5 items on page
                    // 3.
                    while (!rs.EOF && i <= PageSize)
                    {
                        TestRunItem culture1 = new TestRunItem();
                        object item = culture1;
                        Utilities.FillObjectFromRS(ref item, ref rs);
                        culture1 = (TestRunItem)item;
                        culture.Add(culture1);
                        i += 1;
                        // MoveNext must follow each copy; without it the same row would be added
                        // until i passed PageSize.
                        rs.MoveNext();
                    }
                }
            }
            return culture.ToArray();
        }

        public static void Update(AuthenticationData AuthenticationData, TestRunItem TestRunItem, bool SendEmailAlert)
        {
            // A default DateTime is the marker for an unset date in the two date fields below.
            DateTime dateTime = new DateTime();
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = My.Resources.EntityNames.TestRunItems;
            session["NotesEntityCode"] = My.Resources.EntityNames.TestRunItems;
            session["FormName"] = My.Resources.EntityNames.TestRunItems;
            // Update on the business object still receives no alert flag, so clearing Email is how
            // alerts are suppressed here.
            if (!SendEmailAlert)
            {
                session["Email"] = null;
            }
            int procTestRunItemId = TestRunItem.TestRunItemId;
            // As with Load, an id of 0 does nothing and raises no error.
            if (procTestRunItemId != 0)
            {
                dynamic testRunItems = Interaction.CreateObject("lormeTro.TestRunItems", "");
                dynamic record = testRunItems.GetForUpdate(Session: session, TestRunItemId: procTestRunItemId);
                if (!record.EOF)
                {
                    // Only these eight fields are copied, one by one, rather than through the
                    // generic fill helper, so any other TestRunItem property is left as stored.
                    record["TestRunId"].value = TestRunItem.TestRunId;
                    record["Seq"].value = TestRunItem.Seq;
                    record["IsStoppedOnFail"].value = TestRunItem.IsStoppedOnFail;
                    record["StatusCode"].value = TestRunItem.StatusCode;
                    // An unset date equal to the default DateTime is written as a database null
                    // rather than as year 1.
                    record["DateStarted"].value = DateTime.Compare(TestRunItem.DateStarted, dateTime) == 0 ? (object)DBNull.Value : (object)TestRunItem.DateStarted;
                    record["DateFinished"].value = DateTime.Compare(TestRunItem.DateFinished, dateTime) == 0 ? (object)DBNull.Value : (object)TestRunItem.DateFinished;
                    record["RunTime"].value = TestRunItem.RunTime;
                    record["TestId"].value = TestRunItem.TestId;
                    Utilities.ValidateRecordset(session, ref record);
                    testRunItems.Update(Session: session, rs: record);
                }
                else
                {
                    throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidTestRunItemId);
                }
            }
        }
    }
}
