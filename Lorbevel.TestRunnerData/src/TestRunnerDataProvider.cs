/*
 * Serves a test-runner client with JSON strings. Each public method checks an optional
 * comma-separated permission list, queries or updates runs, run items, step results, tests,
 * preferences and attachments through the injected managers, maps the domain objects to response
 * classes and serializes the response. Failures are caught and reported as Success false in the
 * JSON, or as -1 from RestartRun, and are never thrown to the caller. Methods that change runs
 * call FillContext first, so the shared request context names the caller's user, project and
 * department. Column choices and widths are stored as per-user preferences by SaveFields and
 * SaveFieldsWidth and read back by GetTestFields against the fixed _testFields catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Text;
using Lorbevel.TestRunnerData.Entity;
using static Lorbevel.TestRunnerData.Entity.JsonClasses;
using Lorbevel.Mapping;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Common.Constants;

namespace Lorbevel.TestRunnerData
{
    /// <summary>
    /// ComVisible lets COM clients create and call this class. Inputs are plain ints, strings and
    /// object arrays, and every result is a JSON string or an int.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TestRunnerDataProvider : ITestRunnerDataProvider
    {
        /// <summary>
        /// Managers and context come from the constructor and are never reassigned. _context is the
        /// one object that FillContext writes and that later manager calls run alongside.
        /// </summary>
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IDataProviderMapper _mapper;
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly ITestManager _testManager;
        private readonly ITestSetItemManager _testSetItemManager;
        private readonly ITestRunManager _testRunManager;
        private readonly IAttachmentManager _attachmentManager;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly INotificationSender _notificationSender;
        private readonly IPersonManager _personManager;
        private readonly ITestHostManager _testHostManager;
        private readonly ILinkedItemManager _linkedItemsManager;
        private readonly ILorbevelRequestContext _context;
        private readonly IMembershipManager _membershipManager;

        /// <summary>
        /// Stores the collaborators and sets the ServiceStack JSON options that shape every
        /// response string this class returns.
        /// </summary>
        public TestRunnerDataProvider(ITestRunItemManager testRunItemManager, IDataProviderMapper mapper, ITestRunResultManager testRunResultManager, ITestManager testManager, ITestSetItemManager testSetItemManager, ITestRunManager testRunManager, IAttachmentManager attachmentManager, IPreferenceManager preferenceManager, IGlobalSettingsProvider globalSettingsProvider, INotificationSender notificationSender, IPersonManager personManager, ITestHostManager testHostManager, ILinkedItemManager linkedItemsManager, ILorbevelRequestContext context, IMembershipManager membershipManager)
        {
            _testRunItemManager = testRunItemManager;
            _mapper = mapper;
            _testRunResultManager = testRunResultManager;
            _testManager = testManager;
            _testSetItemManager = testSetItemManager;
            _testRunManager = testRunManager;
            _attachmentManager = attachmentManager;
            _preferenceManager = preferenceManager;
            _globalSettingsProvider = globalSettingsProvider;
            _notificationSender = notificationSender;
            _personManager = personManager;
            _testHostManager = testHostManager;
            _linkedItemsManager = linkedItemsManager;
            _context = context;
            _membershipManager = membershipManager;

            // JsConfig settings are static, so they apply to all ServiceStack serialization in the
            // process and are set again on every construction. For example, a property
            // TestRunItemId is written as test_run_item_id, dates are written in ISO 8601, and
            // null properties appear as null instead of being left out.
            JsConfig.EmitLowercaseUnderscoreNames = true;
            JsConfig.ExcludeTypeInfo = true;
            JsConfig.DateHandler = JsonDateHandler.ISO8601;
            JsConfig.IncludeNullValues = true;
        }

        /// <summary>
        /// Evaluates a permission expression against the caller's comma-separated permission list.
        /// When either argument is null the check returns true without looking at anything else.
        /// </summary>
        private bool CheckSecurity(string securityEntity, string securityInfo)
        {
            if (securityEntity == null || securityInfo == null)
                return true;

            // Alternatives split on '|' are handled before '&', so '|' binds loosest. "A&B|C"
            // becomes "A&B" or "C", and "A&B" is then split again by the recursive call.
            if (securityEntity.Contains("|"))
                return securityEntity.Split('|').Any(c => CheckSecurity(c, securityInfo));

            // Every part must match. For example, "Tests&Admin" with "tests,admin" gives true,
            // while with "tests" alone it gives false.
            if (securityEntity.Contains("&"))
                return securityEntity.Split('&').All(c => CheckSecurity(c, securityInfo));

            // Case-insensitive exact match on list entries. Entries are not trimmed, so in "admin,
            // tests" the second entry is " tests" and does not match "Tests".
            return securityInfo.ToLower().Split(',').Contains(securityEntity.ToLower());
        }

        /// <summary>
        /// Points the request context at exactly one user, project and department before a manager
        /// call that changes data. AllowedProjects is replaced with a single entry, so any earlier
        /// project list is dropped.
        /// </summary>
        private void FillContext(int userId, int projId, int deptId)
        {
            _context.AllowedProjects = new[] { new ProjectShortInfo() { ProjectId = projId, DeptId = deptId } };
            _context.AuthenticatedAs = "user";
            _context.DeptId = deptId;
            _context.ProjId = projId;
            _context.UserId = userId;
            // Roles are looked up for this user within this project, so the same user can hold
            // different roles in different projects.
            _context.Roles = _membershipManager.GetRoles(userId, projId);
        }

        /// <summary>
        /// Returns the id of the restarted run. It returns 0 when the permission check fails or the
        /// run is not in projId, and -1 when anything throws.
        /// </summary>
        public int RestartRun(int testRunId, int projId, int deptId, int userId, string securityInfo = null)
        {
            int runId = 0;
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    FillContext(userId, projId, deptId);
                    // The run must belong to projId; a run id from another project is treated as
                    // not found and gives 0.
                    if (_testRunManager.GetCollection(x => x.Id == testRunId && x.ProjectId == projId).FirstOrDefault() != null)
                    {
                        runId = _testRunManager.RestartRun(testRunId, userId, 0, false).Id;
                    }
                }
            }
            catch (Exception ex)
            {
                runId = -1;
            }

            return runId;
        }


        /// <summary>
        /// Returns the run items of one run as TestItem rows, each carrying the non-blank custom
        /// values of its library test. Success stays unset when the permission check fails.
        /// </summary>
        public string GetTests(int testRunId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<GetTestsResponse>();
            var res = new GetTestsResponse() { Data = new List<TestItem>() };
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    // Items are filtered by both run id and project, so a run id from another
                    // project yields an empty Data list.
                    var testRuns = _testRunItemManager.GetCollectionWithPagingWithoutResults(x => x.TestRunId == testRunId && x.ProjectId == projId).ToList();
                    // Loads all library tests referenced by the run items in one query, matched by
                    // id against the items' TestId values.
                    var tests = _testManager.GetCollectionWithPagingWithoutSteps(x => testRuns.Select(t => t.TestId).Contains(x.Id), null).ToList();
                    foreach (var testRun in testRuns)
                    {
                        var t = _mapper.Map<TestRunItem, TestItem>(testRun);
                        t.Testcustomfields = new Dictionary<string, string>();
                        // Key numbers follow the position in CustomValues, including skipped
                        // blanks. For values ["a", "", "b"] the keys are custom1=a and custom3=b,
                        // with no custom2.
                        var c = 1;

                        var test = tests.FirstOrDefault(x => x.Id == testRun.TestId);

                        // A run item whose test is not found keeps an empty Testcustomfields
                        // dictionary.
                        if (test != null)
                            foreach (var customValue in test.CustomValues)
                            {
                                if (!string.IsNullOrWhiteSpace(customValue))
                                    t.Testcustomfields.Add(string.Format("custom{0}", c), customValue);
                                c++;
                            }
                        res.Data.Add(t);
                    }
                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }


        /// <summary>
        /// Catalog of every column the runner can show. Name is the key stored in preferences and
        /// matched by the Save and Get field methods. List order is what GetAllTestFields returns,
        /// and ColWidth is the default width. The Metadata objects are shared by all calls on this
        /// instance.
        /// </summary>
        private readonly IEnumerable<Metadata> _testFields = new List<Metadata>() {
                new Metadata(){
                    Name="Seq",
                    Caption= "Seq",
                    ColWidth=50
                },
                new Metadata(){
                    Name="TestName",
                    Caption= "Test Name",
                    ColWidth=100
                },
                new Metadata(){
                    Name="RunByUserName",
                    Caption= "Assigned To",
                    ColWidth=100
                },
                new Metadata(){
                    Name="TestHost",
                    Caption= "Run by Host",
                    ColWidth=100
                },
                  new Metadata(){
                    Name="IsStoppedOnFail",
                    Caption= "Stop on Failure?",
                    ColWidth=100
                },
                new Metadata(){
                    Name="StatusCode",
                    Caption= "Run Status",
                    ColWidth=100
                },
                new Metadata(){
                    Name="TestId",
                    Caption= "Test Id",
                    ColWidth=50
                },
                new Metadata(){
                    Name="RunTime",
                    Caption= "Run Time",
                    ColWidth=100
                },

                new Metadata(){
                    Name="LastRunDate",
                    Caption= "Date Last Run",
                    ColWidth=150
                },

                new Metadata(){
                    Name="LastRunByName",
                    Caption= "Last Run By",
                    ColWidth=150
                },

                new Metadata(){
                    Name="LastRunStatus",
                    Caption= "Last Run Status",
                    ColWidth=100
                },
                
                new Metadata(){
                    Name="TestRunId",
                    Caption= "Test Run Id",
                    ColWidth=50
                },
                new Metadata(){
                    Name="TestRunItemId",
                    Caption= "Test Run Item Id",
                    ColWidth=50
                },
                new Metadata(){
                    Name="TestSetId",
                    Caption= "Test Set Id",
                    ColWidth=50
                },
                new Metadata(){
                    Name="TestSetName",
                    Caption= "Test Set Name",
                    ColWidth=100
                },
                new Metadata(){
                    Name="DateStarted",
                    Caption= "Date Started",
                    ColWidth=50
                },
                new Metadata(){
                    Name="DateFinished",
                    Caption= "Date Finished",
                    ColWidth=50
                },
                new Metadata(){
                    Name="ReleaseName",
                    Caption= "Release Name",
                    ColWidth=100
                },
                new Metadata(){
                    Name="ConfigurationName",
                    Caption= "Configuration Name",
                    ColWidth=100
                },
                new Metadata(){
                    Name="AvgRunTime",
                    Caption= "Avg Run Time",
                    ColWidth=100
                },
                 new Metadata(){
                    Name="TestDescription",
                    Caption= "Test Description",
                    ColWidth=200
                }
            };

        /// <summary>
        /// Builds the caller's column list. It uses the saved column order and the saved widths for
        /// this app code, project, department and user, and falls back to the default columns and
        /// the catalog widths.
        /// </summary>
        public string GetTestFields(int projId, int deptId, int userId)
        {
            var ser = new JsonSerializer<GetTestFieldsResponse>();
            var appCode = _globalSettingsProvider.AppCode;
            var res = new GetTestFieldsResponse() { Columns = new List<ColumnItem>() };
            try
            {

                // SaveFields adds a new preference row on every save, so several rows can match;
                // only the first one the manager returns is used.
                var pref = _preferenceManager.GetCollection(
                        x =>
                            x.AppCode == appCode && x.ProjectId == projId && x.DeptId == deptId &&
                            x.UserId == userId && x.Code == "TestRunner-Fields").FirstOrDefault();

                var prefW = _preferenceManager.GetCollection(
                       x =>
                           x.AppCode == appCode && x.ProjectId == projId && x.DeptId == deptId &&
                           x.UserId == userId && x.Code == "TestRunner-Fields-Widths").FirstOrDefault();

                // Widths come from the JSON object written by SaveFieldsWidth, for example
                // {"TestName":250}. If that text does not parse or a value does not convert to an
                // int, the inner catch leaves the dictionary empty and catalog widths are used.
                Dictionary<string, int> fieldWidths = new Dictionary<string, int>();

                if (prefW != null)
                {
                    try
                    {
                        fieldWidths = JsonObject.Parse(prefW.Value).ToDictionary(
                                              x => x.Key,
                                              x => Convert.ToInt32(x.Value)
                                );
                    }
                    catch (Exception ex)
                    {
                    }

                }

                string[] cols;
                if (pref == null)
                {
                    // Default columns when the user has saved none: the first eleven catalog
                    // entries, in catalog order.
                    cols = new[]
                    {
                            "Seq",
                            "TestName",
                            "RunByUserName",
                            "TestHost",
                            "IsStoppedOnFail",
                            "StatusCode",
                            "TestId",
                            "RunTime",
                            "LastRunDate",
                            "LastRunByName",
                            "LastRunStatus"
                        };
                }
                else
                {
                    // SaveFields joins names with ", ", so this exact separator splits them back.
                    // A name stored with different spacing would keep the space and match no
                    // catalog entry.
                    cols = pref.Value.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                }

                foreach (var field in cols)
                {

                    // Names not in the catalog are skipped. A found width is written onto the
                    // shared Metadata object itself, so later calls on this instance,
                    // GetAllTestFields included, see that width until another preference replaces
                    // it.
                    var foundField = _testFields.FirstOrDefault(x => x.Name == field);
                    if (foundField != null)
                    {
                        //if we have a field width- map it
                        if (fieldWidths.ContainsKey(field))
                            foundField.ColWidth = fieldWidths[field];
                        res.Columns.Add(_mapper.Map<Metadata, ColumnItem>(foundField));
                    }

                }
                // Columns come out in the stored order, not catalog order.
                res.Success = true;
            }
            catch (Exception ex)
            {
                res.Success = false;
            }
            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Returns the step results of one run item in projId, mapped to StepDataItem rows. Success
        /// stays unset when the permission check fails.
        /// </summary>
        public string GetSteps(int testRunId, int testRunItemId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<GetStepsResponse>();
            var res = new GetStepsResponse()
            {
                Data = new List<StepDataItem>()
            };

            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    var steps = _testRunResultManager.GetTestRunResultsByProject(testRunItemId, projId);
                    res.Data = _mapper.MapCollection<TestRunResult, StepDataItem>(steps).ToList();
                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Calls the manager's UpdateRunsByTestSet for a test set after filling the request context
        /// with the caller. Success stays unset when the permission check fails.
        /// </summary>
        public string UpdateRunsByTestSet(int testSetId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<UpdateRunsByTestSetResponse>();
            var res = new UpdateRunsByTestSetResponse();
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    FillContext(userId, projId, deptId);
                    _testRunManager.UpdateRunsByTestSet(testSetId, projId, userId);
                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Applies a runner save to one run item. It rebuilds the step result list, updates item
        /// fields, optionally writes the steps back to the library test, and then handles a status
        /// change with its notifications and blocking. Every manager Update runs before the status
        /// rule is checked, so those writes stay saved even when the status change is refused.
        /// </summary>
        public string SaveTest(string jsonTest, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<SaveTestResponse>();
            var res = new SaveTestResponse();
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    var sr = new JsonSerializer<SaveTestComObject>();
                    // jsonTest must follow the SaveTestComObject shape and the
                    // lowercase-underscore naming set in the constructor.
                    var saveTestComObject = sr.DeserializeFromString(jsonTest);
                    var saveTestRequest = _mapper.Map<SaveTestComObject, SaveTestRequest>(saveTestComObject);

                    // A null Steps list leaves the item's step results untouched. An empty list
                    // replaces them with none.
                    var steps = saveTestComObject.Steps == null
                        ? null
                        : _mapper.Map<IEnumerable<TestStepComObject>, IEnumerable<TestStepItem>>(
                            saveTestComObject.Steps);

                    var testRunItemId = saveTestRequest.Testrunitemid;
                    var testRunItem =
                        _testRunItemManager.GetCollection(x => x.Id == testRunItemId && x.ProjectId == projId)
                            .FirstOrDefault();


                    // The exception is caught below and only becomes Success false; its message is
                    // not returned.
                    if (testRunItem == null)
                        throw new Exception(string.Format("Test run item '{0}' not found in project '{1}'",
                            testRunItemId, projId));

                    if (steps != null)
                    {
                        var testRunResults = testRunItem.TestRunResults.ToList();
                        var savedResults = new List<TestRunResult>();

                        // Steps are renumbered 1..n in the order received. For incoming [result 7,
                        // new, result 3], result 7 gets Seq 1, the new step 2 and result 3 gets
                        // Seq 3.
                        var c = 1;
                        foreach (var step in steps)
                        {
                            // A result id of 0 marks a step added in the runner; it gets no id and
                            // no TestStepId here.
                            if (step.Testrunresultid == 0) //new step
                            {
                                savedResults.Add(new TestRunResult()
                                {
                                    Seq = c,
                                    ActualResult = step.Actualresult,
                                    ExpectedResult = step.Expectedresult,
                                    IsStoppedOnFail = step.Critical ?? false,
                                    StatusCode = step.Statuscode,
                                    Step = step.Stepname
                                });
                                c++;
                            }
                            else
                            {
                                // A step whose id is not among this item's results is dropped
                                // without using a number, so Seq has no gaps.
                                var trr =
                                    testRunResults.FirstOrDefault(
                                        x =>
                                            x.Id == step.Testrunresultid);
                                // For existing results, only fields sent as non-null are
                                // overwritten, so a client can send just a changed status.
                                if (trr != null)
                                {
                                    if (step.Statuscode != null)
                                        trr.StatusCode = step.Statuscode;
                                    if (step.Expectedresult != null)
                                        trr.ExpectedResult = step.Expectedresult;
                                    if (step.Actualresult != null)
                                        trr.ActualResult = step.Actualresult;
                                    if (step.Critical != null) trr.IsStoppedOnFail = step.Critical.Value;
                                    if (step.Stepname != null) trr.Step = step.Stepname;
                                    trr.Seq = c;
                                    c++;
                                    savedResults.Add(trr);
                                }
                            }
                        }

                        // The list replaces the item's results wholesale; existing results not
                        // named in the incoming steps are left out.
                        testRunItem.TestRunResults = savedResults.ToArray();
                    }

                    // Critical, Runtime, Runbyuserid and Runbyhostid follow the same rule: null
                    // means leave unchanged.
                    if (saveTestRequest.Critical != null)
                    {
                        testRunItem.IsStoppedOnFail = saveTestRequest.Critical.Value;
                    }


                    if (saveTestRequest.Runtime != null)
                        testRunItem.RunTime =
                            Convert.ToInt32(saveTestRequest.Runtime.Value);

                    // A value of 0 clears the assignment by storing null; any other value is
                    // stored as the user id. The host id works the same way.
                    if (saveTestRequest.Runbyuserid != null)
                        testRunItem.RunByUserId = saveTestRequest.Runbyuserid.Value == 0
                            ? (int?)null
                            : Convert.ToInt32(saveTestRequest.Runbyuserid.Value);
                    if (saveTestRequest.Runbyhostid != null)
                        testRunItem.HostId = saveTestRequest.Runbyhostid.Value == 0
                            ? (int?)null
                            : Convert.ToInt32(saveTestRequest.Runbyhostid.Value);

                    // The returned item is kept because the code below reads its TestRunResults
                    // and ids.
                    testRunItem = _testRunItemManager.Update(testRunItem);
                    // Writing back to the library test happens only when SaveToTestLibrary is true
                    // and the test is not tokenized.
                    if (saveTestRequest.SaveToTestLibrary != null)
                        if (saveTestRequest.SaveToTestLibrary.Value)
                        {
                            var test = _testManager.Get(testRunItem.TestId);
                            if (test != null && !test.IsTokenized)
                            {
                                var testSteps = new List<TestStep>();
                                // Results with TestStepId 0 become new library steps. The others
                                // update their matching library step, and a result pointing to a
                                // step not in the test is skipped.
                                foreach (var testRunResult in testRunItem.TestRunResults)
                                {
                                    if (testRunResult.TestStepId == 0)
                                    {
                                        testSteps.Add(new TestStep
                                        {
                                            IsStoppedOnFail = testRunResult.IsStoppedOnFail,
                                            ProjectId = projId,
                                            CreateUserId = userId,
                                            UpdateUserId = userId,
                                            DateCreated = DateTime.Now,
                                            DateUpdated = DateTime.Now,
                                            ExpectedResult = testRunResult.ExpectedResult,
                                            Step = testRunResult.Step,
                                            Seq = testRunResult.Seq,
                                            TestId = testRunItem.TestId
                                        });
                                    }
                                    else
                                    {
                                        // Library steps with no matching run result are not added
                                        // to testSteps, so the array assigned below no longer
                                        // contains them.
                                        var testStep = test.TestStep.FirstOrDefault(x => x.Id == testRunResult.TestStepId);
                                        if (testStep != null)
                                        {
                                            testStep.Seq = testRunResult.Seq;
                                            testStep.IsStoppedOnFail = testRunResult.IsStoppedOnFail;
                                            testStep.DateUpdated = DateTime.Now;
                                            testStep.ExpectedResult = testRunResult.ExpectedResult;
                                            testStep.Step = testRunResult.Step;
                                            testStep.UpdateUserId = userId;
                                            testSteps.Add(testStep);
                                        }
                                    }
                                }

                                // The library test's steps are replaced by this list, in
                                // run-result order.
                                test.TestStep = testSteps.ToArray();
                                test.UpdateUserId = userId;

                                test = _testManager.Update(test);

                                // New steps get their ids from the update, and each id is copied
                                // back to the run result with the same Seq. This relies on Seq
                                // being unique among the item's results.
                                foreach (var testStep in test.TestStep)
                                {
                                    var trr =
                                        testRunItem.TestRunResults.FirstOrDefault(
                                            x => x.Seq == testStep.Seq);
                                    if (trr != null) trr.TestStepId = testStep.Id;
                                }

                                // Results are sorted by Seq before the second item update, so the
                                // stored order matches the numbering.
                                testRunItem.TestRunResults =
                                    testRunItem.TestRunResults.OrderBy(x => x.Seq)
                                        .ToArray();

                                _testRunItemManager.Update(testRunItem);

                                //update steps in test set items too
                                if (saveTestRequest.Critical != null)
                                {
                                    // When Critical was sent, the stop-on-failure flag is copied
                                    // to every test set item for this test in the run's test set.
                                    // Only items whose flag differs are written.
                                    var testSetId =
                                        _testRunManager.Get(testRunItem.TestRunId).TestSetId;
                                    var testId = testRunItem.TestId;
                                    var testSetItems =
                                        _testSetItemManager.GetCollectionWithManualSettingFKId(testSetId,
                                            x => x.TestId == testId).ToList();

                                    foreach (var testSetItem in testSetItems)
                                    {
                                        if (testSetItem.IsStoppedOnFail !=
                                            saveTestRequest.Critical.Value)
                                        {
                                            testSetItem.IsStoppedOnFail =
                                                saveTestRequest.Critical.Value;
                                            testSetItem.DateUpdated = DateTime.Now;
                                            _testSetItemManager.UpdateWithManualSettingFKId(testSetItem);
                                        }
                                    }
                                }
                            }
                        }

                    // The status branch runs only when a status is sent and differs from the
                    // current one, ignoring case; "PASSED" over "passed" counts as no change.
                    if (saveTestRequest.Statuscode != null &&
                        !String.Equals(testRunItem.StatusCode, saveTestRequest.Statuscode,
                            StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Passed is refused while any step is failed or blocked. The response then
                        // carries Msg and Success false, and no status notification is sent.
                        if (saveTestRequest.Statuscode.ToLower() == "passed")
                        {
                            if (
                                testRunItem.TestRunResults.Any(
                                    x => x.StatusCode.ToLower() == "failed" || x.StatusCode.ToLower() == "blocked"))
                            {
                                res.Msg =
                                    "Unable to set test status to \"Passed\" because some steps were failed or blocked.";
                                res.Success = false;
                                return ser.SerializeToString(res);
                            }
                        }

                        testRunItem.StatusCode = saveTestRequest.Statuscode;

                        // A missing runtime is passed as 0.
                        _testRunItemManager.UpdateTestRunItemStatus(testRunItem.TestId, testRunItem.Id,
                            testRunItem.StatusCode, saveTestRequest.Runtime ?? 0, userId);

                        // The item notification goes out before any dependent items are blocked,
                        // and the run notification goes out last.
                        _notificationSender.SendNotification(projId, "TestRunItems", testRunItem.Id);
                        // A failed item marked stop-on-failure blocks the rest of its run: every
                        // other item still awaiting run or in progress becomes Blocked and gets
                        // its own status update and notification.
                        if (testRunItem.IsStoppedOnFail && testRunItem.StatusCode.ToLower() == "failed")
                        {
                            var runId = testRunItem.TestRunId;
                            var runItemId = testRunItem.Id;
                            // These status strings are compared in lowercase with plain equality
                            // inside the query, unlike the case-insensitive checks above.
                            foreach (var t in
                                _testRunItemManager.GetCollection(
                                    x =>
                                        (x.StatusCode == "awaiting run" || x.StatusCode == "in progress") &&
                                        x.TestRunId == runId && x.Id != runItemId))
                            {
                                t.StatusCode = "Blocked";
                                _testRunItemManager.Update(t);
                                _testRunItemManager.UpdateTestRunItemStatus(t.TestId, t.Id, t.StatusCode, 0, userId);
                                _notificationSender.SendNotification(projId, "TestRunItems", t.Id);
                            }
                        }

                        _notificationSender.SendNotification(projId, "TestRuns", testRunItem.TestRunId);
                    }
                    else
                    {
                        // With no status change, only the item notification is sent.
                        _notificationSender.SendNotification(projId, "TestRunItems", testRunItem.Id);
                    }

                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Returns a new empty instance on each call, for COM clients to fill and serialize as the
        /// jsonTest argument of SaveTest.
        /// </summary>
        public SaveTestComObject GetSaveTestComObject()
        {
            return new SaveTestComObject();
        }

        public TestStepComObject GetTestStepComObject()
        {
            return new TestStepComObject();
        }

        /// <summary>
        /// Returns the attachments of one Tests, TestSteps or TestRunResults record in projId,
        /// ordered by Seq.
        /// </summary>
        public string GetAttachments(int id, string entityCode, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<GetAttachmentsResponse>();
            var validEntities = new List<string> { "TestRunResults", "TestSteps", "Tests" };
            var res = new GetAttachmentsResponse();
            try
            {
                // The entity code is checked against the allowed list ignoring case, but the query
                // below uses the code exactly as passed. A code that differs only in case passes
                // this check yet may find no rows.
                if (validEntities.Contains(entityCode, StringComparer.InvariantCultureIgnoreCase) && CheckSecurity("Tests", securityInfo))
                {
                    var files = _attachmentManager.GetCollection(x => x.EntityCode == entityCode && x.FKId == id && x.ProjectId == projId).OrderBy(x => x.Seq);
                    res.Files = _mapper.MapCollection<FileAttachment, AttachmentItem>(files).ToList();
                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Stores the caller's visible columns as one preference value such as "Seq, TestName,
        /// StatusCode", in the order given, which GetTestFields later reads back.
        /// </summary>
        public string SaveFields(object[] fields, int projId, int deptId, int userId)
        {
            var ser = new JsonSerializer<SaveFieldsResponse>();
            var appCode = _globalSettingsProvider.AppCode;
            var res = new SaveFieldsResponse();
            try
            {
                var validFields = new List<Metadata>();
                foreach (var field in fields)
                {
                    // A non-string element makes the cast throw, which gives Success false; a null
                    // element matches nothing and is skipped. Names are stored in catalog casing,
                    // so "testname" is saved as "TestName".
                    var val = _testFields.FirstOrDefault(x => string.Equals(x.Name, (string)field, StringComparison.CurrentCultureIgnoreCase));
                    if (val != null) validFields.Add(val);
                }
                // When no valid name was given, nothing is saved and Success is false.
                if (validFields.Any())
                {
                    // A new row is added on every save rather than an existing one being updated;
                    // GetTestFields reads the first match.
                    _preferenceManager.Add(new Preference()
                    {
                        AppCode = appCode,
                        Code = "TestRunner-Fields",
                        Value = String.Join(", ", validFields.Select(x => x.Name)),
                        ProjectId = projId,
                        DeptId = deptId,
                        UserId = userId,
                        UpdateUserId = userId,
                        DateCreated = DateTime.Now,
                        DateUpdated = DateTime.Now
                    });
                    res.Success = true;
                }
                else
                {
                    res.Success = false;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }


        /// <summary>
        /// Returns the whole catalog in list order, for choosing columns. Widths reflect any change
        /// GetTestFields has already made to the shared entries.
        /// </summary>
        public string GetAllTestFields(int projId, int deptId, int userId)
        {
            var ser = new JsonSerializer<GetAllTestFieldsResponse>();
            var res = new GetAllTestFieldsResponse() { Columns = new List<ColumnItem>() };
            try
            {
                res.Columns = _mapper.MapCollection<Metadata, ColumnItem>(_testFields).ToList();
                res.Success = true;
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Returns the project's users sorted by last name.
        /// </summary>
        public string GetUsers(int projId, int deptId, int userId)
        {
            var ser = new JsonSerializer<GetUsersResponse>();
            var res = new GetUsersResponse() { Values = new List<User>() };
            try
            {
                var values = _personManager.GetUsersByProjId(projId);
                res.Values = _mapper.MapCollection<Person, User>(values.OrderBy(x => x.LastName)).ToList();
                res.Success = true;
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Hosts are filtered by department and active flag only, so every active host in deptId is
        /// returned for any project.
        /// </summary>
        public string GetHosts(int projId, int deptId, int userId)
        {
            var ser = new JsonSerializer<GetHostsResponse>();
            var res = new GetHostsResponse() { Values = new List<Host>() };
            try
            {
                var values = _testHostManager.GetCollection(x => x.DeptId == deptId && x.IsActive);
                res.Values = _mapper.MapCollection<TestHost, Host>(values).ToList();
                res.Success = true;
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Returns one run of projId. When the mapped run has no test set name, the name of its
        /// first run item is used, or "unknown" when it has no items. Success stays unset when the
        /// run is not found.
        /// </summary>
        public string GetRun(int runId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<GetRunResponse>();
            var res = new GetRunResponse();
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    var run = _testRunManager.GetViewRun(runId, projId);
                    if (run != null)
                    {
                        res.Run = _mapper.Map<ZALNETIA.Common.Domain.TestRun, Entity.JsonClasses.TestRun>(run);
                        if (res.Run.Testsetname == null)
                        {
                            var testRunItem = _testRunItemManager.GetCollectionWithPagingWithoutResults(x => x.TestRunId == runId).FirstOrDefault();
                            res.Run.Testsetname = testRunItem != null ? testRunItem.TestName : "unknown";
                        }
                        res.Success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Starts a run through the run manager with no request-context fill. Success stays unset
        /// when the permission check fails.
        /// </summary>
        public string StartRun(int runId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<StartStopRunResponse>();
            var res = new StartStopRunResponse();
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    _testRunManager.StartRun(runId, projId);
                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Sets a run's status after filling the request context. Unlike most methods here, it
        /// returns the exception message in Msg on failure.
        /// </summary>
        public string SaveRun(int runId, string statusCode, int projId, int deptId, int userId)
        {
            var ser = new JsonSerializer<SaveRunResponse>();
            var res = new SaveRunResponse();
            try
            {
                FillContext(userId, projId, deptId);
                // Only a run of the caller's project is changed, as in RestartRun.
                if (_testRunManager.GetCollection(x => x.Id == runId && x.ProjectId == projId).FirstOrDefault() != null)
                {
                    _testRunManager.UpdateRunStatus(runId, statusCode, userId);
                    res.Success = true;
                }
                else
                {
                    res.Success = false;
                    res.Msg = "Test run not found.";
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
                res.Msg = ex.Message;
            }

            return ser.SerializeToString(res);
        }
        /// <summary>
        /// Stops a run through the run manager with no request-context fill. Success stays unset
        /// when the permission check fails.
        /// </summary>
        public string StopRun(int runId, int projId, int deptId, int userId, string securityInfo = null)
        {

            var ser = new JsonSerializer<StartStopRunResponse>();
            var res = new StartStopRunResponse();
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    _testRunManager.StopRun(runId, projId);
                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Asks the run manager to reset the run's time. Success stays unset when the permission
        /// check fails.
        /// </summary>
        public string ResetTime(int runId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<StartStopRunResponse>();
            var res = new StartStopRunResponse();
            try
            {
                if (CheckSecurity("Tests", securityInfo))
                {
                    _testRunManager.ResetTime(runId, projId);
                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

        /// <summary>
        /// Returns the items linked to one record in projId, grouped by the linked entity code.
        /// Each group carries a plural display title and one child per link.
        /// </summary>
        public string GetLinkedItems(string entityCode, int fkId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var ser = new JsonSerializer<GetLinkedItemsResponse>();
            var res = new GetLinkedItemsResponse() { Items = new List<Entity.JsonClasses.LinkedItem>() };
            try
            {
                var lis = _linkedItemsManager.GetCollection(x => x.EntityCode == entityCode && x.FKId == fkId && x.ProjectId == projId).GroupBy(x => x.LinkedEntityCode);
                foreach (var li in lis)
                {
                    var litem = new Entity.JsonClasses.LinkedItem() { Title = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(li.Key), Entitycode = li.Key, Children = new List<LinkedItemChild>() };
                    foreach (var l in li)
                    {
                        litem.Children.Add(new LinkedItemChild() { Id = l.LinkedFkId, Title = l.Title, Linktype = l.LinkType, Isactive = l.IsActive, Status = l.Status });
                    }
                    res.Items.Add(litem);
                }
                res.Success = true;
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }


        /// <summary>
        /// Stores the widths of the named columns as a JSON object preference, for example fields
        /// ["TestName","Seq"] with widths [250,40] saves {"TestName":250,"Seq":40}. When the two
        /// arrays differ in length nothing is saved and Success is not set.
        /// </summary>
        public string SaveFieldsWidth(object[] fields, object[] widths, int projId, int deptId, int userId)
        {
            var ser = new JsonSerializer<SaveFieldsWidthResponse>();
            var res = new SaveFieldsWidthResponse();
            try
            {
                if (fields.Length == widths.Length)
                {
                    var colWidthDict = new Dictionary<string, int>();
                    for (var c = 0; c < fields.Length; c++)
                    {
                        var fieldName = (string)fields[c];
                        // Unboxing needs a boxed int exactly; a boxed long or double throws, and
                        // the whole call reports Success false.
                        var col = (int)widths[c];
                        var f = _testFields.FirstOrDefault(x => string.Equals(x.Name, fieldName, StringComparison.CurrentCultureIgnoreCase));
                        // Unknown names are skipped. A name given twice makes Add throw, which
                        // also ends in Success false.
                        if (f != null) colWidthDict.Add(f.Name, col);
                    }

                    var serializer = new JsonSerializer<Dictionary<string, int>>();
                    // As in SaveFields, every save adds a new preference row, and GetTestFields
                    // reads the first match the manager returns.
                    _preferenceManager.Add(new Preference()
                    {
                        AppCode = _globalSettingsProvider.AppCode,
                        Code = "TestRunner-Fields-Widths",
                        Value = serializer.SerializeToString(colWidthDict),
                        ProjectId = projId,
                        DeptId = deptId,
                        UserId = userId,
                        UpdateUserId = userId,
                        DateCreated = DateTime.Now,
                        DateUpdated = DateTime.Now
                    });

                    res.Success = true;
                }
            }
            catch (Exception ex)
            {
                res.Success = false;
            }

            return ser.SerializeToString(res);
        }

    }
}
