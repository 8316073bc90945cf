/*
 * Exposes the application's records as ASMX SOAP operations on one class, each a thin wrapper that
 * checks the caller, times the work and hands it to a static manager or to a service object built
 * for the call. Most operations first call BasicAuthentication, which resolves an authenticator
 * from the SimpleInjector container that getContainer takes from the current HTTP application,
 * then runs the trial and license check. GetVersion, the login operations and SCMUpdate skip this
 * check, and the SCM change-list operations use PersonManager.ValidateUser instead. The work
 * usually runs between Profiler.Start and a Finish placed in a finally block. Any exception is
 * recorded with ProjectData.SetProjectError and replaced by the exception
 * SoapExceptionGenerator.GetSOAPException builds from the credentials, the error and a label
 * string. For the service-object queries, GetLimit and GetOffset turn a page size and a one-based
 * page number into a limit and a row offset.
 */
namespace zenriVia
{
    using System.ComponentModel;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using zenriVia.Application.Services.Implementations;
    using zenriVia.Application.zenriViaProfiler;
    using zenriVia.Application.ManagementObjects;
    using zenriVia.Application.DataObjects;
    using zenriVia.AppCode;

    /// <summary>
    /// The namespace URI qualifies the XML elements of every request and response, so changing it
    /// changes the WSDL contract that clients were built against. The binding attribute declares
    /// conformance with the WS-I Basic Profile 1.1, which ASP.NET takes into account when it
    /// produces the service description.
    /// </summary>
    [WebService(Namespace="http://services.example/")]
    [WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Service : WebService
    {
        /// <summary>
        /// Holds one LinksService for each Service object. ASP.NET creates a new Service instance
        /// for each request, so this instance is never shared across requests. Only the
        /// TraceabilityLinks operations use it. Other groups use static managers or build a service
        /// object on each call.
        /// </summary>
        private LinksService _linksService;
        
        /// <summary>
        /// Runs once per request before the web method is invoked. Its only job is to build the
        /// LinksService that the TraceabilityLinks operations read from _linksService.
        /// </summary>
        public Service()
        {
            _linksService = new LinksService();
        }

        /// <summary>
        /// Checks a caller's credentials for one named operation and throws when they fail. A fresh
        /// IBasicAuthenticator is resolved from the container on each call. The five credential
        /// fields are copied into an AuthData, and WebMethodName tells the authenticator which
        /// operation is being called. On success the trial and license check runs for the caller's
        /// AppCode and DeptId, and that check may throw as well. Callers invoke this inside their
        /// try block, so a failure here reaches the client through GetSOAPException like any other
        /// error. A null AuthenticationData fails with NullReferenceException when its fields are
        /// read.
        /// </summary>
        public static void BasicAuthentication(AuthenticationData AuthenticationData, string WebMethodName)
        {
            // Resolving the authenticator on every call leaves its lifetime to however the
            // container registered it. If getContainer cannot find the container, the exception it
            // throws stops authentication before any credential is read.
            var authenticator = getContainer().GetInstance<zenriVia.Interfaces.IBasicAuthenticator>();
            // The arguments follow the AuthData constructor's order: AppCode, DeptId, ProjId,
            // UserId, PassCode. Swapping two of the integer ids would still compile but would
            // check the wrong values.
            var authData = new zenriVia.Interfaces.AuthData(AuthenticationData.AppCode, AuthenticationData.DeptId, AuthenticationData.ProjId, AuthenticationData.UserId, AuthenticationData.PassCode);

            // TryAuthenticate signals rejection by returning false instead of throwing, and the
            // else branch below turns that into an exception.
            if (authenticator.TryAuthenticate(authData, WebMethodName))
            {
                // Runs only after authentication has succeeded, so the license check never acts on
                // unverified credentials. Any exception it throws propagates to the calling web
                // method unchanged.
                PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);
            }
            else
            {
                // The message text comes from the shared InvalidUser resource, the same text the
                // login and SCM operations use when they reject a caller.
                throw new zenriVia.Application.Exceptions.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
            }
        }

        /// <summary>
        /// Finds the SimpleInjector container for the request being served. It reads
        /// HttpContext.Current, casts the running HttpApplication to IContainerAccessor and asks
        /// that object for the container. Each missing link throws a plain Exception with no
        /// message. An application object of another type fails the cast with InvalidCastException
        /// instead. Because HttpContext.Current is null on a thread that carries no request, such
        /// as a background thread or a unit test, this method throws there.
        /// </summary>
        public static SimpleInjector.Container getContainer()
        {
            // HttpContext.Current is bound to the request being processed. Read it once into a
            // local so the rest of the method works on a single context.
            HttpContext current = HttpContext.Current;
            if (current == null)
            {
                throw new Exception();
            }

            // This is an explicit cast, so a null ApplicationInstance passes through to the null
            // check below. An object that does not implement IContainerAccessor throws
            // InvalidCastException here instead.
            IContainerAccessor accessor = (IContainerAccessor)current.ApplicationInstance;
            if (accessor == null)
            {
                throw new Exception();
            }

            // The accessor may hand back null when no container has been stored. That case is
            // turned into an exception here, so callers can assume a non-null result.
            SimpleInjector.Container container = accessor.getContainer();
            if (container == null)
            {
                throw new Exception();
            }

            // Reached only after all three checks have passed, so the value returned is always a
            // container instance.
            return container;
        }

        /// <summary>
        /// Creates a new DefectsService bound to the caller's credentials each time it is called,
        /// with no caching. The Bugs operations call it after BasicAuthentication has succeeded, so
        /// the service is only ever built for a caller who passed the check.
        /// </summary>
        public static zenriVia.Application.Services.Implementations.DefectsService CreateDefectsService(AuthenticationData authData)
        {
            return new DefectsService(authData);
        }

        /// <summary>
        /// Per-call factory for the FunctionalSpecs operations, used in the same way as
        /// CreateDefectsService. It builds a new FunctionalSpecsService for the given credentials
        /// each time it is called.
        /// </summary>
        public static FunctionalSpecsService CreateFunctionalSpecsService(AuthenticationData authData)
        {
            return new FunctionalSpecsService(authData);
        }

        /// <summary>
        /// Per-call factory behind the ProjectTasks operations. It returns a new
        /// ProjectTasksService for the credentials each time, after the caller has passed
        /// BasicAuthentication.
        /// </summary>
        public static ProjectTasksService CreateProjecTasksService(AuthenticationData authData)
        {
            return new ProjectTasksService(authData);
        }

        /// <summary>
        /// Per-call factory behind the Releases operations. Each call builds its own
        /// ReleasesService from the credentials.
        /// </summary>
        public static ReleasesService CreateReleasesService(AuthenticationData authData)
        {
            return new ReleasesService(authData);
        }

        /// <summary>
        /// Per-call factory behind the Folders operations. Folders_Load, Folders_Update,
        /// Folders_Add, Folders_Delete and Folders_LoadByCriteria each obtain a separate instance
        /// from it.
        /// </summary>
        public static FoldersService CreateFoldersService(AuthenticationData authData)
        {
            return new FoldersService(authData);
        }

        /// <summary>
        /// Per-call factory behind the Tests operations. Each call builds its own TestsService for
        /// the given credentials.
        /// </summary>
        public static TestsService CreateTestsService(AuthenticationData authData)
        {
            return new TestsService(authData);
        }
        
        /// <summary>
        /// Turns a page size and a one-based page number into a row offset for the service-object
        /// LoadByCriteria calls. When both are zero the result is null, meaning no paging.
        /// Otherwise the offset is PageSize * (PageNumber - 1): size 25 and page 3 give 50, so rows
        /// 51 to 75 come back, and page 1 gives 0. Only the both-zero pair is special, so size 0
        /// with page 4 gives 0, and size 10 with page 0 gives -10. The multiplication is checked,
        /// so size 100000 with page 30000 throws OverflowException instead of wrapping, and the
        /// caller's catch reports it.
        /// </summary>
        private int? GetOffset(int PageSize, int PageNumber)
        {
            // The single & is the non-short-circuit boolean AND, so both comparisons always run.
            // The result is the same as with &&. The cast to int? lets the conditional expression
            // combine null with a number.
            return (PageSize == 0 & PageNumber == 0 ? null : (int?)checked(PageSize * (PageNumber - 1)));
        }
        
        /// <summary>
        /// Companion to GetOffset: returns the page size itself as the limit, or null when both
        /// arguments are zero. Size 25 and page 3 give 25. Callers pass this as PageSize and
        /// GetOffset's result as PageNumber, so the service receives a limit and a row offset, not
        /// a page number.
        /// </summary>
        private int? GetLimit(int PageSize, int PageNumber)
        {
            return (PageSize == 0 & PageNumber == 0 ? null : (int?)PageSize);
        }
        
        #region 'Test_Cases

        /// <summary>
        /// Loads one test case by id through the static TestCaseManager. Authentication runs before
        /// the Profiler is created, so a rejected caller is never timed. ReturnValue starts as the
        /// type's default and is returned after the try, so whatever Load returns, null included,
        /// goes back to the client unchanged.
        /// </summary>
        [WebMethod]
        public TestCase TestCases_Load(AuthenticationData AuthenticationData, int TestCaseId)
        {
            TestCase ReturnValue = default(TestCase);
            try
            {
                BasicAuthentication(AuthenticationData, "TestCases_Load");
                // The profiler is named after the class and method, and it also receives the
                // credentials, presumably to attribute the timing to the caller.
                Profiler ServiceProfiler = new Profiler("Service.TestCases_Load", AuthenticationData);
                ServiceProfiler.Start();
                // The id is passed without any range check. Rules for unknown or non-positive ids
                // belong to TestCaseManager.Load.
                ReturnValue = TestCaseManager.Load(AuthenticationData, TestCaseId);
                ServiceProfiler.Finish();
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic Err object, where code that reads
                // Err.Number or Err.Description can find it, before it is replaced by the SOAP
                // exception below.
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                // Throws whatever GetSOAPException builds from the credentials, the original error
                // and the label, not ex itself. The label is a string literal passed exactly as
                // written, here with a hyphen.
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestCases-Load");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Returns one page of test cases matching a condition. The manager receives the raw
        /// PageSize and PageNumber, without the GetLimit and GetOffset conversion used by the
        /// service-object queries, so paging follows TestCaseManager's own rules. The return
        /// statement sits inside the inner try, so the finally block finishes the profiler after
        /// the result is computed and before it reaches the client.
        /// </summary>
        [WebMethod]
        public TestCase[] TestCases_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestCase[] ReturnValue = default(TestCase[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestCases_LoadByCriteria");
                var ServiceProfiler = new Profiler("Service.Test_Cases_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // Condition is passed to the manager's strXML parameter. Named arguments bind
                    // by parameter name, so their written order does not matter.
                    ReturnValue = TestCaseManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                 strXML: Condition,
                                                                 Sorting: Sorting,
                                                                 PageSize: PageSize,
                                                                 PageNumber: PageNumber);
                    // Returning from inside a try still runs the finally block, so the profiler is
                    // finished on both the success path and the failure path.
                    return ReturnValue;
                }
                finally
                {
                    // Because it sits in a finally block, Finish also runs when LoadByCriteria
                    // throws. The exception then continues to the outer catch, which reports it.
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                // The outer catch also receives errors thrown by BasicAuthentication and by the
                // Profiler constructor. Those happen before Start is called, so nothing needs
                // finishing for them.
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Test_Cases_LoadByCriteria");
            }
        }

        /// <summary>
        /// Deletes one test case by id. As a void web method, it reports success only through the
        /// absence of a SOAP fault. Any failure from the manager comes back as the generated SOAP
        /// exception.
        /// </summary>
        [WebMethod]
        public void TestCases_Delete(AuthenticationData AuthenticationData, int TestCaseId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestCases_Delete");
                var ServiceProfiler = new Profiler("Service.TestCases_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The call is wrapped in its own try/finally, so the timing is closed even
                    // when the delete fails, for example when the manager rejects the id.
                    TestCaseManager.Delete(AuthenticationData: AuthenticationData,
                                           TestCaseId: TestCaseId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestCases_Delete");
            }
        }
        
        

        /// <summary>
        /// Finds test cases by an automation script UNC path string, which is passed to the manager
        /// unchanged. The result is stored in ReturnValue and returned after both try blocks have
        /// completed.
        /// </summary>
        [WebMethod]
        public TestCase[] TestCases_LoadByUNC(AuthenticationData AuthenticationData, string AutomationScriptUNC)
        {
            TestCase[] ReturnValue = default(TestCase[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestCases_LoadByUNC");
                var ServiceProfiler = new Profiler("Service.TestCases_LoadByUNC", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // Any matching, normalisation or case handling of the path is done by
                    // TestCaseManager.LoadByUNC, not here.
                    ReturnValue = TestCaseManager.LoadByUNC(AuthenticationData: AuthenticationData,
                                                            AutomationScriptUNC: AutomationScriptUNC);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestCases_LoadByUNC");
            }
            return ReturnValue;
        }
        
        
        /// <summary>
        /// Saves changes to a test case. Each flag string is lower-cased and compared with "y" and
        /// "true", so "Y", "True" and "TRUE" mean true, and anything else, including "yes", "1" and
        /// the empty string, means false. A null flag string makes ToLower throw
        /// NullReferenceException, which is reported through the catch like any other error.
        /// </summary>
        [WebMethod]
        public void TestCases_Update(AuthenticationData AuthenticationData,TestCase TestCase, string SendEmailAlert, string CreateDefectUponFailedTestCase)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestCases_Update");
                Profiler ServiceProfiler = new Profiler("Service.TestCases_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // StrCmp with false as its third argument compares in binary mode, and a
                    // result of 0 means equal. ToLower has already removed case differences. The
                    // single | evaluates both comparisons. Both flags are converted before the
                    // manager is called, so a null in either string stops the update before
                    // anything is saved.
                    TestCaseManager.Update(AuthenticationData: AuthenticationData,
                                           TestCase: TestCase,
                                           SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                           CreateDefectUponFailedTestCase: StringType.StrCmp(CreateDefectUponFailedTestCase.ToLower(), "y", false) == 0 | StringType.StrCmp(CreateDefectUponFailedTestCase.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestCases_Update");
            }
        }

        /// <summary>
        /// Creates a test case and returns the id produced by the manager. NewNotes is passed
        /// through as it is, and both flag strings follow the "y"/"true" rule described for
        /// TestCases_Update. ReturnValue starts at 0 and is returned after the try, but every
        /// failure throws, so a 0 reaches the client only if the manager itself returns 0.
        /// </summary>
        [WebMethod]
        public int TestCases_Add(AuthenticationData AuthenticationData, TestCase TestCase, string SendEmailAlert, string CreateDefectUponFailedTestCase, string NewNotes)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "TestCases_Add");
                Profiler ServiceProfiler = new Profiler("Service.TestCases_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // CreateDefectUponFailedTestCase is converted with the same lower-cased
                    // comparison as SendEmailAlert, so a client sending "Y" for one and "yes" for
                    // the other gets true and false.
                    ReturnValue = TestCaseManager.Add(AuthenticationData: AuthenticationData,
                                                      TestCase: TestCase,
                                                      SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                      CreateDefectUponFailedTestCase: StringType.StrCmp(CreateDefectUponFailedTestCase.ToLower(), "y", false) == 0 | StringType.StrCmp(CreateDefectUponFailedTestCase.ToLower(), "true", false) == 0,
                                                      NewNotes: NewNotes);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestCases_Add");
            }
            return ReturnValue;
        }
        #endregion


        #region 'Audits
        /// <summary>
        /// Writes one audit record through AuditManager and returns nothing. Validation of the
        /// Audit object is left to the manager.
        /// </summary>
        [WebMethod]
        public void Audits_Add(AuthenticationData AuthenticationData, Audit Audit)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Audits_Add");
                Profiler ServiceProfiler = new Profiler("Service.Audits_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The audit object is passed through unchanged. No field is filled in from the
                    // credentials at this layer.
                    AuditManager.Add(AuthenticationData: AuthenticationData,
                                     Audit: Audit);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Audits_Add");
            }
        }

        /// <summary>
        /// Reads audit records for an entity code, using the caller's Where and OrderBy strings
        /// exactly as sent and always requesting every field. The list comes back as the manager
        /// built it.
        /// </summary>
        [WebMethod]
        public System.Collections.Generic.List<Audit> Audits_LoadElevated(AuthenticationData AuthenticationData, string EntityCode, string Where, string OrderBy)
        {
            System.Collections.Generic.List<Audit> ReturnValue = default(System.Collections.Generic.List<Audit>);
            try
            {
                BasicAuthentication(AuthenticationData, "Audits_LoadElevated");
                Profiler ServiceProfiler = new Profiler("Service.Audits_LoadElevated", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // Fields is fixed to "*", so a client cannot narrow the set of columns. Only
                    // the entity code, filter and ordering come from the request.
                    ReturnValue = AuditManager.Load(AuthenticationData: AuthenticationData,
                                                    EntityCode: EntityCode,
                                                    Fields: "*",
                                                    Where: Where,
                                                    OrderBy: OrderBy);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Audits_LoadElevated");
            }
        }

        #endregion

        
        #region 'Note
        /// <summary>
        /// Adds a note and returns the manager's integer result. The web parameter named Notes is
        /// passed to the manager's parameter named note.
        /// </summary>
        [WebMethod]
        public int Notes_Add(AuthenticationData AuthenticationData, Notes Notes)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "Notes_Add");
                Profiler ServiceProfiler = new Profiler("Service.Notes_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The return statement inside the inner try hands back the manager's value
                    // once the finally block has finished the profiler.
                    ReturnValue = NotesManager.Add(AuthenticationData: AuthenticationData,
                                                   note: Notes);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Notes_Add");
            }
        }

        /// <summary>
        /// Lists the notes attached to one record, identified by an entity code together with that
        /// record's id, FKId. Both values go to NotesManager.GetNotesList unchanged.
        /// </summary>
        [WebMethod]
        public Notes[] Notes_GetList(AuthenticationData AuthenticationData, string EntityCode, int FKId)
        {
            Notes[] ReturnValue = default(Notes[]);
            try
            {
                BasicAuthentication(AuthenticationData, "Notes_GetList");
                Profiler ServiceProfiler = new Profiler("Service.Notes_GetList", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = NotesManager.GetNotesList(AuthenticationData: AuthenticationData,
                                                            EntityCode: EntityCode,
                                                            FKId: FKId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Notes_GetList");
            }
        }

        /// <summary>
        /// Loads one note, identified by an entity code together with the note id, so the same id
        /// under another entity code may address a different note.
        /// </summary>
        [WebMethod]
        public Notes Notes_Get(AuthenticationData AuthenticationData, string EntityCode, int NoteId)
        {
            Notes ReturnValue = default(Notes);
            try
            {
                BasicAuthentication(AuthenticationData, "Notes_Get");
                Profiler ServiceProfiler = new Profiler("Service.Notes_Get", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = NotesManager.GetNote(AuthenticationData: AuthenticationData,
                                                       EntityCode: EntityCode,
                                                       NoteId: NoteId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Notes_Get");
            }
        }

        /// <summary>
        /// Updates a note and returns the Notes object that UpdateNote gives back, not the one the
        /// client sent. Clients should use the returned copy.
        /// </summary>
        [WebMethod]
        public Notes Notes_Update(AuthenticationData AuthenticationData, Notes Note)
        {
            Notes ReturnValue = default(Notes);
            try
            {
                BasicAuthentication(AuthenticationData, "Notes_Update");
                Profiler ServiceProfiler = new Profiler("Service.Notes_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = NotesManager.UpdateNote(AuthenticationData: AuthenticationData,
                                                          Note: Note);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Notes_Update");
            }
        }

        /// <summary>
        /// Deletes one note chosen by entity code and id. This operation creates no Profiler, so
        /// its duration is not recorded, but errors are reported in the same way as elsewhere.
        /// </summary>
        [WebMethod]
        public void Notes_Delete(AuthenticationData AuthenticationData, string EntityCode, int NoteId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Notes_Delete");
                // The manager is called immediately after authentication, and its exceptions go
                // straight to the catch block.
                NotesManager.DeleteNote(AuthenticationData: AuthenticationData,
                                        EntityCode: EntityCode,
                                        NoteId: NoteId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Notes_Delete");
            }
        }
        #endregion

        
        #region 'DbLogs
        /// <summary>
        /// Stores one database log entry through DbLogManager on behalf of the authenticated
        /// caller.
        /// </summary>
        [WebMethod]
        public void DbLogs_Add(AuthenticationData AuthenticationData, DbLog DbLog)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "DbLogs_Add");
                var ServiceProfiler = new Profiler("Service.DbLogs_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The DbLog object is forwarded unchanged. Nothing is returned, so the client
                    // learns only whether the call faulted.
                    DbLogManager.Add(AuthenticationData: AuthenticationData,
                                     DbLog: DbLog);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "DbLogs_Add");
            }
        }
        #endregion

        
        #region 'PerfLogs
        /// <summary>
        /// Stores one performance log entry through PerfLogManager. This call is itself wrapped by
        /// the Profiler, like the other operations.
        /// </summary>
        [WebMethod]
        public void PerfLogs_Add(AuthenticationData AuthenticationData, PerfLog PerfLog)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "PerfLogs_Add");
                var ServiceProfiler = new Profiler("Service.PerfLogs_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    PerfLogManager.Add(AuthenticationData: AuthenticationData,
                                       PerfLog: PerfLog);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "PerfLogs_Add");
            }
        }
        #endregion

        
        #region 'Users
        /// <summary>
        /// Adds a user record and returns the integer result from UserManager.Add.
        /// </summary>
        [WebMethod]
        public int User_Add(AuthenticationData AuthenticationData, User User)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "User_Add");
                var ServiceProfiler = new Profiler("Service.User_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The User object is forwarded unchanged, and any duplicate or format checks
                    // happen inside UserManager.
                    ReturnValue = UserManager.Add(AuthenticationData: AuthenticationData,
                                                  User: User);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "User_Add");
            }
        }

        /// <summary>
        /// Looks up a user id by e-mail address. Case handling and the result for an address that
        /// does not exist belong to UserManager.GetIdByEmail. This method only passes its value
        /// through.
        /// </summary>
        [WebMethod]
        public int User_GetIdByEmail(AuthenticationData AuthenticationData, string Email)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "User_GetIdByEmail");
                var ServiceProfiler = new Profiler("Service.User_GetIdByEmail", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = UserManager.GetIdByEmail(AuthenticationData: AuthenticationData,
                                                            Email: Email);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "User_GetIdByEmail");
            }
        }
        
        
        /// <summary>
        /// The reverse of User_GetIdByEmail: returns the e-mail address stored for a user id.
        /// ReturnValue starts as null, but it is always overwritten before it is returned.
        /// </summary>
        [WebMethod]
        public string User_GetEmailById(AuthenticationData AuthenticationData, int UserId)
        {
            string ReturnValue = null;
            try
            {
                BasicAuthentication(AuthenticationData, "User_GetEmailById");
                var ServiceProfiler = new Profiler("Service.User_GetEmailById", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = UserManager.GetEmailById(AuthenticationData: AuthenticationData,
                                                           UserId: UserId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "User_GetEmailById");
            }
        }
        
        
        /// <summary>
        /// Lists the users for the project identified by the caller's credentials, which are the
        /// only input. The parameter is named authData, and ASMX uses parameter names as XML
        /// element names, so this request carries an authData element where the other operations
        /// use AuthenticationData.
        /// </summary>
        [WebMethod]
        public System.Collections.Generic.List<User> User_GetByProject(AuthenticationData authData)
        {
            System.Collections.Generic.List<User> ReturnValue = null;
            try
            {
                BasicAuthentication(authData, "User_GetByProject");
                var ServiceProfiler = new Profiler("Service.User_GetByProject", authData);
                ServiceProfiler.Start();
                try
                {
                    // GetByProject receives only the credentials. Which project's users are
                    // returned follows from the values the caller put in them.
                    ReturnValue = UserManager.GetByProject(authData: authData);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(authData, ServerException, "User_GetByProject");
            }
        }
        #endregion

        #region 'SendEmail
        /// <summary>
        /// Sends an e-mail through EmailManager using the caller's From, To, CC, Subject and body
        /// strings, all passed as given. Address checks and delivery are handled by the manager.
        /// </summary>
        [WebMethod]
        public void SendEmail(AuthenticationData AuthenticationData, string From, string To, string CC, string Subject, string EmailBody)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "SendEmail");
                Profiler ServiceProfiler = new Profiler("Service.SendEmail", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The whole send is timed, so the profiler's duration includes any time
                    // EmailManager spends delivering the message before it returns.
                    EmailManager.SendEmail(AuthenticationData: AuthenticationData,
                                           From: From,
                                           To: To,
                                           CC: CC,
                                           Subject: Subject,
                                           EmailBody: EmailBody);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SendEmail");
            }
        }
        #endregion

        
        #region 'Logininfo
        /// <summary>
        /// Logs a user in by e-mail and password and returns that user's LoginInfo. The caller has
        /// no credentials yet, so BasicAuthentication is not called. Instead, an AuthenticationData
        /// holding only AppCode is built for the Profiler and for GetSOAPException. A LoginInfo
        /// whose DeptId, ProjId or UserId is 0 is treated as a failed login. Otherwise the trial
        /// and license check runs for the department that was returned.
        /// </summary>
        [WebMethod]
        public LoginInfo GetLoginInfo(string AppCode, string Email,  string Password )
        {
            // Only AppCode is set on this object. The other fields keep their default values,
            // which is all the profiler and the error path get to see.
            AuthenticationData AuthenticationData = new AuthenticationData();
            AuthenticationData.AppCode = AppCode;
            LoginInfo ReturnValue;
            try
            {
                // The profiler name uses the prefix UserLogininfoService, not Service, so the
                // timing is recorded under a different name from the other operations.
                var ServiceProfiler = new Profiler("UserLogininfoService.GetLoginInfo", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // EntityCode is the empty string here. GetLoginInfoByEntity passes the
                    // caller's value to the same manager method.
                    ReturnValue = PersonManager.GetLoginInfo(AppCode: AppCode,
                                                             Email: Email,
                                                             Password: Password,
                                                             EntityCode: "");
                    // A 0 in any one of the three ids rejects the login, and the single |
                    // evaluates all three. A null LoginInfo would throw NullReferenceException
                    // here, and that too is reported as a fault.
                    if (ReturnValue.DeptId == 0 | ReturnValue.ProjId == 0 | ReturnValue.UserId == 0)
                    {
                        // This is thrown inside the inner try, so the finally block finishes the
                        // profiler before the outer catch wraps the error.
                        throw new zenriVia.Application.Exceptions.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                    }
                    else
                    {
                        // The license is checked against the DeptId from the login result, not
                        // from the partly filled AuthenticationData, which carries no department.
                        PersonManager.CheckTrialAndLicense(AppCode: AppCode,
                                                           DeptId: ReturnValue.DeptId);
                        // The LoginInfo is returned only after the ids have been checked and the
                        // license check has passed.
                        return ReturnValue;
                    }
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                // The label "GetLogininfo" differs in letter case from the method name and is
                // passed exactly as written.
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "GetLogininfo");
            }
        }
        /// <summary>
        /// Same login flow as GetLoginInfo, except that the caller's EntityCode reaches
        /// PersonManager.GetLoginInfo. The zero-id rejection and the license check are identical.
        /// AppCode is assigned inside the try here. The profiler name again uses the
        /// UserLogininfoService prefix.
        /// </summary>
        [WebMethod]
        public LoginInfo GetLoginInfoByEntity(string AppCode, string Email, string Password, string EntityCode)
        {
            AuthenticationData AuthenticationData = new AuthenticationData();
            LoginInfo ReturnValue;
            try
            {
                AuthenticationData.AppCode = AppCode;
                var ServiceProfiler = new Profiler("UserLogininfoService.GetLoginInfoByEntity", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = PersonManager.GetLoginInfo(AppCode: AppCode,
                                                             Email: Email,
                                                             Password: Password,
                                                             EntityCode: EntityCode);
                    // The same rule as GetLoginInfo: a 0 in any of DeptId, ProjId or UserId means
                    // the credentials did not resolve to a usable login.
                    if (ReturnValue.DeptId == 0 | ReturnValue.ProjId == 0 | ReturnValue.UserId == 0)
                    {
                        throw new zenriVia.Application.Exceptions.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                    }
                    else
                    {
                        // The trial and license check uses the DeptId returned by the login, not
                        // any value supplied by the client.
                        PersonManager.CheckTrialAndLicense(AppCode: AppCode,
                                                           DeptId: ReturnValue.DeptId);
                        return ReturnValue;
                    }
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "GetLoginInfoByEntity");
            }
        }

        #endregion

        
        #region 'Bugs
        /// <summary>
        /// Loads one bug through a DefectsService built for this call. The Bugs operations create
        /// no Profiler, so none of them is timed at this layer.
        /// </summary>
        [WebMethod]
        public Bug Bugs_Load(AuthenticationData AuthenticationData, int BugId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Bugs_Load");
                // The service is created only after BasicAuthentication has succeeded. The result
                // of LoadById is returned directly, with no local copy.
                return CreateDefectsService(AuthenticationData).LoadById(EntityId: BugId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Bugs_Load");
            }
        }

        /// <summary>
        /// Updates a bug. SendEmailAlert is converted by the lower-cased "y"/"true" comparison, and
        /// a null string makes ToLower throw before the service is called.
        /// </summary>
        [WebMethod]
        public void Bugs_Update(AuthenticationData AuthenticationData, Bug Bug, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Bugs_Update");
                // The service object is created, used once and then discarded, so no state
                // survives from one Bugs call to the next.
                CreateDefectsService(AuthenticationData).Update(Bug: Bug,
                                                                     SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Bugs_Update");
            }
        }

        /// <summary>
        /// Returns the list of bug status names that DefectsService provides. Apart from the
        /// credentials, the call takes no input.
        /// </summary>
        [WebMethod]
        public System.Collections.Generic.List<string> Bugs_GetStatuses(AuthenticationData AuthenticationData)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Bugs_GetStatuses");
                return CreateDefectsService(AuthenticationData).GetStatuses();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Bugs_GetStatuses");
            }
        }
        
        /// <summary>
        /// Creates a bug and returns the id from the service. Unlike the other operations that take
        /// a flag string, this one accepts a null SendEmailAlert and treats it as false. Note the
        /// parameter order: NewNotes comes before SendEmailAlert here, while the FunctionalSpecs,
        /// ProjectTasks and Releases add operations take them the other way round.
        /// </summary>
        [WebMethod]
        public int Bugs_Add(AuthenticationData AuthenticationData, Bug Bug, string NewNotes, string SendEmailAlert)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "Bugs_Add");
                DefectsService DefectsService = CreateDefectsService(AuthenticationData);
                // The | operator binds more tightly than &&, so this reads as SendEmailAlert !=
                // null && (isY | isTrue). The null test runs first and && short-circuits, so
                // ToLower is never called on null. For example, "True" gives true, "no" gives
                // false and null gives false.
                bool SendEmailAlertBoolean = SendEmailAlert != null && StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0;
                // The converted flag and the notes are passed by name, so the order of the web
                // method's parameters does not affect what the service receives.
                ReturnValue = DefectsService.Add(Bug: Bug,
                                                      SendEmailAlert: SendEmailAlertBoolean,
                                                      NewNotes: NewNotes);
                return ReturnValue;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Bugs_Add");
            }
        }

        /// <summary>
        /// Deletes one bug by id through a fresh DefectsService. The web parameter BugId is passed
        /// to the service's EntityId parameter.
        /// </summary>
        [WebMethod]
        public void Bugs_Delete(AuthenticationData AuthenticationData, int BugId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Bugs_Delete");
                CreateDefectsService(AuthenticationData).Delete(EntityId: BugId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Bugs_Delete");
            }
        }

        /// <summary>
        /// Returns one page of bugs. Instead of the raw page values, the service receives a limit
        /// and a row offset from GetLimit and GetOffset: size 10 and page 2 become limit 10 and
        /// offset 10, while size 0 and page 0 become null and null, meaning no paging. Only the
        /// Items of the query result are returned, so anything else on the result object stays on
        /// the server.
        /// </summary>
        [WebMethod]
        public Bug[] Bugs_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Bugs_LoadByCriteria");
                // The argument names are misleading here: PageSize receives the limit and
                // PageNumber receives the row offset. For size 20 and page 4, the service gets 20
                // and 60.
                return CreateDefectsService(AuthenticationData).LoadByCriteria(Condition: Condition,
                                                                                    Sorting: Sorting,
                                                                                    PageSize: GetLimit(PageSize, PageNumber),
                                                                                    PageNumber: GetOffset(PageSize, PageNumber)).Items;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Bugs_LoadByCriteria");
            }
        }
        #endregion

        
        #region 'FunctionalSpecs
        /// <summary>
        /// Loads one functional spec through a FunctionalSpecsService built for this call. Like the
        /// Bugs group, this operation creates no Profiler.
        /// </summary>
        [WebMethod]
        public FunctionalSpec FunctionalSpecs_Load(AuthenticationData AuthenticationData, int FunctionalSpecId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "FunctionalSpecs_Load");
                return CreateFunctionalSpecsService(AuthenticationData).LoadById(EntityId: FunctionalSpecId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "FunctionalSpecs_Load");
            }
        }

        /// <summary>
        /// Returns one page of functional specs, using the same limit-and-offset conversion as
        /// Bugs_LoadByCriteria, and only the Items of the result. Size 15 and page 1 give limit 15
        /// and offset 0.
        /// </summary>
        [WebMethod]
        public FunctionalSpec[] FunctionalSpecs_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "FunctionalSpecs_LoadByCriteria");
                // The result's Items property is read after the query returns. If the service
                // returned null instead of a result object, this line would throw
                // NullReferenceException.
                return CreateFunctionalSpecsService(AuthenticationData).LoadByCriteria(Condition: Condition,
                                                                                                        Sorting: Sorting,
                                                                                                        PageSize: GetLimit(PageSize, PageNumber),
                                                                                                        PageNumber: GetOffset(PageSize, PageNumber)).Items;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "FunctionalSpecs_LoadByCriteria");
            }
        }
        
        /// <summary>
        /// Updates a functional spec. SendEmailAlert follows the "y"/"true" rule and must not be
        /// null, because ToLower is called on it directly.
        /// </summary>
        [WebMethod]
        public void FunctionalSpecs_Update(AuthenticationData AuthenticationData, FunctionalSpec FunctionalSpec, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "FunctionalSpecs_Update");
                CreateFunctionalSpecsService(AuthenticationData).Update(FunctionalSpec: FunctionalSpec,
                                                                                        SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "FunctionalSpecs_Update");
            }
        }
        
        /// <summary>
        /// Creates a functional spec and returns the id the service assigns. This operation takes
        /// SendEmailAlert before NewNotes, the reverse of Bugs_Add.
        /// </summary>
        [WebMethod]
        public int FunctionalSpecs_Add(AuthenticationData AuthenticationData, FunctionalSpec FunctionalSpec, string SendEmailAlert, string NewNotes)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "FunctionalSpecs_Add");
                return CreateFunctionalSpecsService(AuthenticationData).Add(FunctionalSpec: FunctionalSpec,
                                                                                            SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                                                            NewNotes: NewNotes);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "FunctionalSpecs_Add");
            }
        }
        
        /// <summary>
        /// Deletes a functional spec by id through the per-call service. FunctionalSpecId is passed
        /// to the service's EntityId parameter.
        /// </summary>
        [WebMethod]
        public void FunctionalSpecs_Delete(AuthenticationData AuthenticationData, int FunctionalSpecId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "FunctionalSpecs_Delete");
                CreateFunctionalSpecsService(AuthenticationData).Delete(EntityId: FunctionalSpecId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "FunctionalSpecs_Delete");
            }
        }
        #endregion

        
        #region 'Contacts
        /// <summary>
        /// Loads one contact through the static ContactManager. Unlike the service-object groups,
        /// this group is timed by the Profiler.
        /// </summary>
        [WebMethod]
        public Contact Contacts_Load(AuthenticationData AuthenticationData, int ContactId)
        {
            Contact ReturnValue = default(Contact);
            try
            {
                BasicAuthentication(AuthenticationData, "Contacts_Load");
                Profiler ServiceProfiler = new Profiler("Service.Contacts_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ContactManager.Load(AuthenticationData: AuthenticationData,
                                                      ContactId: ContactId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Contacts_Load");
            }
        }

        /// <summary>
        /// Returns one page of contacts. Like TestCases_LoadByCriteria, it passes Condition as
        /// strXML along with the raw page values, with no GetLimit or GetOffset step.
        /// </summary>
        [WebMethod]
        public Contact[] Contacts_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            Contact[] ReturnValue = default(Contact[]);
            try
            {
                BasicAuthentication(AuthenticationData, "Contacts_LoadByCriteria");
                var ServiceProfiler = new Profiler("Service.Contacts_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // Each argument is bound by name, so Condition reaching strXML is deliberate
                    // and does not depend on argument order.
                    ReturnValue = ContactManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                strXML: Condition,
                                                                Sorting: Sorting,
                                                                PageSize: PageSize,
                                                                PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Contacts_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a contact. SendEmailAlert follows the "y"/"true" rule, and a null value is
        /// reported as a fault.
        /// </summary>
        [WebMethod]
        public void Contacts_Update(AuthenticationData AuthenticationData, Contact Contact, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Contacts_Update");
                var ServiceProfiler = new Profiler("Service.Contacts_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ContactManager.Update(AuthenticationData: AuthenticationData,
                                          Contact: Contact,
                                          SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Contacts_Update");
            }
        }
        
        /// <summary>
        /// Creates a contact and returns the new id. ReturnValue is assigned inside the inner try
        /// and returned after the outer one has completed.
        /// </summary>
        [WebMethod]
        public int Contacts_Add(AuthenticationData AuthenticationData, Contact Contact, string SendEmailAlert, string NewNotes)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "Contacts_Add");
                Profiler ServiceProfiler = new Profiler("Service.Contacts_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ContactManager.Add(AuthenticationData: AuthenticationData,
                                                     Contact: Contact,
                                                     SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                     NewNotes: NewNotes);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Contacts_Add");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deletes a contact by id through ContactManager, with the call timed.
        /// </summary>
        [WebMethod]
        public void Contacts_Delete(AuthenticationData AuthenticationData, int ContactId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Contacts_Delete");
                var ServiceProfiler = new Profiler("Service.Contacts_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ContactManager.Delete(AuthenticationData: AuthenticationData,
                                          ContactId: ContactId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Contacts_Delete");
            }
        }
        #endregion

        #region 'ProjectTasks
        /// <summary>
        /// Loads one project task through a ProjectTasksService built by CreateProjecTasksService.
        /// The call is not timed.
        /// </summary>
        [WebMethod]
        public ProjectTask ProjectTasks_Load(AuthenticationData AuthenticationData, int TaskId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectTasks_Load");
                return CreateProjecTasksService(AuthenticationData).LoadById(EntityId: TaskId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectTasks_Load");
            }
        }

        /// <summary>
        /// Returns one page of project tasks, using GetLimit and GetOffset, and only the Items of
        /// the result. For example, size 30 and page 2 become limit 30 and offset 30.
        /// </summary>
        [WebMethod]
        public ProjectTask[] ProjectTasks_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectTasks_LoadByCriteria");
                return CreateProjecTasksService(AuthenticationData).LoadByCriteria(Condition: Condition,
                                                                                                Sorting: Sorting,
                                                                                                PageSize: GetLimit(PageSize, PageNumber),
                                                                                                PageNumber: GetOffset(PageSize, PageNumber)).Items;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectTasks_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a project task. The flag string is parsed before the service call, so a null
        /// string stops the update.
        /// </summary>
        [WebMethod]
        public void ProjectTasks_Update(AuthenticationData AuthenticationData, ProjectTask ProjectTask, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectTasks_Update");
                CreateProjecTasksService(AuthenticationData).Update(ProjectTask: ProjectTask,
                                                                                 SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectTasks_Update");
            }
        }
        
        /// <summary>
        /// Creates a project task and returns its id. The converted flag and NewNotes go to the
        /// service together.
        /// </summary>
        [WebMethod]
        public int ProjectTasks_Add(AuthenticationData AuthenticationData, ProjectTask ProjectTask, string SendEmailAlert, string NewNotes)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectTasks_Add");
                return CreateProjecTasksService(AuthenticationData).Add(ProjectTask: ProjectTask,
                                                                                     SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                                                     NewNotes: NewNotes);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectTasks_Add");
            }
        }
        
        /// <summary>
        /// Deletes a project task by id. TaskId is passed to the service's EntityId parameter.
        /// </summary>
        [WebMethod]
        public void ProjectTasks_Delete(AuthenticationData AuthenticationData, int TaskId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectTasks_Delete");
                CreateProjecTasksService(AuthenticationData).Delete(EntityId: TaskId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectTasks_Delete");
            }
        }
        #endregion

        
        #region 'ProjectPlanTasks
        /// <summary>
        /// Loads one project plan task through the static ProjectPlanTaskManager. The same manager
        /// also serves the ProjectPlans operations further down.
        /// </summary>
        [WebMethod]
        public ProjectPlanTask ProjectPlanTasks_Load(AuthenticationData AuthenticationData, int TaskId)
        {
            ProjectPlanTask ReturnValue = default(ProjectPlanTask);
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlanTasks_Load");
                Profiler ServiceProfiler = new Profiler("Service.ProjectPlanTasks_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ProjectPlanTaskManager.Load(AuthenticationData: AuthenticationData,
                                                              TaskId: TaskId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlanTasks_Load");
            }
        }

        /// <summary>
        /// Returns one page of project plan tasks. Condition is passed as strXML and the page
        /// values go through raw, as in the other manager-backed queries.
        /// </summary>
        [WebMethod]
        public ProjectPlanTask[] ProjectPlanTasks_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            ProjectPlanTask[] ReturnValue = default(ProjectPlanTask[]);
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlanTasks_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.ProjectPlanTasks_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ProjectPlanTaskManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                        strXML: Condition,
                                                                        Sorting: Sorting,
                                                                        PageSize: PageSize,
                                                                        PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlanTasks_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a project plan task. SendEmailAlert is converted with the "y"/"true" rule.
        /// </summary>
        [WebMethod]
        public void ProjectPlanTasks_Update(AuthenticationData AuthenticationData, ProjectPlanTask ProjectPlanTask, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlanTasks_Update");
                Profiler ServiceProfiler = new Profiler("Service.ProjectPlanTasks_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ProjectPlanTaskManager.Update(AuthenticationData: AuthenticationData,
                                                  ProjectPlanTask: ProjectPlanTask,
                                                  SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlanTasks_Update");
            }
        }
        
        
        /// <summary>
        /// Creates a project plan task, with its notes, and returns the id produced by the manager.
        /// The return statement inside the inner try means the profiler is finished before the
        /// value leaves the method.
        /// </summary>
        [WebMethod]
        public int ProjectPlanTasks_Add(AuthenticationData AuthenticationData, ProjectPlanTask ProjectPlanTask, string SendEmailAlert, string NewNotes)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlanTasks_Add");
                Profiler ServiceProfiler = new Profiler("Service.ProjectPlanTasks_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ProjectPlanTaskManager.Add(AuthenticationData: AuthenticationData,
                                                             ProjectPlanTask: ProjectPlanTask,
                                                             SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                             NewNotes: NewNotes);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlanTasks_Add");
            }
        }

        /// <summary>
        /// Deletes a project plan task by id.
        /// </summary>
        [WebMethod]
        public void ProjectPlanTasks_Delete(AuthenticationData AuthenticationData, int TaskId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlanTasks_Delete");
                Profiler ServiceProfiler = new Profiler("Service.ProjectPlanTasks_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ProjectPlanTaskManager.Delete(AuthenticationData: AuthenticationData,
                                                  TaskId: TaskId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlanTasks_Delete");
            }
        }
        #endregion

        
        #region ' ProjectPlans
        /// <summary>
        /// Lists project plans. IncludeInactive is a real bool in the SOAP contract, so it is
        /// passed straight through without the string comparison used for the alert flags.
        /// </summary>
        [WebMethod]
        public ProjectPlan[] ProjectPlans_GetListOfProjectPlans(AuthenticationData AuthenticationData, bool IncludeInactive)
        {
            ProjectPlan[] ReturnValue = default(ProjectPlan[]);
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlans_GetListOfProjectPlans");
                Profiler ServiceProfiler = new Profiler("Service.ProjectPlans_GetListOfProjectPlans", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ProjectPlanTaskManager.GetListOfProjectPlans(AuthenticationData: AuthenticationData,
                                                                               IncludeInactive: IncludeInactive);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlans_GetListOfProjectPlans");
            }
        }

        /// <summary>
        /// Imports the ProjectPlan object sent by the client and returns the integer result from
        /// the manager.
        /// </summary>
        [WebMethod]
        public int ProjectPlans_ImportMSProject(AuthenticationData AuthenticationData, ProjectPlan ProjectPlan)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlans_ImportMSProject");
                Profiler ServiceProfiler = new Profiler("Service.ProjectPlans_ImportMSProject", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ProjectPlanTaskManager.ImportMSProject(AuthenticationData: AuthenticationData,
                                                                         ProjectPlan: ProjectPlan);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlans_ImportMSProject");
            }
        }
        
        /// <summary>
        /// Returns one project plan, chosen by ProjPlanId, in the form produced by the manager's
        /// ExportMSProject.
        /// </summary>
        [WebMethod]
        public ProjectPlan ProjectPlans_ExportMSProject(AuthenticationData AuthenticationData, int ProjPlanId)
        {
            ProjectPlan ReturnValue = default(ProjectPlan);
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlans_ExportMSProject");
                var ServiceProfiler = new Profiler("Service.ProjectPlans_ExportMSProject", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ProjectPlanTaskManager.ExportMSProject(AuthenticationData: AuthenticationData,
                                                                         ProjPlanId: ProjPlanId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlans_ExportMSProject");
            }
        }
        
        /// <summary>
        /// Lists the resources for an entity string supplied by the caller. The string is passed to
        /// the manager's Entity parameter unchanged.
        /// </summary>
        [WebMethod]
        public PPResource[] ProjectPlans_GetListOfResources(AuthenticationData AuthenticationData, string Entity)
        {
            PPResource[] ReturnValue = default(PPResource[]);
            try
            {
                BasicAuthentication(AuthenticationData, "ProjectPlans_GetListOfResources");
                var ServiceProfiler = new Profiler("Service.ProjectPlans_GetListOfResources", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ProjectPlanTaskManager.GetListOfResources(AuthenticationData: AuthenticationData,
                                                                             Entity: Entity);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ProjectPlans_GetListOfResources");
            }
        }
        #endregion

        
        #region 'Attachments
        /// <summary>
        /// Stores an attachment. The metadata object, the file bytes and the SaveOriginal flag are
        /// all passed to AttachmentManager.Add. A byte array travels base64-encoded inside the SOAP
        /// message, so the whole file is held in memory during the call.
        /// </summary>
        [WebMethod]
        public int Attachments_Add(AuthenticationData AuthenticationData, Attachment Attachment, byte[] File, bool SaveOriginal)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "Attachments_Add");
                var ServiceProfiler = new Profiler("Service.Attachments_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The manager uses Hungarian-style parameter names (objAttach, objFile,
                    // blnSaveOriginal). The named arguments map the web parameters onto them one
                    // by one.
                    ReturnValue = AttachmentManager.Add(AuthenticationData: AuthenticationData,
                                                        objAttach: Attachment,
                                                        objFile: File,
                                                        blnSaveOriginal: SaveOriginal);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Attachments_Add");
            }
        }

        /// <summary>
        /// Lists the attachments on one record, chosen by entity code and the record's id, FKId.
        /// </summary>
        [WebMethod]
        public Attachment[] Attachments_GetAttachmentsList(AuthenticationData AuthenticationData, string EntityCode, int FKId)
        {
            Attachment[] ReturnValue = default(Attachment[]);
            try
            {
                BasicAuthentication(AuthenticationData, "Attachments_GetAttachmentsList");
                var ServiceProfiler = new Profiler("Service.Attachments_GetAttachmentsList", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AttachmentManager.GetAttachmentsList(AuthenticationData: AuthenticationData,
                                                                       EntityCode: EntityCode,
                                                                       FKId: FKId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Attachments_GetAttachmentsList");
            }
        }
        
        /// <summary>
        /// Returns the content of one attachment as a byte array, which is sent back base64-encoded
        /// in the response. ReturnValue has no initial value, but it is definitely assigned before
        /// the only return.
        /// </summary>
        [WebMethod]
        public byte[] Attachments_GetAttachment(AuthenticationData AuthenticationData, int AttachmentId)
        {
            byte[] ReturnValue;
            try
            {
                BasicAuthentication(AuthenticationData, "Attachments_GetAttachment");
                var ServiceProfiler = new Profiler("Service.Attachments_GetAttachment", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AttachmentManager.GetAttachment(AuthenticationData: AuthenticationData,
                                                                  AttachmentId: AttachmentId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Attachments_GetAttachment");
            }
        }
        
        /// <summary>
        /// Deletes an attachment by id.
        /// </summary>
        [WebMethod]
        public void Attachments_Delete(AuthenticationData AuthenticationData, int AttachmentId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Attachments_Delete");
                var ServiceProfiler = new Profiler("Service.Attachments_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AttachmentManager.Delete(AuthenticationData: AuthenticationData,
                                             AttachmentId: AttachmentId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Attachments_Delete");
            }
        }
        #endregion


        #region 'TraceabilityLinks
        /// <summary>
        /// Loads the traceability links of one record through the per-request LinksService, calling
        /// its LoadById with the entity code and the record id.
        /// </summary>
        [WebMethod]
        public TraceabilityLink[] TraceabilityLinks_Load(AuthenticationData AuthenticationData, string EntityCode, int FKId)
        {
            TraceabilityLink[] ReturnValue = default(TraceabilityLink[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TraceabilityLinks_Load");
                var ServiceProfiler = new Profiler("Service.TraceabilityLinks_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // _linksService was built in the constructor, so this call and any other link
                    // call on the same request use the same object.
                    ReturnValue = _linksService.LoadById(AuthenticationData: AuthenticationData,
                                                         EntityCode: EntityCode,
                                                         FKId: FKId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TraceabilityLinks_Load");
            }
        }

        /// <summary>
        /// Adds a traceability link and returns the integer result from the service. The link
        /// object is passed to the service's Entity parameter.
        /// </summary>
        [WebMethod]
        public int TraceabilityLinks_Add(AuthenticationData AuthenticationData, TraceabilityLink TraceabilityLink)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "TraceabilityLinks_Add");
                var ServiceProfiler = new Profiler("Service.TraceabilityLinks_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = _linksService.Add(AuthenticationData: AuthenticationData,
                                                    Entity: TraceabilityLink);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TraceabilityLinks_Add");
            }
        }
        
        /// <summary>
        /// Deletes a link. The client sends the whole TraceabilityLink object rather than an id,
        /// and the service decides which fields identify it.
        /// </summary>
        [WebMethod]
        public void TraceabilityLinks_Delete(AuthenticationData AuthenticationData, TraceabilityLink TraceabilityLink)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TraceabilityLinks_Delete");
                var ServiceProfiler = new Profiler("Service.TraceabilityLinks_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    _linksService.Delete(AuthenticationData: AuthenticationData,
                                      Entity: TraceabilityLink);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TraceabilityLinks_Delete");
            }
        }
        
        /// <summary>
        /// Returns one page of links. Condition and the raw page values go to LinksService
        /// unchanged, without GetLimit or GetOffset.
        /// </summary>
        [WebMethod]
        public TraceabilityLink[] TraceabilityLinks_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TraceabilityLink[] ReturnValue = default(TraceabilityLink[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TraceabilityLinks_LoadByCriteria");
                var ServiceProfiler = new Profiler("Service.TraceabilityLinks_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = _linksService.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                               Condition: Condition,
                                                               Sorting: Sorting,
                                                               PageSize: PageSize,
                                                               PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TraceabilityLinks_LoadByCriteria");
            }
        }
        #endregion

        
        #region 'Folders
        /// <summary>
        /// Loads one folder through a FoldersService built for this call. Unlike the other groups
        /// backed by service objects, the Folders operations are timed by the Profiler.
        /// </summary>
        [WebMethod]
        public Folder Folders_Load(AuthenticationData AuthenticationData, int FolderId)
        {
            Folder ReturnValue = default(Folder);
            try
            {
                BasicAuthentication(AuthenticationData, "Folders_Load");
                var ServiceProfiler = new Profiler("Service.Folders_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // FolderId is passed positionally, so it binds to the first parameter of
                    // LoadById.
                    ReturnValue = CreateFoldersService(AuthenticationData).LoadById(FolderId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Folders_Load");
            }
        }

        /// <summary>
        /// Updates a folder. The operation takes no alert flag, and the service is always told to
        /// send e-mail alerts.
        /// </summary>
        [WebMethod]
        public void Folders_Update(AuthenticationData AuthenticationData, Folder Folder)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Folders_Update");
                var ServiceProfiler = new Profiler("Service.Folders_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // SendEmailAlert is fixed to true, so every folder update requests an alert
                    // regardless of the request.
                    CreateFoldersService(AuthenticationData).Update(Folder: Folder,
                                                                    SendEmailAlert: true);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Folders_Update");
            }
        }
        
        /// <summary>
        /// Creates a folder, with alerts fixed on and no notes, and returns the new id from the
        /// service.
        /// </summary>
        [WebMethod]
        public int Folders_Add(AuthenticationData AuthenticationData, Folder Folder)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "Folders_Add");
                var ServiceProfiler = new Profiler("Service.Folders_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // NewNotes is the empty string, not null, so the service always receives a
                    // string.
                    ReturnValue = CreateFoldersService(AuthenticationData).Add(Folder: Folder,
                                                                               SendEmailAlert: true,
                                                                               NewNotes: "");
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Folders_Add");
            }
        }
        
        /// <summary>
        /// Deletes a folder by id, passed positionally to the service.
        /// </summary>
        [WebMethod]
        public void Folders_Delete(AuthenticationData AuthenticationData, int FolderId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Folders_Delete");
                var ServiceProfiler = new Profiler("Service.Folders_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    CreateFoldersService(AuthenticationData).Delete(FolderId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Folders_Delete");
            }
        }
        
        /// <summary>
        /// Returns one page of folders. The page arguments are nullable here and go to the service
        /// unchanged, skipping GetLimit and GetOffset, so a client can leave them out to get null.
        /// Whatever the service does with the two values applies directly.
        /// </summary>
        [WebMethod]
        public Folder[] Folders_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int? PageSize, int? PageNumber)
        {
            Folder[] ReturnValue = default(Folder[]);
            try
            {
                BasicAuthentication(AuthenticationData, "Folders_LoadByCriteria");
                var ServiceProfiler = new Profiler("Service.Folders_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // PageSize and PageNumber reach the service exactly as the client sent them.
                    // Only the Items of the result are returned.
                    ReturnValue = CreateFoldersService(AuthenticationData).LoadByCriteria(Condition: Condition,
                                                                                          Sorting: Sorting,
                                                                                          PageSize: PageSize,
                                                                                          PageNumber: PageNumber).Items;
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Folders_LoadByCriteria");
            }
        }
        #endregion

        
        #region 'Preferences

        /// <summary>
        /// Reads one project preference value by its code and returns it as a string.
        /// </summary>
        [WebMethod]
        public string Preferences_GetProjPreferenceByCode(AuthenticationData AuthenticationData, string Code)
        {
            string ReturnValue = null;
            try
            {
                BasicAuthentication(AuthenticationData, "Preferences_GetProjPreferenceByCode");
                var ServiceProfiler = new Profiler("Service.Preferences_GetProjPreferenceByCode", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // AuthenticationData is passed by ref. If the manager assigns a new object to
                    // it, the catch block below reports the error with that new object.
                    ReturnValue = PreferenceManager.GetProjPreferenceByCode(AuthenticationData: ref AuthenticationData,
                                                                             Code: Code);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Preferences_GetProjPreferenceByCode");
            }
        }

        /// <summary>
        /// Adds a project preference. Both the credentials and the Preference object are passed by
        /// ref, so the manager can replace either local variable.
        /// </summary>
        [WebMethod]
        public int Preferences_ProjPreferenceAdd(AuthenticationData AuthenticationData, Preference Preference)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "Preferences_ProjPreferenceAdd");
                var ServiceProfiler = new Profiler("Service.Preferences_ProjPreferenceAdd", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The arguments here are positional. The two ref arguments must stay in this
                    // order to match AddProjPreference.
                    ReturnValue = PreferenceManager.AddProjPreference(ref AuthenticationData,
                                                                       ref Preference);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Preferences_ProjPreferenceAdd");
            }
        }

        /// <summary>
        /// Deletes a project preference by code. Both the credentials and Code are passed by ref to
        /// the manager.
        /// </summary>
        [WebMethod]
        public void Preferences_DeleteProjectPreference(AuthenticationData AuthenticationData, string Code)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Preferences_DeleteProjectPreference");
                var ServiceProfiler = new Profiler("Service.Preferences_DeleteProjectPreference", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    PreferenceManager.DeleteProjectPreference(ref AuthenticationData, ref Code);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Preferences_DeleteProjectPreference");
            }
        }
        
        /// <summary>
        /// Returns PreferenceManager's answer for whether the named entity is restricted. The
        /// credentials go by ref and the name by value.
        /// </summary>
        [WebMethod]
        public bool Preferences_IsEntityRestricted(AuthenticationData AuthenticationData, string EntityName)
        {
            bool ReturnValue;
            try
            {
                BasicAuthentication(AuthenticationData, "Preferences_IsEntityRestricted");
                var ServiceProfiler = new Profiler("Service.Preferences_IsEntityRestricted", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = PreferenceManager.IsEntityRestricted(ref AuthenticationData, EntityName);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Preferences_IsEntityRestricted");
            }
        }
        
        /// <summary>
        /// Same pattern as Preferences_IsEntityRestricted, but for a file extension name.
        /// </summary>
        [WebMethod]
        public bool Preferences_IsExtensionRestricted(AuthenticationData AuthenticationData, string ExtensionName)
        {
            bool ReturnValue;
            try
            {
                BasicAuthentication(AuthenticationData, "Preferences_IsExtensionRestricted");
                var ServiceProfiler = new Profiler("Service.Preferences_IsExtensionRestricted", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = PreferenceManager.IsExtensionRestricted(ref AuthenticationData, ExtensionName);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Preferences_IsExtensionRestricted");
            }
        }
        #endregion

        
        #region 'AutomationSchedules
        /// <summary>
        /// Adds an automation schedule. The credentials and the schedule are both passed by ref,
        /// and the integer result is returned.
        /// </summary>
        [WebMethod]
        public int AutomationSchedules_Add(AuthenticationData AuthenticationData, AutomationSchedule AutomationSchedule)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationSchedules_Add");
                Profiler ServiceProfiler = new Profiler("Service.AutomationSchedules_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationScheduleManager.Add(ref AuthenticationData, ref AutomationSchedule);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationSchedules_Add");
            }
        }

        /// <summary>
        /// Loads one automation schedule by id, passing the arguments positionally.
        /// </summary>
        [WebMethod]
        public AutomationSchedule AutomationSchedules_Load(AuthenticationData AuthenticationData, int AutomationScheduleId)
        {
            AutomationSchedule ReturnValue = default(AutomationSchedule);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationSchedules_Load");
                Profiler ServiceProfiler = new Profiler("Service.AutomationSchedules_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationScheduleManager.Load(AuthenticationData, AutomationScheduleId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationSchedules_Load");
            }
        }
        
        /// <summary>
        /// Returns one page of automation schedules. The five arguments go to the manager
        /// positionally, raw page values included.
        /// </summary>
        [WebMethod]
        public AutomationSchedule[] AutomationSchedules_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            AutomationSchedule[] ReturnValue = default(AutomationSchedule[]);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationSchedules_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.AutomationSchedules_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // This call is positional, so Condition, Sorting, PageSize and PageNumber must
                    // match the order of the manager's parameters.
                    ReturnValue = AutomationScheduleManager.LoadByCriteria(AuthenticationData, Condition, Sorting, PageSize, PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationSchedules_LoadByCriteria");
            }
        }
        
        /// <summary>
        /// Updates an automation schedule through AutomationScheduleManager, and the call is timed.
        /// </summary>
        [WebMethod]
        public void AutomationSchedules_Update(AuthenticationData AuthenticationData, AutomationSchedule AutomationSchedule)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationSchedules_Update");
                Profiler ServiceProfiler = new Profiler("Service.AutomationSchedules_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationScheduleManager.Update(AuthenticationData, AutomationSchedule);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationSchedules_Update");
            }
        }
        
        /// <summary>
        /// Loads the schedules for an automation type and host name whose timing falls between
        /// StartDate and EndDate, as the manager defines that range.
        /// </summary>
        [WebMethod]
        public AutomationSchedule[] AutomationSchedules_LoadTestsByTimeSpan(AuthenticationData AuthenticationData, string AutomationType, string AutomationHostName, DateTime StartDate, DateTime EndDate)
        {
            AutomationSchedule[] ReturnValue = default(AutomationSchedule[]);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationSchedules_LoadTestsByTimeSpan");
                Profiler ServiceProfiler = new Profiler("Service.AutomationSchedules_LoadTestsByTimeSpan", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationScheduleManager.LoadTestsByTimeSpan(AuthenticationData, AutomationType, AutomationHostName, StartDate, EndDate);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationSchedules_LoadTestsByTimeSpan");
            }
        }
        
        /// <summary>
        /// Reports whether schedules exist for the type, host and date range. Unlike every other
        /// operation here, it never returns a SOAP fault: any exception, a failed authentication
        /// included, becomes false once the Err object has been cleared. A false result therefore
        /// covers both "nothing found" and "the call failed". The check is not timed.
        /// </summary>
        [WebMethod]
        public bool AutomationSchedules_IsTestsByTimeSpanExist(AuthenticationData AuthenticationData, string AutomationType, string AutomationHostName, DateTime StartDate, DateTime EndDate)
        {
            bool ReturnValue;
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationSchedules_IsTestsByTimeSpanExist");
                // The manager is called directly after authentication, with no Profiler around it.
                ReturnValue = AutomationScheduleManager.IsTestsByTimeSpanExist(AuthenticationData, AutomationType, AutomationHostName, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                // false is the value returned on every error path.
                ReturnValue = false;
                // Resets the Err object that was set just above, because the error is absorbed
                // here instead of being rethrown.
                ProjectData.ClearProjectError();
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deletes an automation schedule by id.
        /// </summary>
        [WebMethod]
        public void AutomationSchedules_Delete(AuthenticationData AuthenticationData, int AutomationScheduleId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationSchedules_Delete");
                Profiler ServiceProfiler = new Profiler("Service.AutomationSchedules_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationScheduleManager.Delete(AuthenticationData, AutomationScheduleId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationSchedules_Delete");
            }
        }
        #endregion

        
        #region 'AutomationTestItems
        /// <summary>
        /// Adds an automation test item. Both arguments are passed by ref, positionally.
        /// </summary>
        [WebMethod]
        public int AutomationTestItems_Add(AuthenticationData AuthenticationData, AutomationTestItem AutomationTestItem)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationTestItems_Add");
                Profiler ServiceProfiler = new Profiler("Service.AutomationTestItems_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationTestItemManager.Add(ref AuthenticationData,
                                                                ref AutomationTestItem);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationTestItems_Add");
            }
        }
        
        /// <summary>
        /// Loads one automation test item by id.
        /// </summary>
        [WebMethod]
        public AutomationTestItem AutomationTestItems_Load(AuthenticationData AuthenticationData, int AutomationTestItemId)
        {
            AutomationTestItem ReturnValue;
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationTestItems_Load");
                Profiler ServiceProfiler = new Profiler("Service.AutomationTestItems_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationTestItemManager.Load(AuthenticationData, AutomationTestItemId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationTestItems_Load");
            }
        }
        
        /// <summary>
        /// Lists the automation test items for a host given by name. The host is looked up first,
        /// and its AutomationHostId then selects the items. If LoadByName returns null, reading
        /// AutomationHostId throws NullReferenceException, which is reported like any other error.
        /// </summary>
        [WebMethod]
        public AutomationTestItem[] AutomationTestItems_LoadByHostName(AuthenticationData AuthenticationData, string HostName)
        {
            AutomationHost AutomationHost;
            AutomationTestItem[] ReturnValue;
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationTestItems_LoadByHostName");
                Profiler ServiceProfiler = new Profiler("Service.AutomationTestItems_LoadByHostName", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // This lookup has to come first, because the item query accepts only the
                    // numeric host id.
                    AutomationHost = AutomationHostManager.LoadByName(AuthenticationData, HostName);
                    // Only the host's id is used. The rest of the host object is discarded once
                    // the items are loaded.
                    ReturnValue = AutomationTestItemManager.LoadByHostId(AuthenticationData, AutomationHost.AutomationHostId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
                ServiceProfiler.Finish();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationTestItems_LoadByHostName");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Returns one page of automation test items. Condition is passed as strXML, with the raw
        /// page values.
        /// </summary>
        [WebMethod]
        public AutomationTestItem[] AutomationTestItems_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            AutomationTestItem[] ReturnValue = default(AutomationTestItem[]);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationTestItems_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.AutomationTestItems_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationTestItemManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                           strXML: Condition,
                                                                           Sorting: Sorting,
                                                                           PageSize: PageSize,
                                                                           PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationTestItems_LoadByCriteria");
            }
        }
        
        /// <summary>
        /// Updates an automation test item.
        /// </summary>
        [WebMethod]
        public void AutomationTestItems_Update(AuthenticationData AuthenticationData, AutomationTestItem AutomationTestItem)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationTestItems_Update");
                Profiler ServiceProfiler = new Profiler("Service.AutomationTestItems_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationTestItemManager.Update(AuthenticationData, AutomationTestItem);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationTestItems_Update");
            }
        }
        
        /// <summary>
        /// Deletes an automation test item by id.
        /// </summary>
        [WebMethod]
        public void AutomationTestItems_Delete(AuthenticationData AuthenticationData, int AutomationTestItemId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationTestItems_Delete");
                Profiler ServiceProfiler = new Profiler("Service.AutomationTestItems_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationTestItemManager.Delete(AuthenticationData, AutomationTestItemId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationTestItems_Delete");
            }
        }
        #endregion

        
        #region 'AutomationRuns
        /// <summary>
        /// Adds an automation run. The credentials and the run object are passed by ref.
        /// </summary>
        [WebMethod]
        public int AutomationRuns_Add(AuthenticationData AuthenticationData, AutomationRun AutomationRun)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationRuns_Add");
                Profiler ServiceProfiler = new Profiler("Service.AutomationRuns_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationRunManager.Add(ref AuthenticationData, ref AutomationRun);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationRuns_Add");
            }
        }
        
        /// <summary>
        /// Loads one automation run by id.
        /// </summary>
        [WebMethod]
        public AutomationRun AutomationRuns_Load(AuthenticationData AuthenticationData, int AutomationRunId)
        {
            AutomationRun ReturnValue = default(AutomationRun);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationRuns_Load");
                Profiler ServiceProfiler = new Profiler("Service.AutomationRuns_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationRunManager.Load(AuthenticationData, AutomationRunId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationRuns_Load");
            }
        }
        
        /// <summary>
        /// Returns one page of automation runs. The arguments are passed positionally, raw page
        /// values included.
        /// </summary>
        [WebMethod]
        public AutomationRun[] AutomationRuns_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            AutomationRun[] ReturnValue = default(AutomationRun[]);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationRuns_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.AutomationRuns_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationRunManager.LoadByCriteria(AuthenticationData, Condition, Sorting, PageSize, PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationRuns_LoadByCriteria");
            }
        }
        
        /// <summary>
        /// Updates an automation run through AutomationRunManager.
        /// </summary>
        [WebMethod]
        public void AutomationRuns_Update(AuthenticationData AuthenticationData, AutomationRun AutomationRun)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationRuns_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.AutomationRuns_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationRunManager.Update(AuthenticationData, AutomationRun);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationRuns_Update");
            }
        }
        
        /// <summary>
        /// Deletes an automation run by id.
        /// </summary>
        [WebMethod]
        public void AutomationRuns_Delete(AuthenticationData AuthenticationData, int AutomationRunId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationRuns_Delete");
                Profiler ServiceProfiler = new Profiler("Service.AutomationRuns_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationRunManager.Delete(AuthenticationData, AutomationRunId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationRuns_Delete");
            }
        }
        #endregion
        
        
        #region 'AutomationHosts
        /// <summary>
        /// Adds an automation host. Both arguments are passed by ref and the manager's integer
        /// result is returned.
        /// </summary>
        [WebMethod]
        public int AutomationHosts_Add(AuthenticationData AuthenticationData, AutomationHost AutomationHost)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationHosts_Add");
                Profiler ServiceProfiler = new Profiler("Service.AutomationHosts_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationHostManager.Add(ref AuthenticationData, ref AutomationHost);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationHosts_Add");
            }
        }

        /// <summary>
        /// Updates an automation host.
        /// </summary>
        [WebMethod]
        public void AutomationHosts_Update(AuthenticationData AuthenticationData, AutomationHost AutomationHost)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationHosts_Update");
                Profiler ServiceProfiler = new Profiler("Service.AutomationHosts_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationHostManager.Update(AuthenticationData, AutomationHost);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationHosts_Update");
            }
        }
        
        /// <summary>
        /// Deletes an automation host by id.
        /// </summary>
        [WebMethod]
        public void AutomationHosts_Delete(AuthenticationData AuthenticationData, int AutomationHostId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationHosts_Delete");
                Profiler ServiceProfiler = new Profiler("Service.AutomationHosts_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    AutomationHostManager.Delete(AuthenticationData, AutomationHostId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationHosts_Delete");
            }
        }
        
        
        /// <summary>
        /// Loads one automation host by id.
        /// </summary>
        [WebMethod]

        public AutomationHost AutomationHosts_Load(AuthenticationData AuthenticationData, int AutomationHostId)
        {
            AutomationHost ReturnValue = default(AutomationHost);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationHosts_Load");
                Profiler ServiceProfiler = new Profiler("Service.AutomationHosts_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationHostManager.Load(AuthenticationData, AutomationHostId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationHosts_Load");
            }
        }
        
        /// <summary>
        /// Returns one page of automation hosts. The arguments are passed positionally.
        /// </summary>
        [WebMethod]
        public AutomationHost[] AutomationHosts_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            AutomationHost[] ReturnValue = default(AutomationHost[]);
            try
            {
                BasicAuthentication(AuthenticationData, "AutomationHosts_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.AutomationHosts_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = AutomationHostManager.LoadByCriteria(AuthenticationData, Condition, Sorting, PageSize, PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "AutomationHosts_LoadByCriteria");
            }
        }
        #endregion
        
        
        #region 'ServerProperties
        /// <summary>
        /// Returns the server properties for the caller through
        /// ServerPropertiesManager.GetProperty. Apart from the credentials, the call takes no
        /// input.
        /// </summary>
        [WebMethod]
        public ServerProperty ServerProperties_GetServerProperties(AuthenticationData AuthenticationData)
        {
            ServerProperty ReturnValue = default(ServerProperty);
            try
            {
                BasicAuthentication(AuthenticationData, "ServerProperties_GetServerProperties");
                Profiler ServiceProfiler = new Profiler("Service.ServerProperties_GetServerProperties", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = ServerPropertiesManager.GetProperty(AuthenticationData: AuthenticationData);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "ServerProperties_GetServerProperties");
            }
        }
        #endregion

        
        #region 'Locks
        /// <summary>
        /// Checks for a lock on one record, chosen by entity code and id, and returns the manager's
        /// bool.
        /// </summary>
        [WebMethod]
        public bool Locks_CheckLock(AuthenticationData AuthenticationData, string EntityCode, int FKId)
        {
            bool ReturnValue = default(bool);
            try
            {
                BasicAuthentication(AuthenticationData, "Locks_CheckLock");
                var ServiceProfiler = new Profiler("Service.Locks_CheckLock", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = LocksManager.CheckLock(AuthenticationData: AuthenticationData,
                                                         EntityCode: EntityCode,
                                                         FKId: FKId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Locks_CheckLock");
            }
        }
        #endregion

        
        #region 'ServiceVersion 
        /// <summary>
        /// Returns the version of the assembly that contains this class, as four numbers separated
        /// by dots. No credentials are needed and no Profiler runs. An error here is not passed
        /// through GetSOAPException.
        /// </summary>
        [WebMethod]
        public string GetVersion()
        {
            // GetExecutingAssembly refers to the assembly holding this code, so the value reported
            // is that assembly's version and not the version of any other assembly in the process.
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion

        
        #region 'CustomFields
        /// <summary>
        /// Loads the custom field definitions for an entity.
        /// </summary>
        [WebMethod]
        public CustomField[] CustomFields_Load(AuthenticationData AuthenticationData, string Entity)
        {
            CustomField[] ReturnValue = default(CustomField[]);
            try
            {
                BasicAuthentication(AuthenticationData, "CustomFields_Load");
                Profiler ServiceProfiler = new Profiler("Service.CustomFields_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = CustomFieldsManager.Load(AuthenticationData, Entity);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "CustomFields_Load");
            }
        }
        
        /// <summary>
        /// Adds a custom field without lookup values. The third argument is the empty string, where
        /// CustomFields_AddLookUp passes the caller's LookUpsValues.
        /// </summary>
        [WebMethod]
        public int CustomFields_Add(AuthenticationData AuthenticationData, CustomField CustomField)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "CustomFields_Add");
                Profiler ServiceProfiler = new Profiler("Service.CustomFields_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The arguments here are positional. The empty string takes the third
                    // parameter slot.
                    ReturnValue = CustomFieldsManager.Add(AuthenticationData, CustomField, "");
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "CustomFields_Add");
            }
        }

        /// <summary>
        /// Adds a custom field together with its lookup-values string and returns the manager's
        /// result. ReturnValue is returned after the try has completed.
        /// </summary>
        [WebMethod]
        public int CustomFields_AddLookUp(AuthenticationData AuthenticationData, CustomField CustomField, string LookUpsValues)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "CustomFields_AddLookUp");
                var ServiceProfiler = new Profiler("Service.CustomFields_AddLookUp", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = CustomFieldsManager.Add(AuthenticationData: AuthenticationData,
                                                          CustomField: CustomField,
                                                          LookUpsValues: LookUpsValues);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "CustomFields_AddLookUp");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deletes a custom field, chosen by entity and field number.
        /// </summary>
        [WebMethod]
        public void CustomFields_Delete(AuthenticationData AuthenticationData, string Entity, int CustomFieldNumber)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "CustomFields_Delete");
                Profiler ServiceProfiler = new Profiler("Service.CustomFields_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    CustomFieldsManager.Delete(AuthenticationData: AuthenticationData,
                                               Entity: Entity,
                                               CustomFieldNumber: CustomFieldNumber);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "CustomFields_Delete");
            }
        }
        #endregion

        
        #region 'LookUps
        /// <summary>
        /// Loads the lookup entries for an entity.
        /// </summary>
        [WebMethod]
        public LookUp[] LookUps_Load(AuthenticationData AuthenticationData, string Entity)
        {
            LookUp[] ReturnValue = default(LookUp[]);
            try
            {
                BasicAuthentication(AuthenticationData, "LookUps_Load");
                Profiler ServiceProfiler = new Profiler("Service.LookUps_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = LookUpsManager.Load(AuthenticationData, Entity);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "LookUps_Load");
            }
        }

        /// <summary>
        /// Updates one lookup entry for an entity.
        /// </summary>
        [WebMethod]
        public void LookUps_Update(AuthenticationData AuthenticationData, string Entity, LookUp LookUp)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "LookUps_Update");
                Profiler ServiceProfiler = new Profiler("Service.LookUps_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    LookUpsManager.Update(AuthenticationData, Entity, LookUp);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "LookUps_Update");
            }
        }
        #endregion

        
        #region 'Releases
        /// <summary>
        /// Creates a release through a ReleasesService built for this call and returns its id. Like
        /// the other service-object groups except Folders, this operation is not timed.
        /// </summary>
        [WebMethod]
        public int Releases_Add(AuthenticationData AuthenticationData, Release Release, string SendEmailAlert, string NewNotes)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Releases_Add");
                return CreateReleasesService(AuthenticationData).Add(Release: Release,
                                                                              SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                                              NewNotes: NewNotes);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Releases_Add");
            }
        }

        /// <summary>
        /// Deletes a release by id. Here the service's parameter is named ReleaseId, not EntityId.
        /// </summary>
        [WebMethod]
        public void Releases_Delete(AuthenticationData AuthenticationData, int ReleaseId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Releases_Delete");
                CreateReleasesService(AuthenticationData).Delete(ReleaseId: ReleaseId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Releases_Delete");
            }
        }
        
        /// <summary>
        /// Loads a release by id through the per-call service.
        /// </summary>
        [WebMethod]
        public Release Releases_Load(AuthenticationData AuthenticationData, int ReleaseId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Releases_Load");
                return CreateReleasesService(AuthenticationData).LoadById(ReleaseId: ReleaseId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Releases_Load");
            }
        }

        /// <summary>
        /// Returns one page of releases, using GetLimit and GetOffset, and only the Items of the
        /// result. Size 0 with page 0 gives null and null, which means no paging.
        /// </summary>
        [WebMethod]
        public Release[] Releases_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Releases_LoadByCriteria");
                return CreateReleasesService(AuthenticationData).LoadByCriteria(Condition: Condition,
                                                                                         Sorting: Sorting,
                                                                                         PageSize: GetLimit(PageSize, PageNumber),
                                                                                         PageNumber: GetOffset(PageSize, PageNumber)).Items;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Releases_LoadByCriteria");
            }
        }
        
        /// <summary>
        /// Updates a release. SendEmailAlert follows the "y"/"true" rule.
        /// </summary>
        [WebMethod]
        public void Releases_Update(AuthenticationData AuthenticationData, Release Release, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Releases_Update");
                CreateReleasesService(AuthenticationData).Update(Release: Release,
                                                                          SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Releases_Update");
            }
        }
        #endregion
        
        
        #region 'Tests
        /// <summary>
        /// Creates a test through a TestsService built for this call and returns its id. The call
        /// is not timed.
        /// </summary>
        [WebMethod]
        public int Tests_Add(AuthenticationData AuthenticationData, Test Test, string SendEmailAlert, string NewNotes)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Tests_Add");
                return CreateTestsService(AuthenticationData).Add(Test: Test,
                                                                        SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                                        NewNotes: NewNotes);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Tests_Add");
            }
        }

        /// <summary>
        /// Deletes a test by id.
        /// </summary>
        [WebMethod]
        public void Tests_Delete(AuthenticationData AuthenticationData, int TestId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Tests_Delete");
                CreateTestsService(AuthenticationData).Delete(TestId: TestId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Tests_Delete");
            }
        }
        
        /// <summary>
        /// Loads a test by id.
        /// </summary>
        [WebMethod]
        public Test Tests_Load(AuthenticationData AuthenticationData, int TestId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Tests_Load");
                return CreateTestsService(AuthenticationData).LoadById(TestId: TestId);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Tests_Load");
            }
        }
        
        /// <summary>
        /// Returns one page of tests, using GetLimit and GetOffset, and only the Items of the
        /// result. For example, size 50 and page 1 become limit 50 and offset 0.
        /// </summary>
        [WebMethod]
        public Test[] Tests_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Tests_LoadByCriteria");
                return CreateTestsService(AuthenticationData).LoadByCriteria(Condition: Condition,
                                                                                   Sorting: Sorting,
                                                                                   PageSize: GetLimit(PageSize, PageNumber),
                                                                                   PageNumber: GetOffset(PageSize, PageNumber)).Items;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Tests_LoadByCriteria");
            }
        }
        
        /// <summary>
        /// Updates a test. SendEmailAlert must not be null.
        /// </summary>
        [WebMethod]
        public void Tests_Update(AuthenticationData AuthenticationData, Test Test, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "Tests_Update");
                CreateTestsService(AuthenticationData).Update(Test: Test,
                                                                    SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "Tests_Update");
            }
        }
        #endregion

        
        #region 'TestSteps
        /// <summary>
        /// Adds a test step and returns the id from TestStepManager. The flag follows the
        /// "y"/"true" rule, and the value is returned after the try.
        /// </summary>
        [WebMethod]
        public int TestSteps_Add(AuthenticationData AuthenticationData, TestStep TestStep, string SendEmailAlert)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSteps_Add");
                Profiler ServiceProfiler = new Profiler("Service.TestSteps_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestStepManager.Add(AuthenticationData: AuthenticationData,
                                                      TestStep: TestStep,
                                                      SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSteps_Add");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deletes a test step by id.
        /// </summary>
        [WebMethod]
        public void TestSteps_Delete(AuthenticationData AuthenticationData, int TestStepId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestSteps_Delete");
                Profiler ServiceProfiler = new Profiler("Service.TestSteps_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestStepManager.Delete(AuthenticationData: AuthenticationData,
                                           TestStepId: TestStepId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSteps_Delete");
            }
        }

        /// <summary>
        /// Loads one test step by id.
        /// </summary>
        [WebMethod]
        public TestStep TestSteps_Load(AuthenticationData AuthenticationData, int TestStepId)
        {
            TestStep ReturnValue = default(TestStep);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSteps_Load");
                var ServiceProfiler = new Profiler("Service.TestSteps_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestStepManager.Load(AuthenticationData: AuthenticationData,
                                                       TestStepId: TestStepId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSteps_Load");
            }
        }

        /// <summary>
        /// Returns one page of test steps. Here the manager's parameter is named Condition rather
        /// than strXML, and the page values are raw.
        /// </summary>
        [WebMethod]

        public TestStep[] TestSteps_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestStep[] ReturnValue = default(TestStep[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSteps_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.TestSteps_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestStepManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                 Condition: Condition,
                                                                 Sorting: Sorting,
                                                                 PageSize: PageSize,
                                                                 PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSteps_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a test step. SendEmailAlert is converted before the call.
        /// </summary>
        [WebMethod]
        public void TestSteps_Update(AuthenticationData AuthenticationData, TestStep TestStep, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestSteps_Update");
                Profiler ServiceProfiler = new Profiler("Service.TestSteps_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestStepManager.Update(AuthenticationData: AuthenticationData,
                                           TestStep: TestStep,
                                           SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSteps_Update");
            }
        }
        #endregion

        
        #region 'TestSets
        /// <summary>
        /// Creates a test set with notes and returns its id. The flag is converted with the
        /// "y"/"true" rule.
        /// </summary>
        [WebMethod]
        public int TestSets_Add(AuthenticationData AuthenticationData, TestSet TestSet, string SendEmailAlert, string NewNotes)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSets_Add");
                Profiler ServiceProfiler = new Profiler("Service.TestSets_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestSetManager.Add(AuthenticationData: AuthenticationData,
                                                     TestSet: TestSet,
                                                     SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                     NewNotes: NewNotes);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSets_Add");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deletes a test set by id.
        /// </summary>
        [WebMethod]
        public void TestSets_Delete(AuthenticationData AuthenticationData, int TestSetId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestSets_Delete");
                Profiler ServiceProfiler = new Profiler("Service.TestSets_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestSetManager.Delete(AuthenticationData: AuthenticationData,
                                          TestSetId: TestSetId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSets_Delete");
            }
        }

        /// <summary>
        /// Loads one test set by id.
        /// </summary>
        [WebMethod]
        public TestSet TestSets_Load(AuthenticationData AuthenticationData, int TestSetId)
        {
            TestSet ReturnValue = default(TestSet);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSets_Load");
                Profiler ServiceProfiler = new Profiler("Service.TestSets_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestSetManager.Load(AuthenticationData: AuthenticationData,
                                                      TestSetId: TestSetId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSets_Load");
            }
        }

        /// <summary>
        /// Returns one page of test sets. The raw page values go to TestSetManager.
        /// </summary>
        [WebMethod]
        public TestSet[] TestSets_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestSet[] ReturnValue = default(TestSet[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSets_LoadByCriteria");
                var ServiceProfiler = new Profiler("Service.TestSets_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestSetManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                Condition: Condition,
                                                                Sorting: Sorting,
                                                                PageSize: PageSize,
                                                                PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSets_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a test set.
        /// </summary>
        [WebMethod]
        public void TestSets_Update(AuthenticationData AuthenticationData, TestSet TestSet, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestSets_Update");
                Profiler ServiceProfiler = new Profiler("Service.TestSets_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestSetManager.Update(AuthenticationData: AuthenticationData,
                                          TestSet: TestSet,
                                          SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSets_Update");
            }
        }
        #endregion

        
        #region 'TestSetItems
        /// <summary>
        /// Adds a test set item and returns its id. The flag is converted before the call.
        /// </summary>
        [WebMethod]
        public int TestSetItems_Add(AuthenticationData AuthenticationData, TestSetItem TestSetItem, string SendEmailAlert)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSetItems_Add");
                Profiler ServiceProfiler = new Profiler("Service.TestSetItems_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestSetItemManager.Add(AuthenticationData: AuthenticationData,
                                                         TestSetItem: TestSetItem,
                                                         SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSetItems_Add");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deletes a test set item by id.
        /// </summary>
        [WebMethod]
        public void TestSetItems_Delete(AuthenticationData AuthenticationData, int TestSetItemId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestSetItems_Delete");
                Profiler ServiceProfiler = new Profiler("Service.TestSetItems_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestSetItemManager.Delete(AuthenticationData: AuthenticationData,
                                              TestSetItemId: TestSetItemId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSetItems_Delete");
            }
        }

        /// <summary>
        /// Loads one test set item by id.
        /// </summary>
        [WebMethod]
        public TestSetItem TestSetItems_Load(AuthenticationData AuthenticationData, int TestSetItemId)
        {
            TestSetItem ReturnValue = default(TestSetItem);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSetItems_Load");
                Profiler ServiceProfiler = new Profiler("Service.TestSetItems_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestSetItemManager.Load(AuthenticationData: AuthenticationData,
                                                          TestSetItemId: TestSetItemId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSetItems_Load");
            }
        }

        /// <summary>
        /// Returns one page of test set items. The raw page values go to the manager.
        /// </summary>
        [WebMethod]
        public TestSetItem[] TestSetItems_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestSetItem[] ReturnValue = default(TestSetItem[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestSetItems_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.TestSetItems_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestSetItemManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                    Condition: Condition,
                                                                    Sorting: Sorting,
                                                                    PageSize: PageSize,
                                                                    PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSetItems_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a test set item.
        /// </summary>
        [WebMethod]
        public void TestSetItems_Update(AuthenticationData AuthenticationData, TestSetItem TestSetItem, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestSetItems_Update");
                Profiler ServiceProfiler = new Profiler("Service.TestSetItems_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestSetItemManager.Update(AuthenticationData: AuthenticationData,
                                              TestSetItem: TestSetItem,
                                              SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestSetItems_Update");
            }
        }
        #endregion

        
        #region 'TestConfigurations
        /// <summary>
        /// Creates a test configuration with notes and returns its id.
        /// </summary>
        [WebMethod]
        public int TestConfigurations_Add(AuthenticationData AuthenticationData, TestConfiguration TestConfiguration, string SendEmailAlert, string NewNotes)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "TestConfigurations_Add");
                Profiler ServiceProfiler = new Profiler("Service.TestConfigurations_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestConfigurationManager.Add(AuthenticationData: AuthenticationData,
                                                               TestConfiguration: TestConfiguration,
                                                               SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0,
                                                               NewNotes: NewNotes);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestConfigurations_Add");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deletes a test configuration by id.
        /// </summary>
        [WebMethod]
        public void TestConfigurations_Delete(AuthenticationData AuthenticationData, int TestConfigurationId)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestConfigurations_Delete");
                Profiler ServiceProfiler = new Profiler("Service.TestConfigurations_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestConfigurationManager.Delete(AuthenticationData: AuthenticationData,
                                                    TestConfigurationId: TestConfigurationId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestConfigurations_Delete");
            }
        }

        /// <summary>
        /// Loads one test configuration by id.
        /// </summary>
        [WebMethod]
        public TestConfiguration TestConfigurations_Load(AuthenticationData AuthenticationData, int TestConfigurationId)
        {
            TestConfiguration ReturnValue = default(TestConfiguration);
            try
            {
                BasicAuthentication(AuthenticationData, "TestConfigurations_Load");
                Profiler ServiceProfiler = new Profiler("Service.TestConfigurations_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestConfigurationManager.Load(AuthenticationData: AuthenticationData,
                                                                TestConfigurationId: TestConfigurationId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestConfigurations_Load");
            }
        }

        /// <summary>
        /// Returns one page of test configurations through the manager's LoadByCriteriaArray, whose
        /// result is returned as the array this operation declares.
        /// </summary>
        [WebMethod]

        public TestConfiguration[] TestConfigurations_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestConfiguration[] ReturnValue = default(TestConfiguration[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestConfigurations_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.TestConfigurations_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestConfigurationManager.LoadByCriteriaArray(AuthenticationData: AuthenticationData,
                                                                               Condition: Condition,
                                                                               Sorting: Sorting,
                                                                               PageSize: PageSize,
                                                                               PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestConfigurations_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a test configuration.
        /// </summary>
        [WebMethod]
        public void TestConfigurations_Update(AuthenticationData AuthenticationData, TestConfiguration TestConfiguration, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestConfigurations_Update");
                Profiler ServiceProfiler = new Profiler("Service.TestConfigurations_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestConfigurationManager.Update(AuthenticationData: AuthenticationData,
                                                    TestConfiguration: TestConfiguration,
                                                    SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestConfigurations_Update");
            }
        }
        #endregion

        
        #region 'TestRuns
        /// <summary>
        /// Adds a test run and returns its id. SendEmailAlert follows the "y"/"true" rule.
        /// </summary>
        [WebMethod]
        public int TestRuns_Add(AuthenticationData AuthenticationData, TestRun TestRun, string SendEmailAlert)
        {
            int ReturnValue = default(int);
            try
            {
                BasicAuthentication(AuthenticationData, "TestRuns_Add");
                Profiler ServiceProfiler = new Profiler("Service.TestRuns_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestRunManager.Add(AuthenticationData: AuthenticationData,
                                                     TestRun: TestRun,
                                                     SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRuns_Add");
            }
            return ReturnValue;
        }

        /// <summary>
        /// Loads one test run by id.
        /// </summary>
        [WebMethod]
        public TestRun TestRuns_Load(AuthenticationData AuthenticationData, int TestRunId)
        {
            TestRun ReturnValue = default(TestRun);
            try
            {
                BasicAuthentication(AuthenticationData, "TestRuns_Load");
                Profiler ServiceProfiler = new Profiler("Service.TestRuns_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestRunManager.Load(AuthenticationData: AuthenticationData,
                                                      TestRunId: TestRunId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRuns_Load");
            }
        }

        /// <summary>
        /// Returns one page of test runs. The raw page values go to TestRunManager.
        /// </summary>
        [WebMethod]
        public TestRun[] TestRuns_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestRun[] ReturnValue = default(TestRun[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestRuns_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.TestRuns_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestRunManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                Condition: Condition,
                                                                Sorting: Sorting,
                                                                PageSize: PageSize,
                                                                PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRuns_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a test run.
        /// </summary>
        [WebMethod]
        public void TestRuns_Update(AuthenticationData AuthenticationData, TestRun TestRun, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestRuns_Update");
                Profiler ServiceProfiler = new Profiler("Service.TestRuns_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestRunManager.Update(AuthenticationData: AuthenticationData,
                                          TestRun: TestRun,
                                          SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRuns_Update");
            }
        }
        #endregion

        
        #region 'TestRunItems
        /// <summary>
        /// Loads one test run item by id. The TestRunItems group offers only load, query and
        /// update.
        /// </summary>
        [WebMethod]
        public TestRunItem TestRunItems_Load(AuthenticationData AuthenticationData, int TestRunItemId)
        {
            TestRunItem ReturnValue = default(TestRunItem);
            try
            {
                BasicAuthentication(AuthenticationData, "TestRunItems_Load");
                var ServiceProfiler = new Profiler("Service.TestRunItems_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestRunItemManager.Load(AuthenticationData: AuthenticationData,
                                                          TestRunItemId: TestRunItemId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRunItems_Load");
            }
        }

        /// <summary>
        /// Returns one page of test run items.
        /// </summary>
        [WebMethod]
        public TestRunItem[] TestRunItems_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestRunItem[] ReturnValue = default(TestRunItem[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestRunItems_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.TestRunItems_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestRunItemManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                    Condition: Condition,
                                                                    Sorting: Sorting,
                                                                    PageSize: PageSize,
                                                                    PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRunItems_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a test run item. The flag is converted with the "y"/"true" rule.
        /// </summary>
        [WebMethod]
        public void TestRunItems_Update(AuthenticationData AuthenticationData, TestRunItem TestRunItem, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestRunItems_Update");
                var ServiceProfiler = new Profiler("Service.TestRunItems_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestRunItemManager.Update(AuthenticationData: AuthenticationData,
                                              TestRunItem: TestRunItem,
                                              SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRunItems_Update");
            }
        }
        #endregion
        
        
        #region 'TestRunResults
        /// <summary>
        /// Loads one test run result by id. Like the TestRunItems group, this group offers only
        /// load, query and update.
        /// </summary>
        [WebMethod]
        public TestRunResult TestRunResults_Load(AuthenticationData AuthenticationData, int TestRunResultId)
        {
            TestRunResult ReturnValue = default(TestRunResult);
            try
            {
                BasicAuthentication(AuthenticationData, "TestRunResults_Load");
                Profiler ServiceProfiler = new Profiler("Service.TestRunResults_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestRunResultManager.Load(AuthenticationData: AuthenticationData,
                                                            TestRunResultId: TestRunResultId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRunResults_Load");
            }
        }

        /// <summary>
        /// Returns one page of test run results.
        /// </summary>
        [WebMethod]
        public TestRunResult[] TestRunResults_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            TestRunResult[] ReturnValue = default(TestRunResult[]);
            try
            {
                BasicAuthentication(AuthenticationData, "TestRunResults_LoadByCriteria");
                Profiler ServiceProfiler = new Profiler("Service.TestRunResults_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = TestRunResultManager.LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                      Condition: Condition,
                                                                      Sorting: Sorting,
                                                                      PageSize: PageSize,
                                                                      PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRunResults_LoadByCriteria");
            }
        }

        /// <summary>
        /// Updates a test run result.
        /// </summary>
        [WebMethod]
        public void TestRunResults_Update(AuthenticationData AuthenticationData, TestRunResult TestRunResult, string SendEmailAlert)
        {
            try
            {
                BasicAuthentication(AuthenticationData, "TestRunResults_Update");
                Profiler ServiceProfiler = new Profiler("Service.TestRunResults_Update", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    TestRunResultManager.Update(AuthenticationData: AuthenticationData,
                                                TestRunResult: TestRunResult,
                                                SendEmailAlert: StringType.StrCmp(SendEmailAlert.ToLower(), "y", false) == 0 | StringType.StrCmp(SendEmailAlert.ToLower(), "true", false) == 0);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "TestRunResults_Update");
            }
        }
        #endregion
        
        
        #region 'EntityMetadata
        /// <summary>
        /// Returns the grid metadata for a form name. The lower-case parameter names become the
        /// element names authenticationData and formName in the request.
        /// </summary>
        [WebMethod]

        public System.Collections.Generic.List<Grid> EntityMetadata_GetAll(AuthenticationData authenticationData, string formName)
        {
            System.Collections.Generic.List<Grid> result = null;
            try
            {
                BasicAuthentication(authenticationData, "EntityMetadata_GetAll");
                Profiler serviceProfiler = new Profiler("Service.EntityMetadata_GetAll", authenticationData);
                serviceProfiler.Start();
                try
                {
                    // The manager's parameters are authData and formName, and the named arguments
                    // map onto them.
                    result = EntityMetadataManager.GetAll(authData: authenticationData,
                                                          formName: formName);
                    return result;
                }
                finally
                {
                    serviceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception serverException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(authenticationData, serverException, "EntityMetadata_GetAll");
            }
        }
        #endregion

        #region 'SVN
        /// <summary>
        /// Records a source-control commit through SCMChangeListManager.SVNPostCommit. The user id,
        /// pass code and app code arrive as plain strings, and any checking of them is left to that
        /// manager. BasicAuthentication is not called and no Profiler runs. The method returns 1 on
        /// success and 2000 on any exception, and never rethrows, so the client never receives a
        /// SOAP fault.
        /// </summary>
        [WebMethod]
        public int SCMUpdate(string userId, string passCode, string appCode, string commentText, string author, string revision, string filePath)
        {
            int ScmInsertedId;
            try
            {
                // All seven strings are passed positionally, so their order must match
                // SVNPostCommit's parameters.
                SCMChangeListManager.SVNPostCommit(userId,
                                                   passCode,
                                                   appCode,
                                                   commentText,
                                                   author,
                                                   revision,
                                                   filePath);
                // 1 means only that the call completed without an exception.
                ScmInsertedId = 1;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception serverException = ex;
                // Every failure is reduced to this single value, so the client cannot tell one
                // kind of error from another.
                ScmInsertedId = 2000;
                // The error is absorbed here, so the Err object set just above is cleared again.
                ProjectData.ClearProjectError();
            }
            return ScmInsertedId;
        }
        #endregion


        #region 'SCM
        /// <summary>
        /// Adds an SCM change list and returns the manager's result. This group checks callers with
        /// PersonManager.ValidateUser instead of BasicAuthentication, and throws
        /// System.Security.Authentication.AuthenticationException, a different type from the one
        /// BasicAuthentication throws. Either exception is then passed through GetSOAPException.
        /// The ref parameters make ASMX send the credentials and the description back in the
        /// response.
        /// </summary>
        [WebMethod]
        public int SCMChangeLists_Add(ref AuthenticationData AuthenticationData, ref string Description)
        {
            int ReturnValue = default(int);
            try
            {
                // ValidateUser is given the operation name, as TryAuthenticate is. A false result
                // rejects the call before any license check runs.
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_Add"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }
                // The license check runs only after validation has succeeded, in the same order as
                // in BasicAuthentication.
                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);

                // Profiler names in this group carry an extra SCM segment between the class name
                // and the operation name.
                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeLists_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // Description is passed on by value. The manager receives its current string,
                    // not a reference to the caller's variable.
                    ReturnValue = SCMManager.SCMChangeList_Add(AuthenticationData: AuthenticationData,
                                                               Description: Description);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeLists_Add");
            }
        }
        
        /// <summary>
        /// Deletes an SCM change list by id. Both parameters are ref, so ASMX sends them back in
        /// the response.
        /// </summary>
        [WebMethod]
        public void SCMChangeLists_Delete(ref AuthenticationData AuthenticationData, ref int ChangeListId)
        {
            try
            {
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_Delete"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }
                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);

                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeLists_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // The ref parameter ChangeListId is passed to the manager as an ordinary
                    // value.
                    SCMManager.SCMChangeList_Delete(AuthenticationData: AuthenticationData,
                                                    ChangeListId: ChangeListId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeLists_Delete");
            }
        }

        /// <summary>
        /// Loads change lists for one id. The return type is an array, so the manager can return
        /// more than one entry for the id.
        /// </summary>
        [WebMethod]

        public SCMChangeList[] SCMChangeLists_Load(ref AuthenticationData AuthenticationData, int ChangeListId)
        {
            SCMChangeList[] ReturnValue = default(SCMChangeList[]);
            try
            {
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_Load"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }

                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);
                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeLists_Load", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // Only ChangeListId and the credentials go to the manager. Whatever array it
                    // returns is passed on unchanged.
                    ReturnValue = SCMManager.SCMChangeList_Load(AuthenticationData: AuthenticationData,
                                                                ChangeListId: ChangeListId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeLists_Load");
            }
        }
        
        /// <summary>
        /// Returns one page of SCM change lists. The parameters are by value and the raw page
        /// values are passed on.
        /// </summary>
        [WebMethod]
        public SCMChangeList[] SCMChangeLists_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            SCMChangeList[] ReturnValue = default(SCMChangeList[]);
            try
            {
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_LoadByCriteria"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }
                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);
                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeLists_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = SCMManager.SCMChangeList_LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                          Condition: Condition,
                                                                          Sorting: Sorting,
                                                                          PageSize: PageSize,
                                                                          PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeLists_LoadByCriteria");
            }
        }
        
        /// <summary>
        /// Adds a file entry to a change list and returns the manager's result. The comment,
        /// revision, author and path strings are stored through SCMChangeListFile_Add along with
        /// ChangeListID.
        /// </summary>
        [WebMethod]
        public int SCMChangeListFile_Add(AuthenticationData AuthenticationData, string Comment, string Revision, string Author, string FilePath, int ChangeListID)
        {
            int ReturnValue = default(int);
            try
            {
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeListFile_Add"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }
                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);
                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeListFile_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    // All six values are passed by name. ChangeListID ties the new file entry to
                    // an existing change list.
                    ReturnValue = SCMManager.SCMChangeListFile_Add(AuthenticationData: AuthenticationData,
                                                                   Comment: Comment,
                                                                   Revision: Revision,
                                                                   Author: Author,
                                                                   FilePath: FilePath,
                                                                   ChangeListID: ChangeListID);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeListFile_Add");
            }
        }
        
        /// <summary>
        /// Deletes one change-list file entry by id. Both parameters are ref.
        /// </summary>
        [WebMethod]
        public void SCMChangeListFile_Delete(ref AuthenticationData AuthenticationData, ref int ChangeListFileId)
        {
            try
            {
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeListFile_Delete"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }
                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);
                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeListFile_Delete", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    SCMManager.SCMChangeListFile_Delete(AuthenticationData: AuthenticationData,
                                                        ChangeListFileId: ChangeListFileId);
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeListFile_Delete");
            }
        }

        /// <summary>
        /// Loads the file entries for one id and returns them as an array.
        /// </summary>
        [WebMethod]

        public SCMChangeListFile[] SCMChangeListFile_Load(ref AuthenticationData AuthenticationData, ref int ChangeListFileId)
        {
            SCMChangeListFile[] ReturnValue = default(SCMChangeListFile[]);
            try
            {
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeListFile_Add"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }
                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);
                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeListFile_Add", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = SCMManager.SCMChangeListFile_Load(AuthenticationData: AuthenticationData,
                                                                    ChangeListFileId: ChangeListFileId);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeListFile_Add");
            }
        }
        
        /// <summary>
        /// Returns one page of change-list file entries. The raw page values go to SCMManager.
        /// </summary>
        [WebMethod]
        public SCMChangeListFile[] SCMChangeListFile_LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber)
        {
            SCMChangeListFile[] ReturnValue = default(SCMChangeListFile[]);
            try
            {
                if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeListFile_LoadByCriteria"))
                {
                    throw new System.Security.Authentication.AuthenticationException(zenriVia.Application.My.Resources.MessageStrings.InvalidUser);
                }
                PersonManager.CheckTrialAndLicense(AppCode: AuthenticationData.AppCode,
                                                   DeptId: AuthenticationData.DeptId);
                Profiler ServiceProfiler = new Profiler("Service.SCM.SCMChangeListFile_LoadByCriteria", AuthenticationData);
                ServiceProfiler.Start();
                try
                {
                    ReturnValue = SCMManager.SCMChangeListFile_LoadByCriteria(AuthenticationData: AuthenticationData,
                                                                              Condition: Condition,
                                                                              Sorting: Sorting,
                                                                              PageSize: PageSize,
                                                                              PageNumber: PageNumber);
                    return ReturnValue;
                }
                finally
                {
                    ServiceProfiler.Finish();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ServerException = ex;
                throw zenriVia.AppCode.SoapExceptionGenerator.GetSOAPException(AuthenticationData, ServerException, "SCMChangeListFile_LoadByCriteria");
            }
        }
        #endregion
        
    }
}
