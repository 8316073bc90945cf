/*
 * Bulk operations service for test runs that supplies a real request type only for delete
 * (TestRunBulkDeleteRequest). The update, copy, copy-to-project and move-to-project slots of
 * CommonBulkOperationsService get empty No* subclasses closed over TestRun. The constructor
 * forwards all dependencies to the base class and stores the manager in a typed field.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.BulkOperations.NoRequest;
using ralbeRio.Service.Entity.BulkOperations.RunHistory;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.BulkOperations
{
    /// <summary>
    /// Like the other No* subclasses below, this closes the generic request over TestRun and adds
    /// no members.
    /// </summary>
    public class NoUpdateTestRunRequest : NoUpdateRequest<TestRun>
    {
    }
    public class NoCopyTestRunRequest : NoCopyRequest<TestRun>
    {

    }
    public class NoCopyToProjectTestRunRequest : NoCopyToProjectRequest<TestRun>
    {
    }
    public class NoMoveToProjectTestRunRequest : NoMoveToProjectRequest<TestRun>
    {
    }
    /// <summary>
    /// FindEntitiesThatCanBeDeleted is not overridden here, so delete filtering is whatever the
    /// base class does.
    /// </summary>
    public class TestRunBulkOperationsService : CommonBulkOperationsService<
        TestRun,
        ITestRunManager,
        TestRunBulkDeleteRequest,
        NoUpdateTestRunRequest,
        NoCopyTestRunRequest,
        NoCopyToProjectTestRunRequest,
        NoMoveToProjectTestRunRequest>
    {
        /// <summary>
        /// This is the same manager instance given to the base constructor, kept with its
        /// ITestRunManager type.
        /// </summary>
        private readonly ITestRunManager _testRunManager;

        public TestRunBulkOperationsService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, ITestRunManager manager, IDtoMapper mapper, IUnicodeConverter unicodeConverter, ISecurityProvider securityProvider, IDtoCustomFieldsCorrector customFieldsCorrector, IFolderManager folderManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext, manager, mapper, unicodeConverter, securityProvider, customFieldsCorrector, folderManager)
        {
            _testRunManager = manager;
        }
    }
}
