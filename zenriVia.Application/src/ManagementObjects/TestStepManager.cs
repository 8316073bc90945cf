/*
 * Wraps a late-bound COM component, created by the ProgID "lormeTro.TestSteps", to add, load, page
 * through, update and delete TestStep records. Every method except UpdateFields first gets a
 * session dictionary from PersonManager.GetSession and tags it with the TestSteps entity code
 * before calling the component. Records come back as recordsets, and Utilities.FillObjectFromRS
 * copies their current row into TestStep objects. The methods keep no state between calls, and
 * each call creates its own component instance.
 */
using System;
using System.Collections.Generic;
using Microsoft;

using Microsoft.VisualBasic;
namespace zenriVia.Application.ManagementObjects
{
 /// <summary>
 /// Holds only static methods and no fields, so calls can run in any order and share nothing but
 /// what the component and session keep.
 /// </summary>
 public
	class TestStepManager
	{
        /// <summary>
        /// The constructor does nothing, because every member is static and needs no instance.
        /// </summary>
        public TestStepManager()
        {

        }
        //-----------------------------------------------------------------------------'
        //	    The method Add is used to add a new TestStep object to the database using the passed in TestStep property values
        //-----------------------------------------------------------------------------'
        //	Params:   AuthenticationData       - structure containing non-biz object information
        //            TestStep         - TestStep containing the new fields values
        //            SendEmailAlert   - whether an email alert may be sent
        //Returns:    int              - the value returned by the business object
        //-----------------------------------------------------------------------------'

        public static int Add(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, zenriVia.Application.DataObjects.TestStep TestStep, bool SendEmailAlert)
        {

            // The session is late-bound and is indexed by string keys, and EntityCode tells the
            // component which entity the call concerns.
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSteps;

            if ((SendEmailAlert == false))
            {
                // Clearing the Email entry is how a caller turns off the alert for this call,
                // since the SendEmailAlert flag itself is not passed to the component's Add.
                session["Email"] = null;
            }

            dynamic objTestStep;
            // CreateObject binds by ProgID at run time, so a missing or unregistered component
            // fails here rather than at compile time.
            objTestStep = Interaction.CreateObject("lormeTro.TestSteps", "");
            // An empty or null IsStoppedOnFail is sent as "N", so the stored flag is never blank
            // on insert. IIf evaluates both branches, which is harmless here because both are
            // plain values.
            var result = objTestStep.Add(session, TestStep.TestId, TestStep.Seq, Interaction.IIf(string.IsNullOrEmpty(TestStep.IsStoppedOnFail), "N", TestStep.IsStoppedOnFail), TestStep.Step, TestStep.ExpectedResult, TestStep.ScriptSourceId);
            // The int is whatever the component's Add returns, passed back unchanged.
            return result;
        }



        //-----------------------------------------------------------------------------'
        //	    The method Load is used to load a TestStep from the DB
        //-----------------------------------------------------------------------------'
        //	Params:   AuthenticationData       - structure containing non-biz object information
        //            TestStepId       - TestStep Id for whom the object is required
        //Returns:    TestStep         - the retrieved TestStep
        //-----------------------------------------------------------------------------'

        public static zenriVia.Application.DataObjects.TestStep Load(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, int TestStepId)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSteps;


            zenriVia.Application.DataObjects.TestStep objTestStep = new zenriVia.Application.DataObjects.TestStep();
            // A TestStepId of 0 skips the store and returns a new, unfilled TestStep instead of
            // throwing.
            if ((TestStepId != 0))
            {
                dynamic objTestSteps;
                objTestSteps = Interaction.CreateObject("lormeTro.TestSteps", "");

                // For example, an id of 42 gives the filter "TestStepId=42".
                string Where = string.Format("TestStepId={0}", TestStepId);
                dynamic recordset = objTestSteps.Load(session, Where);

                if (recordset.EOF == false)
                {
                    // FillObjectFromRS takes its target by ref as dynamic, so the object goes
                    // through a dynamic local and is then assigned back.
                    dynamic states = objTestStep;
                    Utilities.FillObjectFromRS(ref states, ref recordset);
                    objTestStep = states;
                }
                else
                {
                    // Only the first row is read, and an empty recordset raises LoadException with
                    // the entity name "TestStep" in the message.
                    throw (new zenriVia.Application.Exceptions.LoadException(string.Format(zenriVia.Application.My.Resources.MessageStrings.NotFoundMessage, "TestStep")));
                }
            }


