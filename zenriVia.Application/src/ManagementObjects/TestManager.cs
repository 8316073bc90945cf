/*
 * Adds and updates test records through a late-bound business object. Each write builds a session
 * from the caller's authentication data and tags it with the Tests entity name. It then loads an
 * editable recordset, copies the Test object's fields into it and validates it before saving. Add
 * returns the new id from the business object. Update first checks that the stored record belongs
 * to the session's project. UpdateFields instead hands a partial update to a shared helper, keyed
 * by the entity code and key field.
 */
using Microsoft.VisualBasic;
using zenriVia.Application.DataObjects;
using System;
using System.Collections.Generic;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Manages test definitions through the "lormeTro.Tests" COM object, with "TestId" as the key
    /// field.
    /// </summary>
    public class TestManager : CustomBaseManager<Test>
    {
        /// <summary>
        /// Entity code passed to the base class and reused by UpdateFields, so both address the
        /// same entity.
        /// </summary>
        public const string MyEntityCode = "Tests";
        private const string PkFieldName = "TestId";

        public TestManager(EntityFactory.IEntityFactory<Test> entityFactory) : base(MyEntityCode, PkFieldName, "Test", entityFactory)
        {
        }

        public TestManager() : base(MyEntityCode, PkFieldName, "Test")
        {
        }

        protected override object GetBusinessObject()
        {
            // A fresh late-bound instance is created on every call, so Add and Update never share
            // one.
            return Interaction.CreateObject("lormeTro.Tests", "");
        }

        public int Add(AuthenticationData AuthenticationData, Test Test, bool SendEmailAlert, string NewNotes = null)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = My.Resources.EntityNames.Tests;
            session["NotesEntityCode"] = My.Resources.EntityNames.Tests;
            session["FormName"] = My.Resources.EntityNames.Tests;
            // Add passes no alert flag to the business object, so clearing the session's Email
            // entry is the only place this flag takes effect there.
            if (!SendEmailAlert)
            {
                session["Email"] = null;
            }
            dynamic businessObject = GetBusinessObject();
            // Asking for TestId 0 gives an empty recordset that is used only to run the object's
            // values through the shared validation. The recordset itself is never passed to Add.
            dynamic rs = businessObject.GetForUpdate(Session: session, TestId: 0);
            Utilities.FillRSFromObject(rs, Test);
            Utilities.ValidateRecordset(session, ref rs);
            // Add takes the values as named arguments rather than the recordset. A null or empty
            // IsActive becomes "Y", custom fields go through ShiftCustomFields first, and the
            // returned id is converted to int.
            return Convert.ToInt32(businessObject.Add(
                Session: session,
                Title: Test.Title,
                Version: Test.Version,
                StatusCode: Test.StatusCode,
                ExecutionType: Test.ExecutionType,
                TestType: Test.TestType,
                Priority: Test.Priority,
                Description: Test.Description,
                IsActive: string.IsNullOrEmpty(Test.IsActive) ? "Y" : Test.IsActive,
                FolderId: Test.FolderId,
                AssigneeUserId: Test.AssigneeUserId,
                OwnerUserId: Test.OwnerUserId,
                OriginalId: Test.OriginalId,
                ImportId: Test.ImportId,
                ScriptSourceId: Test.ScriptSourceId,
                RecentNote: NewNotes,
                Customs: Utilities.ShiftCustomFields(Test.CustomFields)));
        }

        public void Update(AuthenticationData AuthenticationData, Test Test, bool SendEmailAlert)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = My.Resources.EntityNames.Tests;
            session["NotesEntityCode"] = My.Resources.EntityNames.Tests;
            session["FormName"] = My.Resources.EntityNames.Tests;
            if (!SendEmailAlert)
            {
                session["Email"] = null;
            }
            int procTestId = Test.TestId;
            // A TestId of 0 makes the call a silent no-op: nothing is loaded, saved or thrown.
            if (procTestId != 0)
            {
                dynamic businessObject = GetBusinessObject();
                dynamic record = businessObject.GetForUpdate(Session: session, TestId: procTestId);
                if (!record.EOF)
                {
                    // A record from another project raises the same InvalidTestId error as a
                    // missing record, so callers cannot tell the two cases apart.
                    if (record["ProjId"].Value != session["ProjId"])
                    {
                        throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidTestId);
                    }

                    Utilities.FillRSFromObject(record, Test);
                    Utilities.ValidateRecordset(session, ref record);
                    // Unlike Add, Update also passes the alert flag straight to the business
                    // object.
                    businessObject.Update(Session: session, rs: record, blnSendAlert: SendEmailAlert);
                }
                else
                {
                    throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidTestId);
                }
            }
        }

        public static void UpdateFields(string AppCode, TestForUpdate Test, List<string> FieldsNames)
        {
            // Takes an app code instead of authentication data, and writes only the named fields
            // of the row matching Test.TestId.
            Utilities.UpdateEntityFields(AppCode, Test, FieldsNames, MyEntityCode, PkFieldName, Test.TestId);
        }
    }
}
