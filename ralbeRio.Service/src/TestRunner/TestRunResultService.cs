/*
 * Returns the step results of one test run item for the test list grid, each with a count of files
 * attached to its test step and to the result itself. After a view-access check on tests, it loads
 * the results by item and project. It fetches each of the two attachment sets with one query, maps
 * the results to responses, then decodes each response and counts its files in memory.
 */
using System.Linq;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.TestRunner.TestRunResult;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.TestRunner
{
    /// <summary>
    /// Test Runner Test Run Result services for Test List grid
    /// Get - get the test step results
    /// </summary>
    public class TestRunResultService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly ISecurityProvider _securityProvider;
        private readonly ITestRunResultManager _testRunResultManager;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IAttachmentManager _attachmentManager;

        public TestRunResultService(
            ISecurityByRequestProvider securityByRequestProvider,
            IDtoMapper mapper,
            ISecurityProvider securityProvider,
            ITestRunResultManager testRunResultManager,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper,
            IAttachmentManager attachmentManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext) :
                base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _securityProvider = securityProvider;
            _testRunResultManager = testRunResultManager;
            _unicodeHelper = unicodeHelper;
            _attachmentManager = attachmentManager;
        }

        public CollectionResponseBase<TestRunResultResponse> Get(TestRunResultGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var testRunItemId = r.TestRunItemId;

                // Access is checked before any result or attachment data is loaded.
                _securityProvider.CheckAccess<Test>(AccessType.View);

                //Get the run results
                var testRunResults =
                    _testRunResultManager.GetTestRunResultsByProject(testRunItemId, projectId).ToList();

                //get the test step files
                var testStepsIds = testRunResults.Where(x => x.TestStepId > 0).Select(x => x.TestStepId).ToArray();
                // Results without a step (TestStepId of zero or less) are left out of the step id
                // list above, so they can never match a step attachment.
                var runResultsIds = testRunResults.Select(x => x.Id).ToArray();

                // The Any guards skip the attachment query when there are no ids, leaving an empty
                // list so every count below is zero.
                var testStepFiles = testStepsIds.Any() ? _attachmentManager
                    .GetCollection(x =>
                        x.EntityCode == EntityCode.TestStep.ToString() &&
                        testStepsIds.Contains(x.FKId)).ToList() : new System.Collections.Generic.List<FileAttachment>();

                var testRunResultFiles = runResultsIds.Any() ? _attachmentManager
                    .GetCollection(x =>
                        x.EntityCode == EntityCode.TestRunResult.ToString() &&
                        runResultsIds.Contains(x.FKId)).ToList() : new System.Collections.Generic.List<FileAttachment>();

                // The total passed is the full number of loaded results.
                var results = _mapper.MapToResponse<TestRunResultResponse, TestRunResult>(testRunResults, null,
                    testRunResults.Count);

                //get the total files attached to each test run result
                if (results?.Results != null)
                {
                    foreach (var res in results.Results)
                    {
                        // Each response is decoded before its counts are filled in and it is
                        // returned.
                        _unicodeHelper.Decode(res);
                        // Counts are taken from the lists already loaded; a result on step 12 with
                        // three TestStep attachments whose FKId is 12 gets 3, and a result with no
                        // step gets 0.
                        res.NbrFilesTestStep = testStepFiles.Count(x => x.FKId == res.TestStepId);
                        res.NbrFilesTestRunResult = testRunResultFiles.Count(x => x.FKId == res.Id);
                    }
                }

                return results;
            });
        }
    }
}
