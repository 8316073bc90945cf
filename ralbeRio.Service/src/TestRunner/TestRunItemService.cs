/*
 * Serves requests on the items of a test run: it lists a run's items, saves step results and
 * status for one item, saves one item's custom fields, and checks that an item's required custom
 * fields are filled. Every handler runs its work as a lambda passed to ExecuteRequest from the
 * base class. The shared _requestContext has its ProjId, EntityCode and FKId set before manager
 * calls, and those values stay set for the rest of the request. Text stored through this service
 * is passed through _unicodeHelper.Encode, and text returned to callers is passed through Decode.
 * When the results and status of an item are saved, the item is written first, then its status,
 * then the run and the test statistics are recalculated.
 */
using ServiceStack;
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.TestRunner.TestRunItem;
using System.Linq.Expressions;
using ralbeRio.Service.Entity.TestRunner;

namespace ralbeRio.Service.TestRunner
{
    public class TestRunItemService : SecureRequestServiceBase
    {
        #region Fields
        private readonly ISecurityProvider _securityProvider;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly ITestRunManager _testRunManager;
        private readonly ITestSetItemManager _testSetItemManager;
        private readonly ITestManager _testManager;
        private readonly IDtoMapper _mapper;
        private readonly INotificationSender _notificationSender;
        /// <summary>
        /// The same instance is also handed to the base class. Handlers switch EntityCode and FKId
        /// between the run, the item and the test before writing each of them.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        private readonly ICustomFieldManager _customFieldManager;
        /// <summary>
        /// Encode is applied to incoming step and custom field text before it is stored; Decode is
        /// applied to each response object before it is returned.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IAttachmentManager _attachmentManager;
        private readonly ITestStepManager _testStepManager;
        /// <summary>
        /// Supplies the per-department switch read with GetTestRunsIsActualResultRequired, which
        /// turns on the actual-result checks in the step-result Patch.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        #endregion
        #region Constructors
        /// <summary>
        /// The security-by-request provider, notification send context, service cache and caching
        /// context are passed only to the base class. The request context is both passed to the
        /// base class and kept in a field.
        /// </summary>
        public TestRunItemService(ISecurityByRequestProvider securityByRequestProvider,
            ISecurityProvider securityProvider,
            ITestRunItemManager testRunItemManager,
            ITestManager testManager,
            IDtoMapper mapper,
            ITestRunManager testRunManager, 
            ITestSetItemManager testSetItemManager,
            INotificationSender notificationSender,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IDateTimeFormattedHelper dateTimeFormattedHelper,
            ICustomFieldManager customFieldManager,
            IUnicodeHelper unicodeHelper,
            IAttachmentManager attachmentManager, 
            ITestStepManager testStepManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IPreferenceManager preferenceManager) 
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _securityProvider = securityProvider;
            _testRunItemManager = testRunItemManager;
            _testManager = testManager;
            _mapper = mapper;
            _testRunManager = testRunManager;
            _testSetItemManager = testSetItemManager;
            _notificationSender = notificationSender;
            _requestContext = requestContext;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _customFieldManager = customFieldManager;
            _unicodeHelper = unicodeHelper;
            _attachmentManager = attachmentManager;
            _testStepManager = testStepManager;
            _preferenceManager = preferenceManager;
        }

        #endregion
        #region Methods

