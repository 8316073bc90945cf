/*
 * Exposes a SOAP web service through which a client updates chosen fields of many record kinds,
 * such as test cases, bugs, notes, attachments, tests and test runs. A client first calls
 * GetAuthKeyString, which checks the user and stores a fresh key string as a user preference under
 * a code built from the project and user ids. Each update call checks the user again and requires
 * a string equal to that stored key after HashFromKeyString. It then deletes the stored key, wraps
 * the incoming data object in its matching ForUpdate type and passes it with the field names to
 * that kind's manager. Every public method brackets its work with a Profiler and turns any
 * exception into the one built by SoapExceptionGenerator.
 */
namespace zenriVia {
    using System;


    using System.Web.Services;
    using zenriVia.Application.DataObjects;
    using System.Collections.Generic;
    using zenriVia.Application.ManagementObjects;
    using zenriVia.Application.My.Resources;
    using zenriVia.Application.zenriViaProfiler;
    using zenriVia.Application.Exceptions;

    using zenriVia.AppCode;
    
    
    /// <remarks/>
    [System.Web.Services.WebServiceAttribute(Namespace="http://www.vendor.example/")]
    [System.Web.Services.WebServiceBindingAttribute(ConformsTo=System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class ServiceForUpdate : System.Web.Services.WebService {
        
        /// <remarks/>
        public ServiceForUpdate() {
        }
        
        /// <summary>
        /// Builds the preference code for one project and user; ProjId 7 and UserId 42 give
        /// "WebService-AuthKeyString-7-42". GetAuthKeyString uses it to store a key and
        /// CheckAuthKeyString uses it to read and delete it. The two calls agree only while this
        /// format and the ids on AuthenticationData stay the same between them.
        /// </summary>
        private string AuthKeyStringCode(zenriVia.Application.DataObjects.AuthenticationData authData)
        {
            return "WebService-AuthKeyString-" + authData.ProjId.ToString() + "-" + authData.UserId.ToString();
        }
        
        /// <summary>
        /// Checks the key string sent with an update and, on a match, removes the stored key. The
        /// same AuthenticationException message is thrown when the sent string is null or empty,
        /// when no key is stored for this project and user, and when the strings differ, so a
        /// caller cannot tell these cases apart.
        /// </summary>
        private void CheckAuthKeyString(AuthenticationData AuthenticationData, string AuthKeyString)
        {
            // Rejecting an empty or null string here means the preference store is not read for a
            // request that carries no key.
            if (string.IsNullOrEmpty(AuthKeyString))
            {
                throw new AuthenticationException(MessageStrings.InvalidAuthKeyString);
            }
        
            // Reads the key that GetAuthKeyString stored for this project and user. A null or
            // empty result means no key was issued, or the last one has already been used.
            string key = PreferenceManager.GetUserPreferenceByCode(AuthenticationData, AuthKeyStringCode(AuthenticationData));
            // The client must send HashFromKeyString applied to the issued key, not the issued key
            // itself. CompareOrdinal compares char by char, so any difference in case or culture
            // counts as a mismatch.
            if (string.IsNullOrEmpty(key) || string.CompareOrdinal(AuthKeyString, lorbevelKeyString.KeyString.HashFromKeyString(key)) != 0)
            {
                throw new AuthenticationException(MessageStrings.InvalidAuthKeyString);
            }
        
            //Remove used key
            string code = AuthKeyStringCode(AuthenticationData);
            // The key is deleted only after a match and before the caller runs its update, so a
            // used key is not accepted again, and a later failure in the update still leaves it
            // spent. A failed check leaves the stored key in place. Both arguments are passed by
            // ref, so a change the callee makes reaches only this method's parameter and the local
            // code, never the caller's variable.
            PreferenceManager.DeleteUserPreferenceByCode(ref AuthenticationData, ref code);
        }
        
        /// <summary>
        /// Every public method calls this first. AuthenticateUser must return true or
        /// AuthenticationException with the InvalidUser message is thrown. Only then are trial and
        /// license checked for the application code and department on the same AuthenticationData.
        /// </summary>
        private void CheckUser(AuthenticationData AuthenticationData)
        {
            if (!PersonManager.AuthenticateUser(AuthenticationData))
            {
                throw new AuthenticationException(MessageStrings.InvalidUser);
            }
        
            // Nothing reads a result here, so a failed trial or license check can stop the call
            // only by throwing.
            PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);
        }

        /// <summary>
        /// Issues a new key string, which the client must pass through HashFromKeyString and send
        /// with one later update call. Only CheckUser guards this method, so no key is needed to
        /// get a key.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public string GetAuthKeyString(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData)
        {
            // The outer try catches every exception from the body, including
            // AuthenticationException from CheckUser, and throws in its place the exception that
            // SoapExceptionGenerator returns for the operation name given.
            try
            {
                // The profiler is built before the inner try, so if its constructor throws, Finish
                // is not reached, but the outer catch still wraps the error.
                Profiler profiler = new Profiler("ServiceForUpdate.GetAuthKeyString", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    // Start is reached only after the user check passes. If CheckUser throws, the
                    // finally block still calls Finish on a profiler that was never started.
                    profiler.Start();
                    string keyString = lorbevelKeyString.KeyString.GenerateKeyString();
                    // Storing under the code from AuthKeyStringCode lets CheckAuthKeyString find
                    // this key later for the same project and user. What happens to a key already
                    // pending under that code depends on AddUserPreference.
                    PreferenceManager.AddUserPreference(AuthenticationData, AuthKeyStringCode(AuthenticationData), keyString);
                    // The raw key goes back to the client, while update calls compare the client's
                    // string against the stored key after hashing.
                    return keyString;
                }
                finally
                {
                    // Finish runs on success and on failure, before the outer catch sees any
                    // exception.
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "GetAuthKeyString");
            }
        }

        /// <summary>
        /// Updates the test case fields named in FieldsNames. CheckUser runs first, then
        /// CheckAuthKeyString, which deletes the stored key, and only then the update itself.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void TestCase_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.TestCase TestCase, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.TestCase_UpdateFields", AuthenticationData);
                try
                {
                    // The user is authenticated before the key check, so a request from an unknown
                    // user fails without deleting the stored key.
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    // The received TestCase is wrapped in TestCaseForUpdate because that is the
                    // type TestCaseManager.UpdateFields takes.
                    TestCaseForUpdate TestCaseForUpdate = new TestCaseForUpdate(TestCase);
                    // The names are copied into a new List. A null FieldsNames makes the List
                    // constructor throw ArgumentNullException, and the outer catch wraps it like
                    // any other failure. An empty array still reaches UpdateFields as an empty
                    // list.
                    TestCaseManager.UpdateFields(AuthenticationData.AppCode, TestCaseForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                // The operation name passed here matches the method name and identifies this call
                // in the generated SOAP exception.
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "TestCase_UpdateFields");
            }
        }

        /// <summary>
        /// Bug variant of the update sequence, using BugForUpdate and BugManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void Bug_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.Bug Bug, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.Bug_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    // A wrong or already used key stops the call here, before any bug data reaches
                    // BugManager.
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    BugForUpdate BugForUpdate = new BugForUpdate(Bug);
                    // How the names select values from the wrapped Bug is left to BugManager.
                    BugManager.UpdateFields(AuthenticationData.AppCode, BugForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "Bug_UpdateFields");
            }
        }

        /// <summary>
        /// Notes variant: the same checks in the same order, then NotesManager receives a
        /// NotesForUpdate wrapper and the field list.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void Notes_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.Notes Notes, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.Notes_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    // Both checks have passed and the stored key is already gone. If the update
                    // below fails, the client needs a new key from GetAuthKeyString before it can
                    // retry.
                    profiler.Start();
                    NotesForUpdate NotesForUpdate = new NotesForUpdate(Notes);
                    NotesManager.UpdateFields(AuthenticationData.AppCode, NotesForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "Notes_UpdateFields");
            }
        }

        /// <summary>
        /// Attachment variant of the update sequence, using AttachmentForUpdate and
        /// AttachmentManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void Attachment_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.Attachment Attachment, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.Attachment_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    AttachmentForUpdate AttachmentForUpdate = new AttachmentForUpdate(Attachment);
                    // Each record kind has its own manager, and each UpdateFields takes the same
                    // three arguments: application code, wrapper and field list.
                    AttachmentManager.UpdateFields(AuthenticationData.AppCode, AttachmentForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "Attachment_UpdateFields");
            }
        }

        /// <summary>
        /// Contact variant of the update sequence, using ContactForUpdate and ContactManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void Contact_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.Contact Contact, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.Contact_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    // The key is consumed here, so this call and any other update call for the
                    // same project and user cannot share one key.
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    ContactForUpdate ContactForUpdate = new ContactForUpdate(Contact);
                    ContactManager.UpdateFields(AuthenticationData.AppCode, ContactForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                // Any error, whether from the checks or from ContactManager, reaches the client
                // only in the form SoapExceptionGenerator gives it.
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "Contact_UpdateFields");
            }
        }

        /// <summary>
        /// FunctionalSpec variant of the update sequence, using FunctionalSpecForUpdate and
        /// FunctionalSpecManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void FunctionalSpec_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.FunctionalSpec FunctionalSpec, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.FunctionalSpec_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    FunctionalSpecForUpdate FunctionalSpecForUpdate = new FunctionalSpecForUpdate(FunctionalSpec);
                    // The application code comes from AuthenticationData, not from the
                    // FunctionalSpec being updated.
                    FunctionalSpecManager.UpdateFields(AuthenticationData.AppCode, FunctionalSpecForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "FunctionalSpec_UpdateFields");
            }
        }

        /// <summary>
        /// ProjectPlanTask variant, kept apart from ProjectTask with its own wrapper and manager
        /// types.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void ProjectPlanTask_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.ProjectPlanTask ProjectPlanTask, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.ProjectPlanTask_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    ProjectPlanTaskForUpdate ProjectPlanTaskForUpdate = new ProjectPlanTaskForUpdate(ProjectPlanTask);
                    ProjectPlanTaskManager.UpdateFields(AuthenticationData.AppCode, ProjectPlanTaskForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "ProjectPlanTask_UpdateFields");
            }
        }

        /// <summary>
        /// ProjectTask variant, using ProjectTaskForUpdate and ProjectTaskManager rather than the
        /// plan-task types above.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void ProjectTask_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.ProjectTask ProjectTask, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.ProjectTask_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    ProjectTaskForUpdate ProjectTaskForUpdate = new ProjectTaskForUpdate(ProjectTask);
                    ProjectTaskManager.UpdateFields(AuthenticationData.AppCode, ProjectTaskForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "ProjectTask_UpdateFields");
            }
        }

        /// <summary>
        /// TraceabilityLink variant of the update sequence, using TraceabilityLinkForUpdate and
        /// TraceabilityLinkManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void TraceabilityLink_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.TraceabilityLink TraceabilityLink, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.TraceabilityLink_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    TraceabilityLinkForUpdate TraceabilityLinkForUpdate = new TraceabilityLinkForUpdate(TraceabilityLink);
                    TraceabilityLinkManager.UpdateFields(AuthenticationData.AppCode, TraceabilityLinkForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "TraceabilityLink_UpdateFields");
            }
        }

        /// <summary>
        /// User variant: the checks use the caller's AuthenticationData, not the User record being
        /// changed, so the caller and the target can be different users.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void User_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.User User, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.User_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    UserForUpdate UserForUpdate = new UserForUpdate(User);
                    // UserManager receives the application code of the caller, together with the
                    // wrapped User and the field list.
                    UserManager.UpdateFields(AuthenticationData.AppCode, UserForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "User_UpdateFields");
            }
        }

        /// <summary>
        /// SCMChangeListFile variant. Unlike most variants, its manager is SCMManager, not a type
        /// named after the record.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void SCMChangeListFile_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.SCMChangeListFile SCMChangeListFile, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.SCMChangeListFile_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    SCMChangeListFileForUpdate SCMChangeListFileForUpdate = new SCMChangeListFileForUpdate(SCMChangeListFile);
                    // SCMManager handles the file records, while change lists themselves go to
                    // SCMChangeListManager in the next method.
                    SCMManager.UpdateFields(AuthenticationData.AppCode, SCMChangeListFileForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "SCMChangeListFile_UpdateFields");
            }
        }

        /// <summary>
        /// SCMChangeList variant, using SCMChangeListForUpdate and SCMChangeListManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void SCMChangeList_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.SCMChangeList SCMChangeList, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.SCMChangeList_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    SCMChangeListForUpdate SCMChangeListForUpdate = new SCMChangeListForUpdate(SCMChangeList);
                    SCMChangeListManager.UpdateFields(AuthenticationData.AppCode, SCMChangeListForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "SCMChangeList_UpdateFields");
            }
        }

        /// <summary>
        /// Test variant of the update sequence, using TestForUpdate and TestManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void Test_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.Test Test, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.Test_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    TestForUpdate TestForUpdate = new TestForUpdate(Test);
                    TestManager.UpdateFields(AuthenticationData.AppCode, TestForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "Test_UpdateFields");
            }
        }

        /// <summary>
        /// TestConfiguration variant of the update sequence, using TestConfigurationForUpdate and
        /// TestConfigurationManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void TestConfiguration_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.TestConfiguration TestConfiguration, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.TestConfiguration_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    TestConfigurationForUpdate TestConfigurationForUpdate = new TestConfigurationForUpdate(TestConfiguration);
                    TestConfigurationManager.UpdateFields(AuthenticationData.AppCode, TestConfigurationForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "TestConfiguration_UpdateFields");
            }
        }

        /// <summary>
        /// TestSet variant; the items in a set are updated separately through
        /// TestSetItem_UpdateFields.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void TestSet_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.TestSet TestSet, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.TestSet_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    TestSetForUpdate TestSetForUpdate = new TestSetForUpdate(TestSet);
                    TestSetManager.UpdateFields(AuthenticationData.AppCode, TestSetForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "TestSet_UpdateFields");
            }
        }

        /// <summary>
        /// TestSetItem variant of the update sequence, using TestSetItemForUpdate and
        /// TestSetItemManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void TestSetItem_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.TestSetItem TestSetItem, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.TestSetItem_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    TestSetItemForUpdate TestSetItemForUpdate = new TestSetItemForUpdate(TestSetItem);
                    TestSetItemManager.UpdateFields(AuthenticationData.AppCode, TestSetItemForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "TestSetItem_UpdateFields");
            }
        }

        /// <summary>
        /// TestStep variant of the update sequence, using TestStepForUpdate and TestStepManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void TestStep_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.TestStep TestStep, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.TestStep_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    TestStepForUpdate TestStepForUpdate = new TestStepForUpdate(TestStep);
                    TestStepManager.UpdateFields(AuthenticationData.AppCode, TestStepForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "TestStep_UpdateFields");
            }
        }

        /// <summary>
        /// TestRun variant of the update sequence, using TestRunForUpdate and TestRunManager.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public void TestRun_UpdateFields(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string AuthKeyString, zenriVia.Application.DataObjects.TestRun TestRun, string[] FieldsNames)
        {
            try
            {
                Profiler profiler = new Profiler("ServiceForUpdate.TestRun_UpdateFields", AuthenticationData);
                try
                {
                    CheckUser(AuthenticationData);
                    // As in every update method, the key check comes after CheckUser and before
                    // profiler.Start, so the profiler is started only for calls that passed both
                    // checks.
                    CheckAuthKeyString(AuthenticationData, AuthKeyString);
                    profiler.Start();
                    TestRunForUpdate TestRunForUpdate = new TestRunForUpdate(TestRun);
                    TestRunManager.UpdateFields(AuthenticationData.AppCode, TestRunForUpdate, new List<string>(FieldsNames));
                }
                finally
                {
                    profiler.Finish();
                }
            }
            catch (Exception ex)
            {
                // The method name is passed as a string literal, so a renamed method keeps its old
                // name here unless this literal is changed too.
                throw SoapExceptionGenerator.GetSOAPException(AuthenticationData, ex, "TestRun_UpdateFields");
            }
        }
    }
}
