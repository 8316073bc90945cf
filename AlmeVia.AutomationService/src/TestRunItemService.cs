/*
 * Serves automation requests against single test run items: patching an item's state, uploading
 * log or report files as attachments, and downloading the item's automation script. A patch finds
 * the item by run ID and sequence number, copies request fields onto it, saves it, then refreshes
 * the run, updates the test's statistics and sends two update notifications. An upload removes the
 * item's earlier attachments with the same base name before adding the new file. A script download
 * either redirects to a one-hour link with test parameter placeholders replaced, or streams the
 * stored file. FillContext writes the entity code and ID into the shared request context before
 * each group of manager calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.AutomationBridge;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Exceptions;
using ServiceStack.Common;
using ServiceStack.Common.Web;
using ServiceStack.ServiceInterface;
using ServiceStack.Text;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;
using AlmeVia.Service.Contracts;

namespace AlmeVia.AutomationService
{
    public class TestRunItemService : AutomationServiceBase
    {
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly ITestRepository _testRepository;
        private readonly ITestSetRepository _testSetRepository;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IAttachmentManager _attachmentsManager;
        private readonly IDtoMapper _mapper;
        private readonly ITestRunManager _testRunManager;
        private readonly IAutomationTestRunManager _automationTestRunManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly INotificationSender _notificationSender;
        /// <summary>
        /// Passed as the third argument to Add on every upload, so all run item attachments are
        /// stored with this same setting.
        /// </summary>
        private const bool IsNewRevisionForRunItemsAttachment = false;

        public TestRunItemService(
            IDtoMapper mapper,
            IAutomationSecurityByRequestProvider securityByRequestProvider,
            ITestRunItemManager testRunItemManager,
            IAttachmentManager attachmentsManager,
            IAutomationTestRunManager automationTestRunManager,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            INotificationSender notificationSender,
            ITestRunManager testRunManager,
            ITestSetItemRepository testSetItemRepository,
            ITestRepository testRepository,
            ITestSetRepository testSetRepository) : base(securityByRequestProvider, requestContext)
        {
            // These three repositories are only used by ProcessAutomationLinkParams when building
            // script links.
            _testSetItemRepository = testSetItemRepository;
            _testRepository = testRepository;
            _testSetRepository = testSetRepository;
            _testRunItemManager = testRunItemManager.CheckNullDependency();
            _attachmentsManager = attachmentsManager.CheckNullDependency();
            _testRunManager = testRunManager.CheckNullDependency();
            _automationTestRunManager = automationTestRunManager.CheckNullDependency();
            _mapper = mapper.CheckNullDependency();
            _requestContext = requestContext.CheckNullDependency();
            _notificationSendContext = notificationSendContext.CheckNullDependency();
            _notificationSender = notificationSender.CheckNullDependency();
        }

        /// <summary>
        /// The item returned by PatchTestRunItem is the saved result of Update, mapped to the V2
        /// response.
        /// </summary>
        public ResponseSingleRunItemV2 Patch(RequestRunItemPatchV2 request)
        {
            return ExecuteRequest(request, r =>
            {
                var ti = PatchTestRunItem(r);
                return _mapper.MapToResponse<ResponseSingleRunItemV2, TestRunItem>(ti);
            });
        }

        private TestRunItem PatchTestRunItem(RequestRunItemPatchBase r)
        {
            // The context points at the run while it is loaded and is switched to the item only
            // before the item is saved.
            FillContext(EntityCode.TestRuns, r.RunId);
            var testRun = _automationTestRunManager.Get(r.RunId);
            if (testRun == null)
            {
                throw new NotFoundException(string.Format("No test run with the ID {0} was found.", r.RunId));
            }
            var tri = testRun.TestRunItems.FirstOrDefault(item => item.SequenceNumber == r.SequenceNumber);
            var firstTestRunItem = testRun.TestRunItems.FirstOrDefault();
            // Empty TestRunItems also ends here, since both lookups give null. For a sequential
            // run only the first item in the collection can be patched: with items 1, 2 and 3,
            // patching sequence number 2 throws NotFound even though the item exists.
            if (tri == null || firstTestRunItem == null || (testRun.IsSequential && tri.Id != firstTestRunItem.Id))
            {
                throw new NotFoundException("The test run item was not found.");
            }
            // Worked out before mapping because MapFromRequest can overwrite StatusCode. Both
            // sides are lower-cased, so a stored "Awaiting Run" with a request status of "In
            // Progress" gives true, while a request with no status gives false.
            var isFirstStart = tri.StatusCode.ToLower() == "awaiting run" && r.StatusHasValue && r.Status.ToLower() == "in progress";

            _mapper.MapFromRequest(r, tri);

            FillContext(EntityCode.TestRunItems, tri.Id);
            var rti = _testRunItemManager.Update(tri);
            // StartRun is only called on the awaiting-to-in-progress transition, after the item
            // itself is saved.
            if (isFirstStart)
            {
                _testRunManager.StartRun(tri.TestRunId, tri.ProjectId);
            }

            // The run is updated from the item after the item is saved. Both notifications use the
            // same project and sender token, and each gets a new Guid.
            FillContext(EntityCode.TestRuns, tri.TestRunId);
            _testRunManager.UpdateTestRunByTestRunItem(tri.Id, tri.TestRunId);
            _testRunItemManager.UpdateTestStats(tri.TestId);
            _notificationSender.SendNotification(_notificationSendContext.ProjectId, EntityCode.TestRunItems.ToString(),  tri.Id, "Update", _notificationSendContext.SenderToken, Guid.NewGuid()); 
            _notificationSender.SendNotification(_notificationSendContext.ProjectId, EntityCode.TestRuns.ToString(),  tri.TestRunId, "Update", _notificationSendContext.SenderToken, Guid.NewGuid());
            return rti;
        }

        /// <summary>
        /// Sets the shared request context's entity code and foreign key ID, which later manager
        /// calls in the same request pick up.
        /// </summary>
        private void FillContext(EntityCode entityCode, int id)
        {
            _requestContext.EntityCode = entityCode;
            _requestContext.FKId = id;
        }

        public object Post(RequestRunItemLogBinV2 request)
        {
            // Binary logs are stored under the base name "logs", with only the listed extensions
            // allowed.
            return ExecuteRequest(request, r => PostFile(request, "logs", ".tcLogX", ".xml", ".zip"));
        }

        public object Post(RequestRunItemLogHtmlV2 request)
        {
            return ExecuteRequest(request, r => PostFile(request, "report", ".mht", ".zip", ".pdf", ".xls", ".html", ".rtf", ".csv", ".txt", ".xml", ".htmlx"));
        }

        /// <summary>
        /// Returns an HttpResult status instead of throwing for lookup failures, missing items and
        /// storage errors. A disallowed extension is the one case that throws.
        /// </summary>
        private HttpResult PostFile(RequestRunItemBase request, string logFileName, params string[] logFileExtensions)
        {
            TestRunItem ti;
            ServiceStack.ServiceHost.IFile file;
            // If the item query or the first uploaded file throws, for example because no file was
            // sent, the caller gets 400 with the exception message.
            try
            {
                var seqNumber = request.SequenceNumber;
                var runId = request.RunId;
                ti = _testRunItemManager.GetCollection(e => e.SequenceNumber == seqNumber && e.TestRunId == runId).FirstOrDefault();
                file = base.RequestContext.Files[0];
            }
            catch (Exception ex)
            {
                return new HttpResult(HttpStatusCode.BadRequest, ex.Message);
            }

            var fileExtension = Path.GetExtension(file.FileName);
            // The extension is matched without regard to case, so "trace.ZIP" passes for logs and
            // "trace.txt" throws. A file with no extension skips the check.
            if (logFileExtensions != null && !fileExtension.IsNullOrEmpty() && !logFileExtensions.Contains(fileExtension, StringComparer.CurrentCultureIgnoreCase))
            {
                throw new ArgumentException(string.Format("Invalid file extension: '{0}'. Allowed extensions: '{1}'.", fileExtension, logFileExtensions.Join(", ")));
            }
            // The uploaded name is dropped. "trace.zip" sent to the logs endpoint is stored as
            // "logs.zip", and a name with no extension is stored as "logs".
            var logFileFullName = logFileName + fileExtension;
            if (ti != null)
            {
                var fileAttachment = new FileAttachment { FKId = ti.Id, EntityCode = "TestRunItems", ProjectId = ti.ProjectId, FileName = logFileFullName };
                try
                {
                    var itemId = ti.Id;
                    var startName = logFileName + ".";
                    FillContext(EntityCode.TestRunItems, itemId);
                    // Earlier files with the same base name and any extension are removed first,
                    // so uploading logs.zip replaces an earlier logs.xml.
                    var attachs = _attachmentsManager.GetCollection(attach => attach.FKId == itemId && attach.EntityCode == "TestRunItems" && attach.FileName.StartsWith(startName));
                    foreach (var attach in attachs.Where(attach => attach.FileName.StartsWith(logFileName)))
                    {
                        _attachmentsManager.Remove(attach.Id);
                    }

                    _attachmentsManager.Add(fileAttachment, file.InputStream, IsNewRevisionForRunItemsAttachment);

                    return new HttpResult(HttpStatusCode.OK, "application/json");
                }
                catch (Exception ex)
                {
                    // A failure during removal or adding becomes 500 with the exception message.
                    return new HttpResult(HttpStatusCode.InternalServerError, ex.Message);
                }
            }
            else
            {
                // An unknown run and sequence number pair gives 404, but only after the extension
                // check has passed.
                return new HttpResult(HttpStatusCode.NotFound);
            }
        }

        public object Get(RequestRunItemScriptV2 request)
        {
            return ExecuteRequest(request, GetFile);
        }

        private object GetFile(RequestRunItemScriptBase request)
        {
            var seqNumber = request.SequenceNumber;
            var runId = request.RunId;
            // Child entities are loaded so that the item's Automations are available for the agent
            // lookup.
            var ti = _testRunItemManager.GetCollectionWithChildEntities(e => e.SequenceNumber == seqNumber && e.TestRunId == runId).FirstOrDefault();

            if (ti == null)
            {
                return new HttpResult(HttpStatusCode.NotFound);
            }

            // Takes the first automation whose Agent equals the requested agent. None gives 404.
            var automation = ti.Automations.FirstOrDefault(a => a.Agent == request.Agent);
            if (automation == null)
            {
                return new HttpResult(HttpStatusCode.NotFound);
            }

            FillContext(EntityCode.Automation, automation.Id);
            // A missing AttachmentId is passed as 0 to every attachment manager call.
            var fileAttachment = _attachmentsManager.Get(automation.AttachmentId ?? 0);
            if (_attachmentsManager.CanCreateLink(automation.AttachmentId ?? 0))
            {
                // The link is valid for one hour. Test parameter placeholders in it are then
                // replaced.
                var fileLink = _attachmentsManager.CreateLink(automation.AttachmentId ?? 0, new TimeSpan(1, 0, 0));
                fileLink = ProcessAutomationLinkParams(fileLink, runId, ti);
                if (fileLink.StartsWith("file://"))
                {
                    return new HttpResult
                    {
                        StatusCode = HttpStatusCode.NotFound,
                        Location = fileLink
                    };
                }
                else
                {
                    return new HttpResult
                    {
                        StatusCode = HttpStatusCode.Found,
                        Location = fileLink
                    };
                }
            }
            else
            {
                using (var fileStream = _attachmentsManager.GetFile(automation.AttachmentId ?? 0))
                {
                    if (fileStream == null)
                    {
                        return new HttpResult { StatusCode = HttpStatusCode.NotFound };
                    }
                    else
                    {
                        // The stored stream is copied into memory because the using block disposes
                        // it before the response body is written.
                        var ms = new MemoryStream();
                        fileStream.CopyTo(ms);
                        // The suffix check is case-sensitive: "script.zip" is sent as
                        // application/zip, while "script.ZIP" and other names are sent as
                        // application/octet-stream.
                        var result = fileAttachment.FileName.EndsWith(".zip") ? new HttpResult(ms, "application/zip") : new HttpResult(ms, "application/octet-stream");
                        result.Headers.Add("Content-Disposition", string.Format("attachment; filename=\"{0}\"", fileAttachment.FileName));
                        return result;
                    }
                }
            }
        }
        /// <summary>
        /// Replaces parameter placeholders in a link using the run's parameters, the test's
        /// parameter definitions and, for runs from a test set, the test set item's values. The
        /// link is returned unchanged when a needed entity is missing.
        /// </summary>
        private string ProcessAutomationLinkParams(string link, int testRunId, TestRunItem testRunItem)
        {
            var testRun = _testRunManager.Get(testRunId);
            var test = _testRepository.Get(testRunItem.TestId);

            if (testRun == null || test == null)
            {
                return link;
            }

            var testParams = testRun.TestRunParams;

            if (testRun.TestSetId > 0)
            {
                var testSetId = testRun.TestSetId;
                var testId = testRunItem.TestId;
                var testSet = _testSetRepository.Get(testSetId);
                // Only an active test set item for this test is used. If there is none, no
                // substitution happens even if the test has its own parameters.
                var testSetItem = _testSetItemRepository.GetCollection(x => x.TestSetId == testSetId && x.IsActive && x.TestId == testId).FirstOrDefault();

                if (testSet == null || testSetItem == null)
                {
                    return link;
                }

                // The test set item's key/value pairs are used twice: as values for the first pass
                // and as defaults for the second. Both lists are null when the item has no
                // parameters.
                var testSetItemParams = testSetItem.TestSetItemParams?.Select(x => new TestParameterValue { Name = x.Key, Value = x.Value }).ToList();
                var resultTestRunParams = testSetItem.TestSetItemParams?.Select(x => new TestParameterDefinition { Name = x.Key, DefaultValue = x.Value }).ToList();

                // The passes run in order: set item values against the test's definitions, then
                // run parameters against set item defaults, then run parameters against the
                // combined test set definitions. Each pass works on the link produced by the one
                // before it.
                link = TestParamsHelper.ReplaceRunResultParams(link, testSetItemParams, test.TestParams?.ToList());
                link = TestParamsHelper.ReplaceRunResultParams(link, testParams, resultTestRunParams);

                List<TestParameterDefinition> testParameterDefinitions = TestParamsHelper.GetTestSetParams(testSet, new List<TestSetItem> { testSetItem }, new List<Test> { test }, testId);
                link = TestParamsHelper.ReplaceRunResultParams(link, testParams, testParameterDefinitions);
                return link;
            }

            // Without a test set, only the run parameters are applied, against the test's own
            // definitions.
            link = TestParamsHelper.ReplaceRunResultParams(link, testParams, test.TestParams?.ToList());
            return link;
        }
    }
}