	    /// <summary>
	    /// Returns every item of one run in one project in a single response. NbrFiles and
	    /// TestCallsOtherTest are filled in memory from two extra queries that cover all the items
	    /// at once, rather than one query per item.
	    /// </summary>
	    public CollectionResponseBase<TestRunItemResponse> Get(TestRunItemGetRequest request) 
		{
			return ExecuteRequest(request, r => 
			    {
			        int testRunId = r.TestRunId;

			        int projectId = r.ProjectId;

			        // Both read checks are made before any data is queried.
			        _securityProvider.CheckAccess<Test>((AccessType.Read));

			        _securityProvider.CheckAccess<TestRun>((AccessType.Read));

			        // The query is made into a list so that it can be enumerated several times
			        // below: for the attachment filter, the mapping and the test ids.
			        List<TestRunItem> testRunItems =
			            _testRunItemManager.GetCollectionWithPagingWithoutResults(
			                    x => x.TestRunId == testRunId && x.ProjectId == projectId)
			                .ToList();


			    // Attachments belong to tests, not to run items. The entity code is compared as
			    // the text of the numeric Test code, and FKId is matched against the test ids of
			    // the loaded items.
			    List<FileAttachment> attachmentList =
			        _attachmentManager.GetCollection(x => x.EntityCode == ((int) EntityCode.Test).ToString() &&
			                                              testRunItems.Select(tri => tri.TestId).Contains(x.FKId)).ToList();

                
			        // From here to the end of the request, the context refers to this run in this
			        // project.
			        _requestContext.ProjId = projectId;
			        _requestContext.EntityCode = EntityCode.TestRun;
			        _requestContext.FKId = testRunId;

			        // The number of loaded items is passed as the count, so the count equals the
			        // length of the list returned.
			        var testRunItemsResponse =
			            _mapper.MapToResponse<TestRunItemResponse, TestRunItem>(testRunItems, null, testRunItems.Count);

                    var testIds = testRunItems.Select(x => x.TestId).ToArray();

			        // Only steps with CallToTestId above zero are fetched, and only their TestId
			        // field, because the code needs nothing more than whether such a step exists
			        // for a test. Example: if test 7 has one step with CallToTestId 12, every item
			        // for test 7 gets TestCallsOtherTest set to true.
			        var testSteps =
			            _testStepManager.GetCollection(x => testIds.Contains(x.TestId) && x.CallToTestId > 0, null, null,
			                new IFieldParam<TestStep>[]
			                {
			                    new FieldParam<TestStep>() {Field = x => x.TestId}
			                });

			        // Guards against the mapper returning null or a response without results.
			        if (testRunItemsResponse?.Results != null)
			        {
			            foreach (var res in testRunItemsResponse.Results)
			            {
			                _unicodeHelper.Decode(res);
			                // Counts are taken per test, so two items of the same test in a run
			                // both show the same count. Example: 3 attachments on test 7 give
			                // NbrFiles 3 to each item for test 7.
			                res.NbrFiles = attachmentList.Count(x => x.FKId == res.TestId);
			                res.TestCallsOtherTest = testSteps.Any(x => x.TestId == res.TestId);
			            }
			        }

			        return testRunItemsResponse;
			    });
		}
        

