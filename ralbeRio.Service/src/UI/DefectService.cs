/*
 * Extends a generic REST defect service with endpoints that pre-fill a new defect from a test run,
 * a test run item or an exploratory test. Those endpoints read the source records through their
 * managers, copy shared fields and matching custom fields, and apply the defect field defaults
 * from project metadata. They also build steps-to-reproduce text from the ordered step results and
 * attach suggested links to the source records. Other endpoints read and update functional-area
 * assignees for the current project, and copy a test's attachments into temporary files so they
 * can be added to the new defect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using evsaRio.Models;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.Defect.FunctionalArea;
using ServiceStack.ServiceInterface;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using System.IO;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// The generic arguments bind the inherited CRUD, combo, sync and drag-all endpoints to the
    /// Defect domain type and its request and response DTOs. The members below add defect-specific
    /// endpoints on top of them.
    /// </summary>
    [ClientCanSwapTemplates]
    public class DefectService : CommonRestService<
        global::ZALNETIA.Common.Domain.Defect,
        IDefectManager,
        DefectDataResponse,
        DefectDataGetByIdRequest,
        DefectDataGetRequest,
        DefectDeleteRequest,
        DefectPatchRequest,
        DefectPostRequest,
        DefectComboElementsForLinkingGetRequest,
        DefectSyncItemsGetRequest,
        NoComboboxDefectRequest,
        DefectDataDragAll
        >
    {
        /// <summary>
        /// Managers and helpers used only by the extra endpoints in this class. Several of these,
        /// such as the metadata and preference managers, are also passed to the base constructor,
        /// so both layers hold the same instances.
        /// </summary>
        private readonly ITestManager _testManager;
        private readonly IMetadataManager _metadataManager;
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IExploratoryTestManager _exploratoryTestManager;
        private readonly IExploratoryTestStepManager _exploratoryTestStepManager;
        private readonly IAttachmentManager _attachmentManager;
        private readonly IStorageHelper _storageHelper;
        private readonly ITestRunManager _testRunManager;
        private readonly ITestSetManager _testSetManager;
        private readonly IValidationManager _validationManager;

        /// <summary>
        /// Supplies the current project, user, user name and department, which the endpoints use
        /// instead of values from the request where noted.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;

        public DefectService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IDefectManager manager,
            IDtoMapper mapper,
            IUnicodeHelper unicodeHelper,
            IHtmlConverterHelper htmlConverterHelper,
            IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager,
            IPagingParamsFactory pagingParamsFactory,
            ISortingParamsFactory sortingParamsFactory,
            IFilterManager filterManager,
            IFolderManager folderManager,
            IReleaseManager releaseManager,
            IMetadataManager metadataManager,
            ISyncItemManager syncItemManager,
            IExpressionParser expressionParser,
            ILinkedItemManager linkedItemManager,
            ITestManager testManager,
            ITestRunResultManager testRunResultManager,
            ITestRunItemManager testRunItemManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IExploratoryTestManager exploratoryTestManager,
            IExploratoryTestStepManager exploratoryTestStepManager,
            IFieldsParamsFactory fieldsParamsFactory,
            IIntegrationManager integrationManager,
            IAttachmentManager attachmentManager,
            IStorageHelper storageHelper,
            ITestRunManager testRunManager,
            ITestSetManager testSetManager,
            IValidationManager validationManager) : base(
        securityByRequestProvider,
        requestContext,
        notificationSendContext,
        manager,
        mapper,
        unicodeHelper,
        htmlConverterHelper,
        serviceHelpers,
        preferenceManager,
        pagingParamsFactory,
        sortingParamsFactory,
        filterManager,
        folderManager,
        releaseManager,
        metadataManager,
        syncItemManager,
        expressionParser,
        linkedItemManager,
        qacServiceCache,
        cachingContext,
        fieldsParamsFactory,
        integrationManager
    )
        {
            _testManager = testManager;
            _metadataManager = metadataManager;
            _testRunResultManager = testRunResultManager;
            _preferenceManager = preferenceManager;
            _testRunItemManager = testRunItemManager;
            _exploratoryTestManager = exploratoryTestManager;
            _exploratoryTestStepManager = exploratoryTestStepManager;
            _attachmentManager = attachmentManager;
            _storageHelper = storageHelper;
            _testRunManager = testRunManager;
            _testSetManager = testSetManager;
            _validationManager = validationManager;

            _requestContext = requestContext;
            _sortingParamsFactory = sortingParamsFactory;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
        }

        /// <summary>
        /// Forwards the drag-all request to the inherited GetAllField handler unchanged.
        /// </summary>
        public object Post(DefectDataDragAll request)
        {
            return this.GetAllField(request);
        }

        /// <summary>
        /// Lists functional-area assignees for the project taken from the request context, not from
        /// the request. The list length is passed as the total count, so the response is one
        /// unpaged page.
        /// </summary>
        public CollectionResponseBase<DefectFunctionalAreaAssigneeResponseSingle> Get(DefectFunctionalAreaAssigneeGetRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                var projId = this._requestContext.ProjId;

                var functionalAreaAssignees = this._validationManager.GetFunctionalAreaAssignees(projId).ToList();

                return this._mapper.MapToResponse<DefectFunctionalAreaAssigneeResponseSingle, FunctionalAreaAssignee>(functionalAreaAssignees, null, functionalAreaAssignees.Count);
            });
        }
        
        /// <summary>
        /// Maps the patch items to domain objects and sends them to the validation manager with the
        /// current project and user. The response holds the collection returned by that update, not
        /// the items sent.
        /// </summary>
        public CollectionResponseBase<DefectFunctionalAreaAssigneeResponseSingle> Patch(DefectFunctionalAreaAssigneePatchRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                var projId = this._requestContext.ProjId;
                var userId = this._requestContext.UserId;
                var functionalAreaAssigneesForUpdate = this._mapper.MapFromRequest<FunctionalAreaAssignee, DefectFunctionalAreaAssigneePatchItem>(r.Items).ToList();

                var functionalAreaAssignees = this._validationManager.UpdateFunctionalAreaAssignees(projId, userId, functionalAreaAssigneesForUpdate).ToList();

                return this._mapper.MapToResponse<DefectFunctionalAreaAssigneeResponseSingle, FunctionalAreaAssignee>(functionalAreaAssignees, null, functionalAreaAssignees.Count);
            });
        }

        /// <summary>
        /// Builds an unsaved defect template for the "create defect from test" flow. A positive
        /// TestRunId selects the test-set path. Otherwise the TestRunItemId path copies fields from
        /// the item's test, applies defaults, generates step text and adds links.
        /// </summary>
        public DefectDataResponse Get(DefectFromTestGetRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                TestRunItem testRunItem;
                ZALNETIA.Common.Domain.Test test;
                Defect defect;
                DefectDataResponse response;

                // TestRunId is nullable, so a null or non-positive value compares false here and
                // falls through to the test-run-item branch.
                if (r.TestRunId > 0)
                {
                    var testRun = this._testRunManager.Get(r.TestRunId.Value);
                    // If the run is missing, testRun?.TestSetId is null and the lifted comparison
                    // is false. So a missing run and a run without a positive TestSetId both
                    // return an empty response.
                    if (!(testRun?.TestSetId > 0))
                    {
                        return new DefectDataResponse();
                    }
                    var testSet = this._testSetManager.Get(testRun.TestSetId);
                    if (testSet == null)
                        return new DefectDataResponse();

                    // The test-set path returns here. It fills the response straight from the test
                    // set and links only that test set, so the test-run-item linking after the
                    // if/else never runs with an unassigned testRunItem.
                    return new DefectDataResponse
                    {
                        Title = testSet.Title,
                        Description = testSet.Description,
                        DateLastEscalated = testSet.DateLastEscalated,
                        LastEscalationRule = testSet.LastEscalationRule,
                        OwnerName = testSet.OwnerName,
                        OwnerUserId = testSet.OwnerUserId,
                        OriginalId = testSet.OriginalId,
                        ImportId = testSet.ImportId,
                        ProjectId = testSet.ProjectId,
                        LinkedItemsFromTest = new List<LinkedItemResponse>
                        {
                            new LinkedItemResponse
                            {
                                AllowDelete = true,
                                AllowEdit = true,
                                LinkId = 0,
                                LinkedEntityCode = EntityCode.TestSet.ToString(),
                                LinkedFKId = testSet.Id,
                                Title = testSet.Title
                            }
                        }
                    };
                }
                else
                {
                    // A null TestRunItemId is passed on as 0. A missing item or missing test ends
                    // the request with an empty response.
                    testRunItem = this._testRunItemManager.Get(r.TestRunItemId ?? 0);
                    if (testRunItem == null)
                        return new DefectDataResponse();

                    test = this._testManager.Get(testRunItem.TestId);
                    if (test == null)
                        return new DefectDataResponse();

                    // Standard fields are copied one to one from the test. Custom fields,
                    // priority, status, assignee and step text are filled in below.
                    defect = new Defect
                    {
                        Title = test.Title,
                        Description = test.Description,
                        DateLastEscalated = test.DateLastEscalated,
                        LastEscalationRule = test.LastEscalationRule,
                        LastEscalationRuleId = test.LastEscalationRuleId,
                        OwnerName = test.OwnerName,
                        OwnerUserId = test.OwnerUserId,
                        OriginalId = test.OriginalId,
                        ImportId = test.ImportId,
                        ProjectId = test.ProjectId
                    };

                    // Field metadata is read for the ProjectId given in the request, for both
                    // entity types, and is used for custom-field matching and defaults.
                    var metadataForTest = this._metadataManager.GetProjectFields(EntityCode.Test, r.ProjectId).ToList();
                    var metadataForDefect = this._metadataManager.GetProjectFields(EntityCode.Defect, r.ProjectId).ToList();

                    // Custom fields are paired by caption and field type, not by name. For
                    // example, defect "Custom3" captioned "Browser" of type text takes the value
                    // of test "Custom1" if that field has the same caption and type. Only the
                    // first match is used, and unmatched defect fields are skipped.
                    foreach (var field in metadataForDefect.FindAll(x => x.Name.StartsWith("Custom")))
                    {
                        var targetField = metadataForTest.Find(x => x.Name.StartsWith("Custom") && x.Caption == field.Caption && x.FieldType == field.FieldType);
                        if (targetField == null) continue;

                        // Values move by reflection on property names taken from metadata. If
                        // either type lacks the named property, the null-conditional chain skips
                        // the read or the write without error.
                        var sourceValue = test.GetType()?.GetProperty(targetField.Name)?.GetValue(test);
                        defect.GetType()?.GetProperty(field.Name)?.SetValue(defect, sourceValue);
                    }

                    // Defaults come from the defect field metadata. If a field is missing from the
                    // metadata, the property is set to null.
                    defect.PriorityCode = metadataForDefect.Find(x => x.Name == "Priority")?.DefaultValue;
                    defect.StatusCode = metadataForDefect.Find(x => x.Name == "StatusCode")?.DefaultValue;
                    var assignedToName = metadataForDefect.Find(x => x.Name == "AssignedToName")?.DefaultValue;
                    // The default value "User Logged In" assigns the defect to the requesting user
                    // by id and name. Any other default is copied as a name only, and
                    // AssigneeUserId is left unset.
                    if (assignedToName == "User Logged In")
                    {
                        defect.AssigneeUserId = this._requestContext.UserId;
                        defect.AssignedToName = this._requestContext.UserName;
                    }
                    else
                    {
                        defect.AssignedToName = assignedToName;
                    }

                    // The same generated step text fills steps-to-repro, expected results and
                    // actual results. Each line inside it already carries its own expected and
                    // actual values.
                    defect.StepsToRepro = this.GetStepsToReproByTestRunItemId(testRunItem.Id);
                    defect.ExpectedResults = defect.StepsToRepro;
                    defect.ActualResults = defect.StepsToRepro;

                    response = this._mapper.MapToResponse<DefectDataResponse, Defect>(defect);
                }

                // A link to the source test is always suggested, using the test id and name stored
                // on the run item. The release, test set and configuration links below are added
                // only when the item references them.
                response.LinkedItemsFromTest = new List<LinkedItemResponse>
                {
                    new LinkedItemResponse
                    {
                        AllowDelete = true,
                        AllowEdit = true,
                        LinkId = 0,
                        LinkedEntityCode = EntityCode.Test.ToString(),
                        LinkedFKId = testRunItem.TestId,
                        Title = testRunItem.TestName
                    }
                };

                if (testRunItem.ReleaseId != null)
                    response.LinkedItemsFromTest.Add(new LinkedItemResponse
                    {
                        AllowDelete = true,
                        AllowEdit = true,
                        LinkId = 0,
                        LinkedEntityCode = EntityCode.Release.ToString(),
                        LinkedFKId = testRunItem.ReleaseId.Value,
                        Title = testRunItem.ReleaseName
                    });

                if (testRunItem.TestSetId != null)
                    response.LinkedItemsFromTest.Add(new LinkedItemResponse
                    {
                        AllowDelete = true,
                        AllowEdit = true,
                        LinkId = 0,
                        LinkedEntityCode = EntityCode.TestSet.ToString(),
                        LinkedFKId = testRunItem.TestSetId.Value,
                        Title = testRunItem.TestSetName
                    });

                if (testRunItem.TestConfigId != null)
                    response.LinkedItemsFromTest.Add(new LinkedItemResponse
                    {
                        AllowDelete = true,
                        AllowEdit = true,
                        LinkId = 0,
                        LinkedEntityCode = EntityCode.TestConfigurations.ToString(),
                        LinkedFKId = testRunItem.TestConfigId.Value,
                        Title = testRunItem.ConfigurationName
                    });

                // Called for its effect on the response object. Its return value is not used.
                this._unicodeHelper.Decode(response);
                return response;
            });
        }

        /// <summary>
        /// Builds a defect template from an exploratory test. A missing test returns an empty
        /// response. Only title and project are copied, with no custom-field mapping, and defaults
        /// are applied as in the test-run-item path.
        /// </summary>
        public DefectDataResponse Get(DefectFromExploratoryTestGetRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                var exploratoryTest = _exploratoryTestManager.Get(r.ExploratoryTestId);
                if (exploratoryTest == null)
                {
                    return new DefectDataResponse();
                }

                var defect = new Defect
                {
                    Title = exploratoryTest.Title,
                    ProjectId = exploratoryTest.ProjectId
                };

                var metadataForDefect = this._metadataManager.GetProjectFields(EntityCode.Defect, r.ProjectId).ToList();
                defect.PriorityCode = metadataForDefect.Find(x => x.Name == "Priority")?.DefaultValue;
                defect.StatusCode = metadataForDefect.Find(x => x.Name == "StatusCode")?.DefaultValue;
                var assignedToName = metadataForDefect.Find(x => x.Name == "AssignedToName")?.DefaultValue;
                if (assignedToName == "User Logged In")
                {
                    defect.AssigneeUserId = this._requestContext.UserId;
                    defect.AssignedToName = this._requestContext.UserName;
                }
                else
                {
                    defect.AssignedToName = assignedToName;
                }

                // ActualResults is left unset here, while the test-run-item path fills it with the
                // same step text.
                defect.StepsToRepro = this.GetStepsToReproByExploratoryTestId(r.ExploratoryTestId);
                defect.ExpectedResults = defect.StepsToRepro;

                var response = this._mapper.MapToResponse<DefectDataResponse, Defect>(defect);

                // No link to the exploratory test itself is added. The list holds only a release
                // and a configuration link, each added when present, so it may stay empty.
                response.LinkedItemsFromTest = new List<LinkedItemResponse>();

                if (exploratoryTest.ReleaseId != null)
                    response.LinkedItemsFromTest.Add(new LinkedItemResponse
                    {
                        AllowDelete = true,
                        AllowEdit = true,
                        LinkId = 0,
                        LinkedEntityCode = EntityCode.Release.ToString(),
                        LinkedFKId = exploratoryTest.ReleaseId.Value,
                        Title = exploratoryTest.ReleaseName
                    });

                if (exploratoryTest.TestConfigId != null)
                    response.LinkedItemsFromTest.Add(new LinkedItemResponse
                    {
                        AllowDelete = true,
                        AllowEdit = true,
                        LinkId = 0,
                        LinkedEntityCode = EntityCode.TestConfigurations.ToString(),
                        LinkedFKId = exploratoryTest.TestConfigId.Value,
                        Title = exploratoryTest.ConfigurationName
                    });

                this._unicodeHelper.Decode(response);
                return response;
            });
        }

        /// <summary>
        /// Copies attachments related to a test run item into temporary files and returns their
        /// descriptors. Order is test attachments, then attachments of each test step, then
        /// attachments of each run result. A missing item or test yields an empty file array.
        /// </summary>
        public DefectCopyFilesFromTestResponse Post(DefectCopyFilesFromTestPostRequest request)
        {
            return this.ExecuteRequest(
                request,
                r =>
                {
                    var copiedTemporaryFiles = new List<CopiedTemporaryFile>();

                    var testRunItem = _testRunItemManager.Get(r.TestRunItemId);
                    if (testRunItem == null)
                    {
                        return new DefectCopyFilesFromTestResponse { Files = copiedTemporaryFiles.ToArray() };
                    }

                    var test = _testManager.Get(testRunItem.TestId);
                    if (test == null)
                    {
                        return new DefectCopyFilesFromTestResponse { Files = copiedTemporaryFiles.ToArray() };
                    }

                    // Attachments on the test itself are labelled with the test id in their
                    // comment, for example "File from 'Test 42'".
                    var testAttachments = _attachmentManager.GetAttachmentsForEntity(EntityCode.Test.ToString(), test.Id);
                    copiedTemporaryFiles.AddRange(CopyFilesAsTemporary(testAttachments, $"Test {test.Id}"));

                    // A null TestStep collection makes stepIds null, and an empty one gives an
                    // empty array. Either way the step block is skipped.
                    var stepIds = test.TestStep?.Select(x => x.Id).Distinct().ToArray();
                    if (stepIds != null && stepIds.Any())
                    {
                        // All step attachments are loaded in one query for the distinct step ids
                        // and then split per step in memory by FKId. The loop walks the steps in
                        // the collection's own order.
                        var allStepAttachments = _attachmentManager.GetAttachmentsForSomeEntities(EntityCode.TestStep.ToString(), stepIds).ToList();
                        foreach (var testStep in test.TestStep)
                        {
                            var stepAttachments = allStepAttachments.Where(x => x.FKId == testStep.Id).ToList();
                            if (stepAttachments.Any())
                            {
                                // Step attachments are tagged by sequence number, so step 3's
                                // files get the comment "File from 'Step #3 Expected Result'".
                                copiedTemporaryFiles.AddRange(CopyFilesAsTemporary(stepAttachments, $"Step #{testStep.Seq} Expected Result"));
                            }
                        }
                    }

                    // Run-result attachments follow the same batch-then-group pattern, keyed on
                    // TestRunResult ids, and are labelled as actual results.
                    var testRunResultIds = testRunItem.TestRunResults?.Select(x => x.Id).Distinct().ToArray();
                    if (testRunResultIds != null && testRunResultIds.Any())
                    {
                        var allTestRunResultAttachments = _attachmentManager.GetAttachmentsForSomeEntities(EntityCode.TestRunResult.ToString(), testRunResultIds).ToList();
                        foreach (var testRunResult in testRunItem.TestRunResults)
                        {
                            var stepAttachments = allTestRunResultAttachments.Where(x => x.FKId == testRunResult.Id).ToList();
                            if (stepAttachments.Any())
                            {
                                copiedTemporaryFiles.AddRange(CopyFilesAsTemporary(stepAttachments, $"Step #{testRunResult.Seq} Actual Result"));
                            }
                        }
                    }

                    return new DefectCopyFilesFromTestResponse { Files = copiedTemporaryFiles.ToArray() };
                });
        }

        /// <summary>
        /// For each attachment, opens its stored content, registers it as a temp file and records
        /// the temp name next to the original file name, title and type. The comment records where
        /// the file came from.
        /// </summary>
        private List<CopiedTemporaryFile> CopyFilesAsTemporary(IEnumerable<FileAttachment> attachments, string fileSource)
        {
            var copiedFiles = new List<CopiedTemporaryFile>();
            foreach (var file in attachments)
            {
                // The storage stream is disposed after AddTempFile returns, so at most one source
                // stream is open at a time.
                using (var copiedFileStream = _storageHelper.GetFileFromStorage(file))
                {
                    // The identifier returned by AddTempFile becomes TemporaryFileName, which the
                    // client uses to refer to the copy.
                    var guid = _attachmentManager.AddTempFile(copiedFileStream);
                    copiedFiles.Add(new CopiedTemporaryFile
                    {
                        TemporaryFileName = guid,
                        FileName = file.FileName,
                        Title = file.Title,
                        FileType = file.AttachmentTypeCode,
                        Comments = $"File from '{fileSource}'"
                    });
                }
            }

            return copiedFiles;
        }

        /// <summary>
        /// Concatenates the formatted text of every run result of the given item, in Seq order. The
        /// department's rich-text setting for defects decides between HTML and plain-text output.
        /// With no results, the string is empty.
        /// </summary>
        private string GetStepsToReproByTestRunItemId(int testRunItemId)
        {
            var isRteEnabled = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Defect, _requestContext.DeptId);
            // Sorting is built on Seq, so the text follows the step sequence rather than storage
            // order.
            var sorting = _sortingParamsFactory.CreateSortingParams<TestRunResult>(x => x.Seq, true);
            var results = _testRunResultManager.GetCollection(x => x.TestRunItemId == testRunItemId, null, sorting);

            var sb = new StringBuilder();

            foreach (var tr in results)
            {
                sb.Append(GetFormattedStep(isRteEnabled, tr.Seq, tr.StatusCode, tr.Step, tr.ExpectedResult, tr.ActualResult));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same as the test-run-item variant, but the steps come from the exploratory test's step
        /// records, filtered by TestId.
        /// </summary>
        private string GetStepsToReproByExploratoryTestId(int exploratoryTestId)
        {
            var isRteEnabled = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Defect, _requestContext.DeptId);
            var sorting = _sortingParamsFactory.CreateSortingParams<ExploratoryTestStep>(x => x.Seq, true);
            var results = _exploratoryTestStepManager.GetCollection(x => x.TestId == exploratoryTestId, null, sorting);

            var sb = new StringBuilder();

            foreach (var tr in results)
            {
                sb.Append(GetFormattedStep(isRteEnabled, tr.Seq, tr.StatusCode, tr.Step, tr.ExpectedResult, tr.ActualResult));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formats one step as a block and returns the builder for the caller to append. For
        /// example, seq 2, status "Failed" and step "Save" with rich text off give "Step
        /// #2(Failed)\rStep: Save\r\r". With rich text on, the status is wrapped in a red span and
        /// the breaks become &lt;br/&gt;.
        /// </summary>
        private StringBuilder GetFormattedStep(bool isRteEnabled, int seq, string statusCode, string step, string expectedResult, string actualResult)
        {
            var sb = new StringBuilder();
            sb.Append($"Step #{seq}");
            // Only "Passed" and "Failed" get colour, and only in rich-text mode. Every other
            // status, or either one in plain mode, is shown as "(status)". The status text is
            // inserted as it is.
            if (isRteEnabled && statusCode == "Passed")
            {
                sb.Append($"(<span style=\"color:green;\">{statusCode}</span>)");
            }
            else if (isRteEnabled && statusCode == "Failed")
            {
                sb.Append($"(<span style=\"color:red;\">{statusCode}</span>)");
            }
            else
            {
                sb.Append($"({statusCode})");
            }

            // Plain mode separates lines with a carriage return alone, and rich-text mode uses an
            // HTML line break. The same choice repeats for each line below.
            if (isRteEnabled)
                sb.Append("<br/>");
            else
                sb.Append("\r");
            // The step line is always written, even if the step text is null or empty. The
            // expected and actual lines are written only when their text is not null or
            // whitespace.
            sb.Append($"Step: {step}");
            if (!string.IsNullOrWhiteSpace(expectedResult))
            {
                if (isRteEnabled)
                    sb.Append("<br/>");
                else
                    sb.Append("\r");
                sb.Append($"Expected Result: {expectedResult}");
            }

            if (!string.IsNullOrWhiteSpace(actualResult))
            {
                if (isRteEnabled)
                    sb.Append("<br/>");
                else
                    sb.Append("\r");
                sb.Append($"Actual Result: {actualResult}");
            }

            // The doubled trailing break leaves a blank line between consecutive step blocks in
            // the concatenated text.
            if (isRteEnabled)
                sb.Append("<br/><br/>");
            else
                sb.Append("\r\r");
            return sb;
        }
    }
}
