/*
 * Serves the test-runner endpoints for a single test run, each wrapped in the base class's
 * ExecuteRequest. The run Get loads the run view and fills in a missing test set name. It flags
 * whether the linked test set now differs from the run's structure and creates the run's custom
 * field definition if it is still null. It then turns that definition's JSON into editable fields
 * with validation rules. The Post and Get endpoints pass through to the run manager to save
 * status, restart a run or check for changes. Custom field validation returns an empty error list
 * unless an open run has required fields and open items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.TestRunner.TestRun;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Text;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ralbeRio.Service.Entity.TestRunner;
using TestRunCustomFieldDefinition = ZALNETIA.Common.Domain.TestRunCustomFieldDefinition;

namespace ralbeRio.Service.TestRunner
{
    public partial class TestRunService : SecureRequestServiceBase
    {
        private readonly ITestRunManager _testRunManager;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly ITestSetItemManager _testSetItemManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly IDtoMapper _mapper;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IPreferenceManager _preferenceManager;
        private readonly INotificationSender _notificationSender;

        public TestRunService(ISecurityByRequestProvider securityByRequestProvider,
            ITestRunManager testRunManager,
            ITestRunItemManager testRunItemManager,
            ITestRunResultManager testRunResultManager,
            ITestSetItemManager testSetItemManager,
            ISecurityProvider securityProvider,
            IDtoMapper mapper,
            ILorbevelRequestContext requestContext, 
            INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper, 
            IPreferenceManager preferenceManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            INotificationSender notificationSender)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _testRunManager = testRunManager;
            _testRunItemManager = testRunItemManager;
            _testRunResultManager = testRunResultManager;
            _testSetItemManager = testSetItemManager;
            _securityProvider = securityProvider;
            _mapper = mapper;
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
            _unicodeHelper = unicodeHelper;
            _preferenceManager = preferenceManager;
            _notificationSender = notificationSender;
        }

        /// <summary>
        /// Checks View access on TestRun before anything is read, then builds the response in a
        /// fixed order: the run view, the test set comparison, the custom field definition, the
        /// defect flag and finally decoding.
        /// </summary>
        public TestRunResponse Get(TestRunGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                _securityProvider.CheckAccess<TestRun>(AccessType.View);

                var testRunId = request.TestRunId;
                var projectId = request.ProjectId;
                var testRun = _testRunManager.GetViewRun(testRunId, projectId);
                if (testRun == null)
                {
                    throw new Exception("The test run was not found.");
                }

                // With no test set name, the first item returned for this run supplies its
                // TestName; with no items the name becomes an empty string rather than null.
                if (string.IsNullOrWhiteSpace(testRun.TestSetName))
                {
                    var testRunItem = _testRunItemManager.GetCollectionWithPagingWithoutResults(x => x.TestRunId == testRunId)
                        .FirstOrDefault();
                    testRun.TestSetName = testRunItem?.TestName ?? "";
                }

                var testRunResponse = _mapper.MapToResponse<TestRunResponse, TestRun>(testRun);

                // indicates if test set was changed after test run
                var isTestSetChanged = false;
                // A TestSetId of 0 means there is no linked set, so no structures are loaded and
                // TestSetChanged stays false.
                if (testRun.TestSetId != 0)
                {
                    var testRunStructure = _testRunItemManager.GetRunStructure(testRun.Id);
                    var testSetStructure = _testSetItemManager.GetTestSetStructure(testRun.TestSetId).ToList();

                    // An empty test set structure counts as unchanged; otherwise the two sequences
                    // must match element by element in order, so a run [A, B] against a set [B, A]
                    // is reported as changed.
                    isTestSetChanged = testSetStructure.Any() && !testRunStructure.SequenceEqual(testSetStructure);
                }
                testRunResponse.TestSetChanged = isTestSetChanged;

                // check if it's needed to create a testRun custom fields definition
                if (testRun.CustomFieldsDefinition == null)
                {
                    // Reloading is needed because the in-memory run still holds a null definition;
                    // without it the check below would skip all custom fields on this first
                    // request.
                    _testRunManager.UpdateCustomFieldsDefinition(testRunId, projectId, _requestContext.DeptId);
                    testRun = _testRunManager.GetViewRun(testRunId, projectId);
                }

                if (!string.IsNullOrWhiteSpace(testRun.CustomFieldsDefinition))
                {
                    // The definition is stored as a JSON array and parsed with ServiceStack.Text;
                    // the parsed array is kept so each mapped field can be matched back to its
                    // source definition.
                    var customFieldsDefinition =
                        JsonSerializer.DeserializeFromString<TestRunCustomFieldDefinition[]>(testRun.CustomFieldsDefinition);
                    testRunResponse.CustomFieldsDefinition =
                        _mapper.MapToResponse<EditFieldResponse, TestRunCustomFieldDefinition>(customFieldsDefinition).ToArray();
                    
                    // Editability depends on Edit access to Test, not TestRun, and is computed
                    // once and applied to every field.
                    var editable = _securityProvider.HasAccess<Test>(AccessType.Edit);
                    
                    foreach (var fieldResponse in testRunResponse.CustomFieldsDefinition)
                    {
                        // Each mapped field's Name must equal some definition's ColName; First
                        // throws if none matches.
                        var customFieldDefinition = customFieldsDefinition.First(x => x.ColName == fieldResponse.Name);

                        fieldResponse.Editable = editable;

                        // A null rule list is replaced so the Add calls below cannot fail.
                        if (fieldResponse.ValidationRules == null)
                        {
                            fieldResponse.ValidationRules = new List<EditorValidationRule>();
                        }

                        if (customFieldDefinition.IsRequired)
                        {
                            fieldResponse.ValidationRules.Add(new EditorValidationRule { Name = "Required" });
                        }

                        // MaxLength applies only to a positive FieldSize on field types not
                        // excluded below. For example, FieldSize 50 on a plain text field adds
                        // MaxLength "50", while a Combo field or a "Numeric" custom type gets no
                        // length rule.
                        if (customFieldDefinition.FieldSize > 0 &&
                            customFieldDefinition.FieldType != FieldTypes.TextArea.ToString() &&
                            customFieldDefinition.FieldType != FieldTypes.RichTextArea.ToString() &&
                            customFieldDefinition.FieldType != FieldTypes.Url.ToString() &&
                            customFieldDefinition.FieldType != FieldTypes.Combo.ToString() &&
                            customFieldDefinition.FieldType != FieldTypes.AutoNumber.ToString() &&
                            customFieldDefinition.FieldType != FieldTypes.System.ToString() &&
                            customFieldDefinition.FieldType != FieldTypes.Date.ToString() &&
                            customFieldDefinition.CustomFieldType != "Date" &&
                            customFieldDefinition.CustomFieldType != "Yes / No" &&
                            customFieldDefinition.CustomFieldType != "Numeric" &&
                            customFieldDefinition.CustomFieldType != "Users-All Users" &&
                            customFieldDefinition.CustomFieldType != "Users-Project Members")
                        {
                            fieldResponse.ValidationRules.Add(new EditorValidationRule
                            {
                                Name = "MaxLength",
                                Value = customFieldDefinition.FieldSize.ToString()
                            });
                        }

                        // Lower-casing makes this match case-insensitive, unlike the exact-case
                        // exclusions above; a "Numeric" or "Date" type gets its format rule here
                        // and no MaxLength, and CustomFieldType must not be null.
                        switch (customFieldDefinition.CustomFieldType.ToLower())
                        {
                            case "phone":
                                fieldResponse.ValidationRules.Add(new EditorValidationRule { Name = "Phone" });
                                break;

                            case "numeric":
                                fieldResponse.ValidationRules.Add(new EditorValidationRule { Name = "Numeric" });
                                break;

                            case "ssn":
                                fieldResponse.ValidationRules.Add(new EditorValidationRule { Name = "SSN" });
                                break;

                            case "date":
                                fieldResponse.ValidationRules.Add(new EditorValidationRule { Name = "Date" });
                                break;
                        }
                    }
                }
                
                // Both conditions are required; && short-circuits, so the user's preference is
                // read only when the user may add defects.
                testRunResponse.AutoCreateDefect = _securityProvider.HasAccess<Defect>(AccessType.Add) &&
                                                   _preferenceManager.GetTestRunnerAutoCreateDefect(_requestContext.UserId, _requestContext.DeptId);
                
                // Decoding runs last so it covers every field set above, including the custom
                // field responses.
                _unicodeHelper.Decode(testRunResponse);
                return testRunResponse;
            });
        }

        public void Post(TestRunSaveRunPostRequest request)
        {
            ExecuteRequest(request, SaveRun);
        }

        /// <summary>
        /// Saves the run with the status the runner chose (the validator allows only the runner's statuses).
        /// </summary>
        private void SaveRun(TestRunSaveRunPostRequest request)
        {
            // Writes the requested status for the run, recording the current user as the one who
            // changed it.
            _testRunManager.UpdateRunStatus(request.TestRunId, request.StatusCode, _requestContext.UserId);
        }

        public TestRunRestartRunResponse Post(TestRunRestartRunRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The caller's release and update flag are passed through unchanged; a null result
                // from RestartRun is reported as Id 0.
                var newRun = _testRunManager.RestartRun(r.TestRunId, _requestContext.UserId,
                    r.ReleaseId, r.UpdateTestRun);

                return new TestRunRestartRunResponse
                {
                    Id = newRun?.Id ?? 0
                };
            });
        }

        public TestRunCheckChangesResponse Get(TestRunCheckChangesRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The manager's change check is returned as is; nothing else is read here.
                var isChanged = _testRunManager.CheckChanges(r.TestRunId);

                return new TestRunCheckChangesResponse
                {
                    IsChanged = isChanged
                };
            });
        }

        public TestRunValidateCustomFieldsResponse Post(TestRunValidateCustomFieldsRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // This empty response is what every early exit below returns, so callers treat
                // "nothing to validate" the same as "no errors".
                var response = new TestRunValidateCustomFieldsResponse
                {
                    ErrorsCount = 0,
                    Errors = Array.Empty<Entity.TestRunner.TestRunItemCustomFieldValidationResult>()
                };
                
                var testRun = _testRunManager.Get(r.TestRunId);

                // Only runs whose status is "awaiting run" or "in progress", compared
                // case-insensitively under the current culture, are validated; finished runs
                // report no errors.
                if (!(string.Equals(testRun.StatusCode, "awaiting run", StringComparison.CurrentCultureIgnoreCase) || string.Equals(testRun.StatusCode, "in progress", StringComparison.CurrentCultureIgnoreCase)))
                {
                    return response;
                }

                if (string.IsNullOrWhiteSpace(testRun.CustomFieldsDefinition))
                {
                    return response;
                }

                // Only definitions marked IsRequired are kept, since optional fields cannot
                // produce errors.
                var requiredCustomFields = JsonSerializer.DeserializeFromString<TestRunCustomFieldDefinition[]>(testRun.CustomFieldsDefinition).Where(x => x.IsRequired).ToArray();

                if (!requiredCustomFields.Any())
                {
                    return response;
                }

                // Items are filtered with exact-case "Awaiting Run" and "In Progress" strings, so
                // only items still open are checked against the required fields.
                var testRunItems = _testRunItemManager.GetCollection(x =>
                    x.TestRunId == testRun.Id && (x.StatusCode == "Awaiting Run" || x.StatusCode == "In Progress")).ToArray();

                if (!testRunItems.Any())
                {
                    return response;
                }

                // The item manager does the per-item checks; its domain results are mapped to the
                // entity type, and ErrorsCount is set to the mapped array's length.
                var validationResults = _testRunItemManager.ValidateRequiredCustomFields(requiredCustomFields, testRunItems);
                
                response.Errors = _mapper.Map<IEnumerable<ZALNETIA.Common.Domain.TestRunItemCustomFieldValidationResult>, IEnumerable<Entity.TestRunner.TestRunItemCustomFieldValidationResult>>(validationResults).ToArray();

                response.ErrorsCount = response.Errors.Length;
                
                return response;
            });
        }
    }
}