        /// <summary>
        /// Saves one item's step results and status. It first encodes the incoming text, then loads
        /// the item and maps the request onto it, rebuilds the results, applies the department's
        /// actual-result checks and stamps the start date. It can then write the steps back to the
        /// test library and persist the item, after which it updates statuses and recalculates the
        /// run and test statistics. The returned response is built after ExecuteRequest returns and
        /// does not depend on the lambda.
        /// </summary>
        public SaveTestResponse Patch(TestRunItemPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // Encode unicode characters in the test results
                if (r.Steps != null)
                {
                    // Encoding is done before anything else, so the result copies and the status
                    // comparisons below all work on the encoded strings.
                    foreach (var step in r.Steps)
                    {
                        step.ActualResult = _unicodeHelper.Encode(step.ActualResult);
                        step.ExpectedResult = _unicodeHelper.Encode(step.ExpectedResult);
                        step.StatusCode = _unicodeHelper.Encode(step.StatusCode);
                        step.StepName = _unicodeHelper.Encode(step.StepName);
                        step.StepCriteria = _unicodeHelper.Encode(step.StepCriteria);
                    }
                }

                var userId = _requestContext.UserId;
                var testRunItemId = r.TestRunItemId;
                var projectId = r.ProjectId;
                var steps = r.Steps;

                // Filtering by both id and project means an id from another project is reported as
                // not found.
                var testRunItemFromDb = _testRunItemManager.GetCollection(x => x.Id == testRunItemId && x.ProjectId == projectId).FirstOrDefault();

                if (testRunItemFromDb == null)
                    throw new Exception($"The test run item '{testRunItemId}' was not found in the project '{projectId}'.");

                var testRunItem = _mapper.MapFromRequest(r, testRunItemFromDb);

                // May be null when the manager returns null; the rebuild below then starts from an
                // empty list.
                testRunItem.TestRunResults = _testRunItemManager.GetTestRunResults(testRunItemId)?.ToArray();
                // When the request has no Steps, the stored results are kept as loaded and none of
                // the step-level checks below run.
                if (steps != null)
                {
                    var testResults = testRunItem.TestRunResults?.ToList() ?? new List<TestRunResult>();
                    var newTestResults = new List<TestRunResult>();
                    // Every kept or new step gets the next Seq in request order. Stored results
                    // that the request does not mention are not added to newTestResults, so they
                    // are left out of the array assigned after validation. Example: steps [new, id
                    // 40, id 99 unknown] give Seq 1 to the new one and Seq 2 to 40, and 99 is
                    // skipped.
                    int seq = 1;
                    foreach (var step in steps)
                    {
                        // A zero id marks a result that does not exist yet. A null Critical is
                        // stored as not stopping on failure.
                        if (step.TestRunResultId == 0)
                        {
                            newTestResults.Add(new TestRunResult()
                            {
                                Seq = seq,
                                ActualResult = step.ActualResult,
                                ExpectedResult = step.ExpectedResult,
                                IsStoppedOnFail = step.Critical ?? false,
                                StatusCode = step.StatusCode,
                                Step = step.StepName,
                                StepCriteria = step.StepCriteria
                            });
                            seq++;
                        }
                        else
                        {
                            // An id that matches no stored result is skipped and does not use up a
                            // Seq number.
                            var oldTestResult = testResults.FirstOrDefault(x => x.Id == step.TestRunResultId);
                            if (oldTestResult != null)
                            {
                                // Null fields in the request keep the stored values, so a step can
                                // be patched one field at a time.
                                if (step.StatusCode != null)
                                    oldTestResult.StatusCode = step.StatusCode;

                                if (step.ExpectedResult != null)
                                    oldTestResult.ExpectedResult = step.ExpectedResult;

                                if (step.ActualResult != null)
                                    oldTestResult.ActualResult = step.ActualResult;

                                if (step.Critical != null)
                                    oldTestResult.IsStoppedOnFail = step.Critical.Value;

                                if (step.StepName != null)
                                    oldTestResult.Step = step.StepName;

                                if (step.StepCriteria != null)
                                    oldTestResult.StepCriteria = step.StepCriteria;

                                oldTestResult.Seq = seq;

                                seq++;

                                newTestResults.Add(oldTestResult);
                            }
                        }
                    }


                    // Validate if it is possible to save results with empty actual result.
                    if (_preferenceManager.GetTestRunsIsActualResultRequired(_requestContext.DeptId))
                    {
                        // Only passed and failed steps are checked. All offending steps are
                        // gathered into one message joined with <br/> before it is thrown.
                        // Example: steps 2 and 4 passed with blank results give "Step #2 is passed
                        // but Actual Result is empty.<br/>Step #4 is passed but Actual Result is
                        // empty."
                        var errorMessage = string.Empty;
                        
                        foreach (var testResult in newTestResults)
                        {
                            if (string.Equals(testResult.StatusCode, "passed", StringComparison.CurrentCultureIgnoreCase) || string.Equals(testResult.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (string.IsNullOrWhiteSpace(testResult.ActualResult))
                                {
                                    if (!string.IsNullOrEmpty(errorMessage))
                                        errorMessage += "<br/>";

                                    errorMessage += $"Step #{testResult.Seq} is {testResult.StatusCode} but Actual Result is empty.";
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(errorMessage))
                            throw new Exception(errorMessage);
                    }

                    // The item's results are replaced only after validation has passed, so a
                    // thrown error leaves the loaded results on the entity.
                    testRunItem.TestRunResults = newTestResults.ToArray();
                }

                // Assigned only inside the branch that uses it.
                string errorTestRunStatus;
                // These item-level checks run only when the preference is on and the request
                // carries a status that differs, ignoring case, from the item's current status.
                if (_preferenceManager.GetTestRunsIsActualResultRequired(_requestContext.DeptId) && r.StatusCode != null
                    && !string.Equals(testRunItem.StatusCode, r.StatusCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Check that when setting to "Passed" all steps are marked as Passed.
                    if (string.Equals(r.StatusCode, "passed", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Comparing with true treats a null results array as having no failed or
                        // blocked steps.
                        if (testRunItem.TestRunResults?.Any(x => string.Equals(x.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase) ||
                                                                                string.Equals(x.StatusCode, "blocked", StringComparison.CurrentCultureIgnoreCase)) == true)
                        {
                            throw new Exception("Unable to set the test status to \"Passed\" because some steps failed or were blocked.");
                        }
                    }

                    // Validate if it is possible to set the Test Status with empty actual result.
                    if (string.Equals(r.StatusCode, "passed", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(r.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // A passed or failed item needs an actual result on each step that is
                        // passed, failed or awaiting run. Example: a request for Failed with step
                        // 3 awaiting run and blank gives "Step #3 is Failed but Actual Result is
                        // empty."
                        errorTestRunStatus = string.Empty;

                        foreach (var testResult in testRunItem.TestRunResults)
                        {
                            if (string.Equals(testResult.StatusCode, "passed", StringComparison.CurrentCultureIgnoreCase) ||
                                string.Equals(testResult.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase) ||
                                string.Equals(testResult.StatusCode, "awaiting run", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (string.IsNullOrWhiteSpace(testResult.ActualResult))
                                {
                                    var itemStatus = testResult.StatusCode;
                                    if (string.Equals(itemStatus, "awaiting run", StringComparison.CurrentCultureIgnoreCase))
                                        // Status "awaiting run" on Step is the same as status on test run
                                        itemStatus = r.StatusCode;

                                    if (!string.IsNullOrEmpty(errorTestRunStatus))
                                        errorTestRunStatus += "<br/>";

                                    errorTestRunStatus += $"Step #{testResult.Seq} is {itemStatus} but Actual Result is empty.";
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(errorTestRunStatus))
                            throw new Exception(errorTestRunStatus);
                    }
                }


                // Only a move away from awaiting run sets DateStarted, and an existing start date
                // is kept. A null request status also counts as a move away, because string.Equals
                // with null returns false.
                if (string.Equals(testRunItem.StatusCode, "awaiting run", StringComparison.CurrentCultureIgnoreCase)
                    && !string.Equals(r.StatusCode, "awaiting run", StringComparison.CurrentCultureIgnoreCase))
                {

                    if (!testRunItem.DateStarted.HasValue)
                        testRunItem.DateStarted = DateTime.Now;
                }



                // Writing steps back needs both the request flag and the Read and CreateNewSteps
                // rights on tests.
                if (r.SaveToTestLibrary == true && _securityProvider.HasAccess<Test>(AccessType.Read,
                        AccessType.CreateNewSteps))
                {
                    Test test = _testManager.Get(testRunItem.TestId);

                    // A test that is missing or tokenized is left untouched, and the item is still
                    // saved below.
                    if (test != null && !test.IsTokenized)
                    {
                        var testSteps = new List<TestStep>();
                        // Rebuilds the library step list from the results. Results without a
                        // TestStepId become new steps, and the others overwrite their matching
                        // library step. Library steps that no result references are not added to
                        // testSteps, so they are left out of the array assigned to the test.
                        foreach (var testRunResult in testRunItem.TestRunResults)
                        {
                            if (testRunResult.TestStepId == 0)
                            {
                                testSteps.Add(new TestStep()
                                {
                                    IsStoppedOnFail = testRunResult.IsStoppedOnFail,
                                    ProjectId = projectId,
                                    CreateUserId = userId,
                                    UpdateUserId = userId,
                                    DateCreated = DateTime.Now,
                                    DateUpdated = DateTime.Now,
                                    ExpectedResult = testRunResult.ExpectedResult,
                                    Step = testRunResult.Step,
                                    StepCriteria = testRunResult.StepCriteria,
                                    Seq = testRunResult.Seq,
                                    TestId = testRunItem.TestId
                                });
                            }
                            else
                            {
                                var existingOrUpdatedStep =
                                    test.TestStep.FirstOrDefault(x => x.Id == testRunResult.TestStepId);

                                if (existingOrUpdatedStep != null)
                                {
                                    existingOrUpdatedStep.Seq = testRunResult.Seq;
                                    existingOrUpdatedStep.IsStoppedOnFail = testRunResult.IsStoppedOnFail;
                                    existingOrUpdatedStep.DateUpdated = DateTime.Now;
                                    existingOrUpdatedStep.ExpectedResult = testRunResult.ExpectedResult;
                                    existingOrUpdatedStep.Step = testRunResult.Step;
                                    existingOrUpdatedStep.StepCriteria = testRunResult.StepCriteria;
                                    existingOrUpdatedStep.UpdateUserId = userId;
                                    testSteps.Add(existingOrUpdatedStep);
                                }
                            }
                        }

                        // The context is switched to the test before Update, so the write is
                        // recorded against the test rather than the run.
                        test.TestStep = testSteps.ToArray();
                        test.UpdateUserId = userId;
                        _requestContext.FKId = test.Id;
                        _requestContext.EntityCode = EntityCode.Test;
                        test = _testManager.Update(test);

                        // New steps only get ids from Update, so results are linked back to steps
                        // by Seq. This depends on Seq being unique among the results.
                        foreach (var testStep in test.TestStep)
                        {
                            var result = testRunItem.TestRunResults.FirstOrDefault(x => x.Seq == testStep.Seq);
                            if (result != null)
                                result.TestStepId = testStep.Id;
                        }

                        testRunItem.TestRunResults =
                            testRunItem.TestRunResults.OrderBy(x => x.Seq).ToArray();


                        // Critical is copied to the test set items of the same test in this run's
                        // test set, and only items whose flag actually changes are written. This
                        // happens only on the library write-back path.
                        if (r.Critical != null)
                        {
                            var testRun = _testRunManager.Get(testRunItem.TestRunId);
                            var currentTestRunSetId = testRun.TestSetId;


                            foreach (var testSetItem in _testSetItemManager
                                .GetCollectionWithManualSettingFKId(currentTestRunSetId, x => x.TestId == testRunItem.TestId)
                                .ToList())
                            {
                                if (testSetItem.IsStoppedOnFail != r.Critical)
                                {
                                    testSetItem.IsStoppedOnFail = r.Critical.Value;
                                    testSetItem.DateUpdated = DateTime.Now;
                                    _testSetItemManager.UpdateWithManualSettingFKId(testSetItem);
                                }
                            }
                        }
                    }
                }
                    
                // The item and its results are saved before the status checks below, and the
                // returned entity is used from here on.
                testRunItem = _testRunItemManager.Update(testRunItem);

                // This status step runs whether or not the preference is on, so the Passed check
                // below applies in every case. Because the item has already been saved, throwing
                // here only skips the status update and the recalculation.
                if (r.StatusCode != null 
                    && !string.Equals(testRunItem.StatusCode, r.StatusCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Check that when setting to "Passed" all steps are marked as Passed.
                    if (string.Equals(r.StatusCode, "passed", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (testRunItem.TestRunResults?.Any(x => string.Equals(x.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase) ||
                                                                                string.Equals(x.StatusCode, "blocked", StringComparison.CurrentCultureIgnoreCase)) == true)
                        {
                            throw new Exception("Unable to set the test status to \"Passed\" because some steps failed or were blocked.");
                        }
                    }

                    // A missing RunTime is passed as 0.
                    _testRunItemManager.UpdateTestRunItemStatus(testRunItem.TestId, testRunItem.Id, r.StatusCode, r.RunTime ?? 0, userId);

                    // A failure of an item flagged to stop on failure writes the item status again
                    // as Failed and marks the whole run as Blocked.
                    if (testRunItem.IsStoppedOnFail && string.Equals(r.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _testRunItemManager.UpdateTestRunItemStatus(testRunItem.TestId, testRunItem.Id, "Failed", r.RunTime ?? 0, userId);
                        _testRunManager.UpdateRunStatus(testRunItem.TestRunId, "Blocked", userId);
                    }
                }

                // Run and test statistics are recalculated on every patch, even when the status
                // did not change.
                _testRunManager.UpdateTestRunByTestRunItem(testRunItem.Id, testRunItem.TestRunId);
                _testRunItemManager.UpdateTestStats(testRunItem.TestId);
            });

            return new SaveTestResponse() { Success = true, Msg = "" };
        }
            

        /// <summary>
        /// Saves an item's custom field values. When SaveToTestLibrary is set and the run has a
        /// custom field definition, it also copies the matching values onto the library test.
        /// </summary>
        public TestRunItemResponse Patch(TestRunItemPatchCustomFieldsRequest request) 
            => ExecuteRequest(request, r => 
            {
                _requestContext.EntityCode = EntityCode.TestRunItem;
                _requestContext.ProjId = r.ProjectId; 
                var testRunItemId = r.TestRunItemId;
                var projectId = r.ProjectId;
                var testRunItemFromDb = _testRunItemManager.GetCollection(x => x.Id == testRunItemId && x.ProjectId == projectId).FirstOrDefault();
                if (testRunItemFromDb == null)
                    throw new Exception($"The test run item '{testRunItemId}' was not found in the project '{projectId}'.");
                // EntityCode names the item while FKId holds the run id, not the item id.
                _requestContext.FKId = testRunItemFromDb.TestRunId;
                var testRunItem = _mapper.MapFromRequest(r, testRunItemFromDb);

                var updatedRunItem = _testRunItemManager.Update(testRunItem);

                if (r.SaveToTestLibrary)
                {
                    var testRun = _testRunManager.Get(testRunItemFromDb.TestRunId);

                    if (!string.IsNullOrWhiteSpace(testRun.CustomFieldsDefinition))
                    {
                        var originalTest = _testManager.Get(testRunItemFromDb.TestId);
                        // The run's definition is kept as JSON text, and it describes the custom
                        // columns that the run captures.
                        var testRunCustomDefinitions =
                            JsonSerializer.DeserializeFromString<TestRunCustomFieldDefinition[]>(testRun
                                .CustomFieldsDefinition);

                        var allCustomFields = _customFieldManager.GetCustomFields(EntityCode.Test).ToList();

                        var zProperties = r.GetType().GetProperties();
                        var originalTestProperties = originalTest.GetType().GetProperties();

                        foreach (var testRunCustomFieldDefinition in testRunCustomDefinitions)
                        {
                            // The field number is taken from ColName. Example: "Custom3" becomes
                            // "custom3", then "3", then index 3. Names that leave no number are
                            // skipped.
                            if (int.TryParse(
                                    testRunCustomFieldDefinition.ColName.ToLower().Replace("custom", string.Empty),
                                    out var fieldIndex))
                            {
                                // A value is copied only when the test custom field with that
                                // number still has the same caption and type as in the run's
                                // definition.
                                if (allCustomFields.Any(x =>
                                        x.Number == fieldIndex && x.Name == testRunCustomFieldDefinition.Caption &&
                                        x.FieldType == testRunCustomFieldDefinition.CustomFieldType))
                                {
                                    // Properties are matched on the request and on the Test by
                                    // ColName, ignoring case. The value is cast to string, so the
                                    // request property is expected to hold text.
                                    var zProperty = zProperties.FirstOrDefault(x =>
                                        string.Equals(x.Name, testRunCustomFieldDefinition.ColName,
                                            StringComparison.CurrentCultureIgnoreCase));

                                    var originalTestProperty = originalTestProperties.FirstOrDefault(x =>
                                        string.Equals(x.Name, testRunCustomFieldDefinition.ColName,
                                            StringComparison.CurrentCultureIgnoreCase));

                                    var oldValue = zProperty?.GetValue(r, null);
                                    // Null values are skipped, so an empty run value never clears
                                    // the library test's value.
                                    if (oldValue != null && originalTestProperty != null)
                                        originalTestProperty.SetValue(originalTest, _unicodeHelper.Encode((string)oldValue), null);
                                }
                            }
                        }
                        // The context is switched to the test for this update and set back to
                        // TestRunItem before the response is mapped.
                        _requestContext.FKId = originalTest.Id;
                        _requestContext.EntityCode = EntityCode.Test;
                        _testManager.Update(originalTest);
                    }
                }

                _requestContext.EntityCode = EntityCode.TestRunItem;
                var rslt = _mapper.MapToResponse<TestRunItemResponse, TestRunItem>(updatedRunItem);
                _unicodeHelper.Decode(rslt);
                return rslt;
            });

        /// <summary>
        /// Reports missing required custom field values for one item. It returns zero errors unless
        /// both the item and its run are awaiting run or in progress and the run defines at least
        /// one required field.
        /// </summary>
        public TestRunValidateCustomFieldsResponse Post(TestRunItemValidateCustomFieldsRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                TestRunValidateCustomFieldsResponse result = new TestRunValidateCustomFieldsResponse
                {
                    ErrorsCount = 0,
                    Errors = Array.Empty<ralbeRio.Service.Entity.TestRunner.TestRunItemCustomFieldValidationResult>()
                };

                var testRunItem = _testRunItemManager.Get(r.TestRunItemId);

                if (!(string.Equals(testRunItem.StatusCode, "awaiting run", StringComparison.CurrentCultureIgnoreCase) ||
                      string.Equals(testRunItem.StatusCode, "in progress", StringComparison.CurrentCultureIgnoreCase)))
                    return result;

                var testRun = _testRunManager.Get(testRunItem.TestRunId);

                if (!(string.Equals(testRun.StatusCode, "awaiting run", StringComparison.CurrentCultureIgnoreCase) ||
                      string.Equals(testRun.StatusCode, "in progress", StringComparison.CurrentCultureIgnoreCase)))
                    return result;

                if (string.IsNullOrWhiteSpace(testRun.CustomFieldsDefinition))
                    return result;

                // Only required definitions are kept, so optional fields never produce errors.
                var testRunCustomDefinitions =
                    JsonSerializer.DeserializeFromString<TestRunCustomFieldDefinition[]>(testRun
                        .CustomFieldsDefinition).Where(x => x.IsRequired).ToArray();

                if (!testRunCustomDefinitions.Any())
                    return result;

                // The item is checked on its own, wrapped in a one-element array.
                var validationResult =
                    _testRunItemManager.ValidateRequiredCustomFields(testRunCustomDefinitions, new[] { testRunItem });

                // The domain validation results are mapped to the service's result type of the
                // same name, and ErrorsCount is set to the number mapped.
                result.Errors = _mapper
                    .Map<IEnumerable<ZALNETIA.Common.Domain.TestRunItemCustomFieldValidationResult>,
                        IEnumerable<ralbeRio.Service.Entity.TestRunner.TestRunItemCustomFieldValidationResult>>(validationResult).ToArray();

                result.ErrorsCount = result.Errors.Length;

                return result;
            });
        }

        #endregion
    }
}
