/*
 * Manages test set items by driving a late-bound COM component created from a ProgID. Each method
 * first gets a session from PersonManager for the caller's credentials and tags it with the
 * TestSetItems entity code. It then calls the component's Add, Load, GetForUpdate, Update or
 * Delete. Recordsets are copied into TestSetItem objects by Utilities.FillObjectFromRS.
 * UpdateFields skips the session and hands field updates to Utilities.UpdateEntityFields.
 */
using System;
using System.Collections.Generic;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application.ManagementObjects
{
    public class TestSetItemManager
    {
        public TestSetItemManager()
        {
        }

        /// <summary>
        /// Returns the new id reported by the component, converted with Visual Basic rules. When
        /// SendEmailAlert is false, alerts are suppressed by clearing the session's Email entry,
        /// not by an argument.
        /// </summary>
        public static int Add(AuthenticationData AuthenticationData, TestSetItem TestSetItem, bool SendEmailAlert)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestSetItems;

            if (!SendEmailAlert)
            {
                Session["Email"] = null;
            }

            dynamic TestSetItems = Interaction.CreateObject("lormeTro.TestSetItems", "");
            // A null or empty IsActive is sent as "Y", and a null or empty IsStoppedOnFail as "N".
            object Result = TestSetItems.Add(Session, TestSetItem.TestSetId, TestSetItem.TestId, TestSetItem.Seq, Interaction.IIf(string.IsNullOrEmpty(TestSetItem.IsActive), "Y", TestSetItem.IsActive), Interaction.IIf(string.IsNullOrEmpty(TestSetItem.IsStoppedOnFail), "N", TestSetItem.IsStoppedOnFail));
            return Conversions.ToInteger(Result);
        }

        /// <summary>
        /// Confirms the row exists by loading it before deleting. A missing row raises
        /// LoadException with the not-found message, and an id of 0 returns without touching the
        /// component.
        /// </summary>
        public static void Delete(AuthenticationData AuthenticationData, int TestSetItemId)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestSetItems;

            if (TestSetItemId != 0)
            {
                dynamic TestSetItems = Interaction.CreateObject("lormeTro.TestSetItems", "");
                var Condition = string.Format("TestSetItemId={0}", TestSetItemId);
                dynamic rs = TestSetItems.Load(Session, Condition);
                if (!rs.EOF)
                {
                    TestSetItems.Delete(Session, TestSetItemId);
                    return;
                }
                else
                {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "TestSetItem"));
                }
            }
        }

        /// <summary>
        /// An id of 0 returns a new, unfilled TestSetItem. Otherwise the item is filled from the
        /// matching row, or LoadException is thrown when no row matches.
        /// </summary>
        public static TestSetItem Load(AuthenticationData AuthenticationData, int TestSetItemId)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestSetItems;

            var Loaded_TestSetItem = new TestSetItem();

            if (TestSetItemId != 0)
            {
                dynamic TestSetItems = Interaction.CreateObject("lormeTro.TestSetItems", "");
                var Condition = string.Format("TestSetItemId={0}", TestSetItemId);
                dynamic rs = TestSetItems.Load(Session, Condition);
                if (!rs.EOF)
                {
                    // FillObjectFromRS takes its target by ref as object, so the item goes through
                    // an object variable and is cast back afterwards.
                    object Filled_TestSetItem = Loaded_TestSetItem;
                    Utilities.FillObjectFromRS(ref Filled_TestSetItem, ref rs);
                    Loaded_TestSetItem = (TestSetItem)Filled_TestSetItem;
                }
                else
                {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "TestSetItem"));
                }
            }

            return Loaded_TestSetItem;
        }

        public static TestSetItem[] LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestSetItems;
            
            var Condition_Add = Utilities.TryToParseCondition(Condition, Sorting, PageSize, PageNumber, new TestSetItem());
            dynamic TestSetItems = Interaction.CreateObject("lormeTro.TestSetItems", "");
            // The parentheses keep the parsed condition grouped as one expression.
            var Condition_Temp = String.Format("({0})", Condition_Add);

            List<TestSetItem> list = new List<TestSetItem>();

            dynamic rs = TestSetItems.Load(Session, Condition_Temp, Sorting);
            if (rs.RecordCount != 0)
            {
                rs.PageSize = PageSize;
                // An empty result set, or a page number past the last page, yields an empty array
                // rather than an error.
                if (PageNumber <= Utilities.GetPageCount(rs))
                {
                    // With PageSize 10 and PageNumber 3, reading starts at the 21st row. The loop
                    // takes at most 10 rows and stops early at EOF on a short last page.
                    rs.AbsolutePage = PageNumber;
                    for (int i = 1; !(rs.EOF | (i > PageSize)); i++)
                    {
                        TestSetItem add_TestSetItem = new TestSetItem();
                        object Filled_TestSetItem = add_TestSetItem;
                        Utilities.FillObjectFromRS(ref Filled_TestSetItem, ref rs);
                        add_TestSetItem = (TestSetItem)Filled_TestSetItem;
                        list.Add(add_TestSetItem);
                        rs.MoveNext();
                    }
                }
            }

            TestSetItem[] returnList = list.ToArray();
            return returnList;
        }

        /// <summary>
        /// Overwrites the five data columns of the row from GetForUpdate, validates, and saves. An
        /// id of 0 does nothing, and an unknown id throws zenriViaException. Unlike Add, blank
        /// flags are written unchanged.
        /// </summary>
        public static void Update(AuthenticationData AuthenticationData, TestSetItem TestSetItem, bool SendEmailAlert)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = EntityNames.TestSetItems;
            Session["NotesEntityCode"] = EntityNames.TestSetItems;
            Session["FormName"] = EntityNames.TestSetItems;

            if (!SendEmailAlert)
            {
                Session["Email"] = null;
            }

            if (TestSetItem.TestSetItemId != 0)
            {
                dynamic TestSetItems = Interaction.CreateObject("lormeTro.TestSetItems", "");
                var TestSetItemId = TestSetItem.TestSetItemId;

                dynamic rs = TestSetItems.GetForUpdate(Session, TestSetItemId);
                if (!rs.EOF)
                {
                    rs["TestSetId"].value = TestSetItem.TestSetId;
                    rs["TestId"].value = TestSetItem.TestId;
                    rs["Seq"].value = TestSetItem.Seq;
                    rs["IsActive"].value = TestSetItem.IsActive;
                    rs["IsStoppedOnFail"].value = TestSetItem.IsStoppedOnFail;

                    // Runs after every column is assigned, so it sees the complete new row before
                    // Update receives it.
                    Utilities.ValidateRecordset(Session, ref rs);

                    TestSetItems.Update(Session, rs, SendEmailAlert);
                }
                else
                {
                    throw new zenriViaException(MessageStrings.InvalidTestSetItemId);
                }
            }
        }

        /// <summary>
        /// Takes an application code instead of authentication data. It passes the table name, key
        /// column and id to the shared helper along with the field names.
        /// </summary>
        public static void UpdateFields(string AppCode, TestSetItemForUpdate TestSetItem, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, TestSetItem, FieldsNames, "TestSetItems", "TestSetItemId", TestSetItem.TestSetItemId);
        }
    }
}