            return objTestStep;
        }


        //-----------------------------------------------------------------------------'
        //	    The method LoadByCriteria is used to load TestSteps from the DB for objects satisfying particular selection criteria
        //-----------------------------------------------------------------------------'
        //	Params:   AuthenticationData       - structure containing non-biz object information
        //            Condition        - the condition for which  records are to be loaded
        //            Sorting          - sorting criteria for the records
        //            PageSize         - the desired number of records to be loaded
        //            PageNumber       - the desired page for which the records are to be loaded
        //Returns:    TestStep()       - array containing the retrieved objects
        //-----------------------------------------------------------------------------'

        public static zenriVia.Application.DataObjects.TestStep[] LoadByCriteria(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            zenriVia.Application.DataObjects.TestStep[] result = default(zenriVia.Application.DataObjects.TestStep[]);

            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSteps;


            // TryToParseCondition gets the caller's condition, the sorting and paging values, and
            // a blank TestStep to work from, and returns the filter text.
            string Where = Utilities.TryToParseCondition(Condition, Sorting, PageSize, PageNumber, new zenriVia.Application.DataObjects.TestStep());
            dynamic objTestSteps;
            objTestSteps = Interaction.CreateObject("lormeTro.TestSteps", "");

            Where = string.Format("({0})", Where); // the added parenthesis is to prevent any logical error in the case the string contains an OR clause

            var TestSteps = new List<zenriVia.Application.DataObjects.TestStep>();
            // Sorting goes to the component as well as to TryToParseCondition, so rows arrive in
            // that order before paging.
            dynamic recordset = objTestSteps.Load(session, Where, Sorting);

            // position cursor to the desired page. 
            if (recordset.RecordCount != 0)
            {
                // PageSize is set before the page count is read, because the count depends on it.
                // It is set only when rows exist.
                recordset.PageSize = PageSize;
                // A PageNumber beyond the last page leaves the list empty and returns an empty
                // array rather than throwing.
                if (PageNumber <= Utilities.GetPageCount(recordset))
                {
                    // With PageSize 10 and PageNumber 3, the cursor moves to the first row of page
                    // 3, which is row 21 of the sorted result.
                    recordset.AbsolutePage = PageNumber;

                    //read the records of current page
                    int iRecord = 1;
                    // The loop stops at PageSize rows or at the end of data, so the last page may
                    // hold fewer rows. For example, 25 rows with page 3 gives 5.
                    while (recordset.EOF == false & iRecord <= PageSize)
                    {
                        zenriVia.Application.DataObjects.TestStep objTestStep = new zenriVia.Application.DataObjects.TestStep();
                        dynamic states = objTestStep;
                        Utilities.FillObjectFromRS(ref states, ref recordset);
                        objTestStep = states;

                        TestSteps.Add(objTestStep);
                        // The checked increment throws on overflow instead of wrapping.
                        iRecord = checked(iRecord + 1);
                        // MoveNext must follow every fill, or the loop would keep reading the same
                        // row.
                        recordset.MoveNext();
                    }
                }
            }
            // The result is never null: if no rows match, it is a zero-length array.
            result = TestSteps.ToArray();
            return result;
        }


        //-----------------------------------------------------------------------------'
        //	    The method Update is used to update a TestStep using the passed in TestStep values
        //-----------------------------------------------------------------------------'
        //	Params:   AuthenticationData       - structure containing non-biz object information
        //            TestStep         - TestStep containing the updated fields values
        //            SendEmailAlert   - whether an email alert may be sent
        //Returns:    None
        //-----------------------------------------------------------------------------'

