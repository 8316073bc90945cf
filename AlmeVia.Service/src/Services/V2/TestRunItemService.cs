/*
 * Serves the HTTP endpoints for test run items: a filtered, paged list, a single item with its
 * step results for a project, updates through Patch or Put, and upload and download of one "logs"
 * or "report" attachment per item. Each public handler passes its work to ExecuteRequest from the
 * base class. Both update verbs share SaveRunItem, which rebuilds the step results, can copy them
 * back into the test library, may start the run, applies a status change, refreshes the run, sends
 * notifications and rereads the item. PostFile and GetFile agree on a naming rule: the stored
 * attachment is the base name plus the uploaded extension, and lookups match the prefix "base.".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestRunItems;

namespace AlmeVia.Service.Services.V2
{
    public class TestRunItemService : SecureRequestServiceBase
    {
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly INotificationSender _notificationSender;
        private readonly ITestManager _testManager;
        private readonly ITestRunManager _testRunManager;
        private readonly ITestSetItemManager _testSetItemManager;
        private readonly IAttachmentManager _attachmentManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;
        /// <summary>
        /// Starts empty, and PostFile checks it only when it holds at least one entry.
        /// </summary>
        private readonly List<string> _forbiddenFileExtensions = new List<string>();

        public TestRunItemService(ISecurityByRequestProvider securityByRequestProvider, ITestRunItemManager testRunItemManager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory,
            ITestRunResultManager testRunResultManager, INotificationSender notificationSender, ITestManager testManager, ITestRunManager testRunManager,
            ITestSetItemManager testSetItemManager, IAttachmentManager attachmentManager, ISecurityProvider securityProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _testRunItemManager = testRunItemManager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _testRunResultManager = testRunResultManager;
            _notificationSender = notificationSender;
            _testManager = testManager;
            _testRunManager = testRunManager;
            _attachmentManager = attachmentManager;
            _securityProvider = securityProvider;
            _testSetItemManager = testSetItemManager;
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
        }

        /// <summary>
        /// Builds the paging parameters from Offset and Limit, but they go only to the mapper,
        /// together with the total count; GetCollection and Count receive just the filter
        /// conditions.
        /// </summary>
        public CollectionResponseBase<TestRunItemResponseSingle> Get(RequestTestRunItemGet request)
        {
            return ExecuteRequest(request, r =>
            {
                IPagingParams pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

                System.Linq.Expressions.Expression<Func<TestRunItem, bool>> conditions = null;

                if (r.Filter != null)
                {
                    // The filter text is parsed against the response shape, so clients filter on
                    // DTO property names, and the mapper then turns that expression into one over
                    // the stored entity.
                    var filter = new ExpressionParser(new Lexer()).Parse<TestRunItemResponseSingle>(r.Filter);
                    conditions = ExpressionExtension.And(conditions, _mapper.MapExpression<TestRunItemResponseSingle, TestRunItem>(filter));
                }

                var testRunItems = _testRunItemManager.GetCollection(conditions);
                var testRunItemCounter = _testRunItemManager.Count(conditions);
                var response = _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(testRunItems, pagingParams, testRunItemCounter);

                // List responses leave out step results; only the single-item Get fills them in.
                foreach (var testRunItem in response.Results)
                {
                    testRunItem.TestRunResults = null;
                }

                return response;
            });
        }


        public TestRunItemResponseSingle Get(RequestTestRunItemGetById request)
        {
            return ExecuteRequest(request, r =>
            {
                var testRunItemId = r.ItemId;
                var projectId = r.ProjectId;

                // Loads the item without its results and then attaches only the results for the
                // requested project, so a single item returns its steps for that project.
                var runItem = _testRunItemManager.GetCollectionWithPagingWithoutResults(x => x.Id == testRunItemId, null).FirstOrDefault();

                if (runItem != null)
                {
                    runItem.TestRunResults = _testRunResultManager
                        .GetTestRunResultsByProject(runItem.Id, projectId)
                        .ToArray();

                    var result = _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(runItem);

                    return result;
                }

                // Reached only when no item has the requested id; the entity is named with its
                // user-friendly singular name.
                throw new NotFoundException(String.Format(
                    "The entity {0} with the ID {1} was not found.", EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.TestRunItem), testRunItemId));
            });
        }

        /// <summary>
        /// Patch and Put run the same save logic, so both request types must be accepted where
        /// SaveRunItemRequestBase is expected.
        /// </summary>
        public TestRunItemResponseSingle Patch(RequestTestRunItemPatch request)
        {
            return ExecuteRequest(request, SaveRunItem);
        }

        public TestRunItemResponseSingle Put(RequestTestRunItemPut request)
        {
            return ExecuteRequest(request, SaveRunItem);
        }

        public void Post(RequestTestRunItemPostLog request)
        {
            // PostFile is given no allowed-extension list here, so the allowed-extension check is
            // skipped and only the forbidden list applies.
            ExecuteRequest(request, r => { PostFile(r.ItemId, "logs"); });
        }

        public void Post(RequestTestRunItemPostReport request)
        {
            ExecuteRequest(request, r => { PostFile(r.ItemId, "report"); });
        }

        public object Get(RequestTestRunItemGetLog request)
        {
            return ExecuteRequest(request, r => { return GetFile(r.ItemId, "logs"); });
        }

        public object Get(RequestTestRunItemGetReport request)
        {
            return ExecuteRequest(request, r => { return GetFile(r.ItemId, "report"); });
        }

        /// <summary>
        /// Order matters: step results are rebuilt and saved first, the library sync reuses those
        /// saved results, the status change is applied after that, and the final reread returns the
        /// state left by every earlier write.
        /// </summary>
        private TestRunItemResponseSingle SaveRunItem(SaveRunItemRequestBase r)
        {
            var userId = _requestContext.UserId;
            var testRunId = r.Id;
            var testRunItemId = r.ItemId;
            var projectId = r.ProjectId;

            var steps = r.Steps;

            var testRun = _testRunManager.Get(testRunId);
            // These status names are matched exactly, including case; if the run is not found the
            // null-conditional checks are all false and the save goes on.
            if (testRun?.StatusCode == "Passed" ||
                testRun?.StatusCode == "Failed" ||
                testRun?.StatusCode == "Blocked")
            {
                throw new Exception(
                    "Unable to update the test run item. The test run has already completed and cannot be edited");
            }

            var runItem = _testRunItemManager.Get(testRunItemId);

            if (runItem == null)
            {
                throw new Exception(
                    $"The test run item '{testRunItemId}' was not found in the project '{projectId}'.");
            }

            // Captured before the request is mapped onto the item, because the old status must
            // still be "awaiting run" for the change to "in progress" to count as starting the
            // run; for example stored "Awaiting Run" and requested "In Progress" give true.
            var isRunStartedByFirstTestRunItemStatusChanged = runItem.StatusCode.ToLower() == "awaiting run" &&
                                                              r.StatusCode != null &&
                                                              r.StatusCode.ToLower() == "in progress";

            // A null Steps list leaves the stored results as they are; a non-null list replaces
            // them completely, so any stored result missing from the request is dropped.
            if (steps != null)
            {
                var oldSteps = runItem.TestRunResults.ToList();

                var newSteps = new List<TestRunResult>();

                var counter = 1;
                // Seq is renumbered from 1 in request order. For steps with ids 7, 0, 99 (unknown)
                // and 3, step 7 gets Seq 1, the new one Seq 2, 99 is skipped without taking a
                // number, and 3 gets Seq 3.
                foreach (var step in steps)
                {
                    if (step.TestRunResultId == 0)
                    {
                        newSteps.Add(new TestRunResult
                        {
                            Seq = counter,
                            ActualResult = step.ActualResult,
                            ExpectedResult = step.ExpectedResult,
                            IsStoppedOnFail = step.Critical ?? false,
                            StatusCode = step.StatusCode,
                            Step = step.StepName
                        });

                        counter++;

                        continue;
                    }

                    var testRunResult = oldSteps.FirstOrDefault(x => x.Id == step.TestRunResultId);

                    if (testRunResult == default(TestRunResult))
                    {
                        continue;
                    }

                    // Copies the request step's values onto the stored result, keeping its id,
                    // before the new sequence number is set.
                    testRunResult = _mapper.MapFromRequest(step, testRunResult);
                    testRunResult.Seq = counter;

                    counter++;

                    newSteps.Add(testRunResult);
                }

                runItem.TestRunResults = newSteps.ToArray();
            }

            runItem = _mapper.MapFromRequest(r, runItem);

            runItem = _testRunItemManager.Update(runItem);

            // SaveToTestLibrary is nullable, so only an explicit true triggers the sync, and
            // tokenized tests are never changed here.
            if (r.SaveToTestLibrary == true)
            {
                var test = _testManager.Get(runItem.TestId);

                if (test != null && !test.IsTokenized)
                {
                    var testSteps = new List<TestStep>();

                    // Builds the test's full step list from the run results: a result with
                    // TestStepId 0 becomes a new TestStep, a matched id updates that step, and an
                    // unmatched id is skipped, so test steps no run result refers to are left out
                    // of the new list.
                    foreach (var testRunResult in runItem.TestRunResults)
                    {
                        if (testRunResult.TestStepId == 0)
                        {
                            var newStep = new TestStep()
                            {
                                IsStoppedOnFail = testRunResult.IsStoppedOnFail,
                                ProjectId = projectId,
                                CreateUserId = userId,
                                UpdateUserId = userId,
                                DateCreated = DateTime.Now,
                                DateUpdated = DateTime.Now,
                                ExpectedResult = testRunResult.ExpectedResult,
                                Step = testRunResult.Step,
                                Seq = testRunResult.Seq,
                                TestId = runItem.TestId
                            };

                            testSteps.Add(newStep);

                            continue;
                        }

                        var existingTestStep = test.TestStep.FirstOrDefault(x => x.Id == testRunResult.TestStepId);

                        if (existingTestStep == default(TestStep))
                        {
                            continue;
                        }

                        existingTestStep.Seq = testRunResult.Seq;
                        existingTestStep.IsStoppedOnFail = testRunResult.IsStoppedOnFail;
                        existingTestStep.DateUpdated = DateTime.Now;
                        existingTestStep.ExpectedResult = testRunResult.ExpectedResult;
                        existingTestStep.Step = testRunResult.Step;
                        existingTestStep.UpdateUserId = userId;
                        testSteps.Add(existingTestStep);
                    }

                    test.TestStep = testSteps.ToArray();
                    test.UpdateUserId = userId;

                    FillParentEntityInfo(EntityCode.Test, test.Id);

                    test = _testManager.Update(test);

                    // New test steps get their ids only from the update, so results are linked
                    // back by matching Seq; for example the result with Seq 2 takes the id of the
                    // saved step whose Seq is 2.
                    foreach (var testStep in test.TestStep)
                    {
                        var testRunResult = runItem.TestRunResults.FirstOrDefault(x => x.Seq == testStep.Seq);
                        if (testRunResult != default(TestRunResult))
                        {
                            testRunResult.TestStepId = testStep.Id;
                        }
                    }

                    // The item is saved a second time so the results keep the TestStepId values
                    // just linked, ordered by Seq.
                    runItem.TestRunResults = runItem.TestRunResults.OrderBy(x => x.Seq).ToArray();

                    FillParentEntityInfo(EntityCode.TestRun, runItem.TestRunId);
                    _testRunItemManager.Update(runItem);

                    // When the request carries Critical and the run belongs to a test set, the
                    // stop-on-fail flag of every set entry for this test is updated, and entries
                    // that already match are not written again.
                    if (r.Critical != null && testRun?.TestSetId > 0)
                    {
                        var testSetId = testRun.TestSetId;
                        var testId = runItem.TestId;
                        var testSetItems = _testSetItemManager.GetCollectionWithManualSettingFKId(testSetId, x => x.TestId == testId, null).ToList();

                        foreach (var testSetItem in testSetItems)
                        {
                            if (testSetItem.IsStoppedOnFail != r.Critical.Value)
                            {
                                testSetItem.IsStoppedOnFail = r.Critical.Value;
                                testSetItem.DateUpdated = DateTime.Now;
                                _testSetItemManager.UpdateWithManualSettingFKId(testSetItem);
                            }
                        }
                    }
                }
            }

            // Uses the flag captured before the update, because by now the item's status has been
            // overwritten.
            if (isRunStartedByFirstTestRunItemStatusChanged)
            {
                _testRunManager.StartRun(runItem.TestRunId, runItem.ProjectId);
            }

            // Runs only when the request carries a status that differs, ignoring case, from the
            // item's current status.
            if (r.StatusCode != null && !string.Equals(runItem.StatusCode, r.StatusCode, StringComparison.CurrentCultureIgnoreCase))
            {
                if (string.Equals(r.StatusCode, "passed", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A "passed" status is refused while any step result is "failed" or "blocked",
                    // compared without regard to case.
                    if (runItem.TestRunResults.Any(x => string.Equals(x.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase) || string.Equals(x.StatusCode, "blocked", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        throw new Exception("Unable to set the test status to \"Passed\", because some steps failed or were blocked.");
                    }
                }

                runItem.StatusCode = r.StatusCode;
                // A missing RunTime is recorded as 0.
                _testRunItemManager.UpdateTestRunItemStatus(runItem.TestId, runItem.Id, runItem.StatusCode, r.RunTime ?? 0, userId);

                // A failing item marked stop-on-fail blocks the whole run.
                if (runItem.IsStoppedOnFail && string.Equals(runItem.StatusCode, "failed", StringComparison.CurrentCultureIgnoreCase))
                {
                    _testRunManager.UpdateRunStatus(runItem.TestRunId, "Blocked", userId);
                }
            }

            // Called on every save, whether or not the status changed, so the run is refreshed
            // from this item.
            _testRunManager.UpdateTestRunByTestRunItem(runItem.Id, runItem.TestRunId);

            // Two update notifications are sent, one for the item and one for its run, each with
            // its own new Guid.
            _notificationSender.SendNotification(projectId, EntityCode.TestRunItem.ToString(), runItem.Id,
                "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), false);

            _notificationSender.SendNotification(projectId, EntityCode.TestRun.ToString(), runItem.TestRunId,
                "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), false);

            // Rereads the item so the response shows what the status and run updates stored, not
            // the in-memory copy.
            runItem = _testRunItemManager.Get(runItem.Id);

            return _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(runItem);
        }

        /// <summary>
        /// Takes only the first uploaded file; a failure to load the item or to read the file,
        /// including an upload with no files, is thrown again as a plain Exception carrying only
        /// the message.
        /// </summary>
        private void PostFile(int runItemId, string logFileName, params string[] logFileExtensions)
        {
            TestRunItem runItem;

            IFile newFile;
            try
            {
                runItem = _testRunItemManager.Get(runItemId);

                newFile = this.RequestContext.Files[0];
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            // The extension keeps its dot and case, so "run.TXT" gives ".TXT" and the stored name
            // becomes "logs.TXT"; a file without an extension gives an empty string and the stored
            // name is just the base name.
            var extension = Path.GetExtension(newFile.FileName);

            if (_forbiddenFileExtensions.Any() && !String.IsNullOrWhiteSpace(extension) &&
                _forbiddenFileExtensions.Contains(extension, StringComparer.CurrentCultureIgnoreCase))
            {
                throw new ArgumentException($"Invalid file extension: '{@extension}'. Forbidden extensions: '{String.Join(", ", _forbiddenFileExtensions)}'.");
            }

            // Checked only when allowed extensions are passed and the file has an extension; the
            // comparison ignores case.
            if (logFileExtensions != null && logFileExtensions.Any() && !string.IsNullOrWhiteSpace(@extension) && !logFileExtensions.Contains(@extension, StringComparer.CurrentCultureIgnoreCase))
            {
                throw new ArgumentException($"Invalid file extension: '{@extension}'. Allowed extensions: '{string.Join(", ", logFileExtensions)}'.");
            }

            var newFileName = logFileName + @extension;

            string entityCode = EntityCode.TestRunItem.ToString();

            // The item is checked only after the extension checks, so a forbidden extension is
            // reported even when the item does not exist.
            if (runItem == null)
            {
                throw new NotFoundException(String.Format(
                    "The entity {0} with the ID {1} was not found.", EntityCode.TestRunItem, runItemId));
            }
            var attachment = new FileAttachment
            {
                FKId = runItem.Id,
                EntityCode = entityCode,
                FileName = newFileName,
                ProjectId = runItem.ProjectId
            };

            try
            {
                var itemId = runItem.Id;
                //look for old files having the same name
                var startName = logFileName + ".";

                FillParentEntityInfo(EntityCode.TestRunItem, itemId);
                // Removes earlier attachments of this item whose names start with "logs." or
                // "report." before adding the new one, so each item keeps one file per base name;
                // a stored name with no extension has no dot and is not matched by this prefix.
                var files = _attachmentManager.GetCollection(attach => attach.FKId == itemId && attach.EntityCode == entityCode && attach.FileName.StartsWith(startName), (IPagingParams)null);
                foreach (var file in files)
                {
                    if (file.FileName.StartsWith(logFileName))
                    {
                        _attachmentManager.Remove(file.Id);
                    }
                }

                //attach log file
                _attachmentManager.Add(attachment, newFile.InputStream, false);
            }
            catch (Exception exception)
            {
                // Any failure while removing or adding attachments is thrown again as a plain
                // Exception carrying only the message.
                throw new Exception(exception.Message);
            }
        }

        private bool IsUrl(string linkName, out string absoluteUri)
        {
            absoluteUri = string.Empty;
            Uri uriResult;
            if (Uri.TryCreate(linkName, UriKind.Absolute, out uriResult))
            {
                absoluteUri = uriResult.AbsoluteUri;
                return uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeFile || uriResult.Scheme == Uri.UriSchemeHttps ||
                       linkName.StartsWith("//");
            }

            return false;
        }

        /// <summary>
        /// Returns an HttpResult in every handled case: 404 when no attachment exists, a 302
        /// redirect for a stored link, or the file content as a download.
        /// </summary>
        private object GetFile(int runItemId, string logFileName)
        {
            TestRunItem runItem;

            try
            {
                runItem = _testRunItemManager.Get(runItemId);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            EntityCode itemEntityCode = EntityCode.TestRunItem;
            string entityCode = itemEntityCode.ToString();

            if (runItem == null)
            {
                throw new NotFoundException(String.Format(
                    "The entity {0} with the ID {1} was not found.", EntityCode.TestRunItem, runItemId));
            }

            try
            {
                var itemId = runItem.Id;
                //look for the file having the given name
                string startName = logFileName + ".";


                FillParentEntityInfo(EntityCode.TestRunItem, itemId);
                // Takes the first attachment whose name starts with "logs." or "report."; since
                // PostFile removes older ones, at most one is expected.
                var file = _attachmentManager.GetCollection(
                    attach => attach.FKId == itemId && attach.EntityCode == entityCode && attach.FileName.StartsWith(startName), (IPagingParams)null).FirstOrDefault();

                if (file == null)
                {
                    return new HttpResult { StatusCode = HttpStatusCode.NotFound };
                }

                // An attachment whose FileName equals FileNameZipped is handled as a stored link
                // rather than file content: a usable URL gives a redirect, anything else a 404
                // that carries the name in Location.
                if (file.FileName == file.FileNameZipped)
                {
                    string uri;
                    if (file.FileName == file.FileNameZipped && IsUrl(file.FileName, out uri))
                    {
                        return new HttpResult { StatusCode = HttpStatusCode.Found, Location = uri };
                    }
                    else
                    {
                        return new HttpResult { StatusCode = HttpStatusCode.NotFound, Location = file.FileName };
                    }

                }

                using (var fileStream = _attachmentManager.GetFile(file.Id))
                {
                    if (fileStream == null)
                    {
                        return new HttpResult { StatusCode = HttpStatusCode.NotFound };
                    }

                    // The content is copied into a MemoryStream so the response still has data
                    // after the using block disposes the attachment stream.
                    var outputStream = new MemoryStream();
                    fileStream.CopyTo(outputStream);
                    // The content type is chosen by a case-sensitive ".zip" suffix; every other
                    // name is sent as generic binary.
                    var response = file.FileName.EndsWith(".zip")
                        ? new HttpResult(outputStream, "application/zip")
                        : new HttpResult(outputStream, "application/octet-stream");

                    // The download keeps the stored name, for example "report.html", so the client
                    // saves it under that name.
                    response.Headers.Add("Content-Disposition", $"attachment; filename=\"{file.FileName}\"");

                    return response;
                }
            }
            catch (Exception exception)
            {
                // Failures while finding or reading the attachment are thrown again as a plain
                // Exception carrying only the message.
                throw new Exception(exception.Message);
            }
        }
    }
}