        public static void Update(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, zenriVia.Application.DataObjects.TestStep TestStep, bool SendEmailAlert)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSteps;
            // Unlike the other methods, Update also sets NotesEntityCode and FormName in the
            // session.
            session["NotesEntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSteps;
            session["FormName"] = zenriVia.Application.My.Resources.EntityNames.TestSteps;

            if ((SendEmailAlert == false))
            {
                session["Email"] = null;
            }

            // A TestStepId of 0 makes Update return silently, without reading or writing anything.
            int TestStepId = TestStep.TestStepId;
            if (TestStepId != 0)
            {
                dynamic objTestStep;
                objTestStep = Interaction.CreateObject("lormeTro.TestSteps", "");

                // GetForUpdate returns the existing row as a recordset, which is edited in place
                // and then passed back to the component's Update.
                dynamic recordset = objTestStep.GetForUpdate(session, TestStepId);


                if (recordset.EOF == false)
                {
                    // All six fields are overwritten from the argument, so a caller must supply
                    // every value. An empty IsStoppedOnFail is written as given, with no "N"
                    // default as in Add.
                    recordset["TestId"].value = TestStep.TestId;
                    recordset["Seq"].value = TestStep.Seq;
                    recordset["IsStoppedOnFail"].value = TestStep.IsStoppedOnFail;
                    recordset["Step"].value = TestStep.Step;
                    recordset["ExpectedResult"].value = TestStep.ExpectedResult;
                    recordset["ScriptSourceId"].value = TestStep.ScriptSourceId;

                    // ValidateRecordset runs on the edited recordset before the component writes
                    // it.
                    Utilities.ValidateRecordset(session, ref recordset);
                    objTestStep.Update(session, recordset, SendEmailAlert);
                }
                else
                {
                    // A missing row here raises zenriViaException with an invalid-id message, not
                    // the LoadException that Load and Delete use.
                    throw (new zenriVia.Application.Exceptions.zenriViaException(zenriVia.Application.My.Resources.MessageStrings.InvalidTestStepId));
                }
            }

        }


        //-----------------------------------------------------------------------------'
        //	    The method Delete is used to delete an TestStep
        //-----------------------------------------------------------------------------'
        //	Params:   AuthenticationData       - structure containing non-biz object information
        //            TestStepId       - int Value identifying the TestStep to be deleted
        //Returns:    None
        //-----------------------------------------------------------------------------'

        public static void Delete(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, int TestStepId)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = zenriVia.Application.My.Resources.EntityNames.TestSteps;


            // As in Update, an id of 0 is a no-op.
            if ((TestStepId != 0))
            {
                dynamic objTestStep;
                objTestStep = Interaction.CreateObject("lormeTro.TestSteps", "");

                string Where = string.Format("TestStepId={0}", TestStepId);
                // The row is loaded first only to confirm it exists. The component's Delete is
                // then called with the id, not with the recordset.
                dynamic recordset = objTestStep.Load(session, Where);

                if ((recordset.EOF == false))
                {
                    objTestStep.Delete(session, TestStepId);
                }
                else
                {
                    throw (new zenriVia.Application.Exceptions.LoadException(string.Format(zenriVia.Application.My.Resources.MessageStrings.NotFoundMessage, "TestStep")));
                }
            }

        }


        //-----------------------------------------------------------------------------'
        //	    The method UpdateFields is used to update selected fields for an TestStep
        //-----------------------------------------------------------------------------'
        //	Params:   AppCode          - alpha code for the application
        //            TestStep         - Object containing information for the TestStep being updated
        //            FieldsNames      - Collection of strings containing the names of the fields to be updated
        //Returns:    None
        //-----------------------------------------------------------------------------'

        public static void UpdateFields(string AppCode, zenriVia.Application.DataObjects.TestStepForUpdate TestStep, List<string> FieldsNames)
        {
            // UpdateFields takes an application code instead of AuthenticationData and builds no
            // session here. It passes the table name "TestSteps", the key column "TestStepId" and
            // the key value, and leaves the work to Utilities.UpdateEntityFields.
            Utilities.UpdateEntityFields(AppCode, TestStep, FieldsNames, "TestSteps", "TestStepId", TestStep.TestStepId);
        }

    }
}
