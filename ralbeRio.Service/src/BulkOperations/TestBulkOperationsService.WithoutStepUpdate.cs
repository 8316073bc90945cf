/*
 * Places tests on the common bulk-operation base with concrete request types for delete, update,
 * copy and copy to project. The move-to-project slot is filled by the empty
 * NoMoveToProjectTestRequest declared here. Apart from that one request class, the file closes the
 * generic base over Test and ITestManager and forwards constructor dependencies.
 */
using ralbeRio.Service.BulkOperations.NoRequest;
using ralbeRio.Service.Entity.BulkOperations.Test;

using ISecurityByRequestProvider = ralbeRio.Service.Contracts.ISecurityByRequestProvider;
using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;
using INotificationSendContext = ZALNETIA.Core.Contracts.Business.INotificationSendContext;
using IQacServiceCache = ZALNETIA.Core.Contracts.Caching.IQacServiceCache;
using ICachingContext = ZALNETIA.Core.Contracts.Caching.ICachingContext;
using ITestManager = ZALNETIA.Core.Contracts.Manager.ITestManager;
using ZALNETIA.Common.Domain;
using IDtoMapper = ralbeRio.Service.Contracts.IDtoMapper;
using IUnicodeConverter = ZALNETIA.Core.Contracts.Business.IUnicodeConverter;
using ISecurityProvider = ZALNETIA.Core.Contracts.Business.ISecurityProvider;
using IDtoCustomFieldsCorrector = ralbeRio.Service.Contracts.IDtoCustomFieldsCorrector;
using IFolderManager = ZALNETIA.Core.Contracts.Manager.IFolderManager;

namespace ralbeRio.Service.BulkOperations
{
    //////////////// NO BULK FUNCTIONS FOR TEST
    public class NoMoveToProjectTestRequest : NoMoveToProjectRequest<Test> { }

    /// <summary>
    /// Only the last request position, move to project, uses the No* type. The four positions
    /// before it are real test requests in the order delete, update, copy, copy-to-project.
    /// </summary>
    public class TestBulkOperationsService : CommonBulkOperationsService<
            Test, ITestManager,
            TestBulkDeleteRequest, TestBulkUpdateRequest,
            TestBulkCopyRequest, TestBulkCopyToProjectRequest,
            NoMoveToProjectTestRequest>
    {
        /// <summary>
        /// Passes all eleven dependencies straight to the base and keeps none. ITestManager is the
        /// manager named in the generic arguments.
        /// </summary>
        public TestBulkOperationsService(
                ISecurityByRequestProvider securityByRequestProvider,
                ILorbevelRequestContext requestContext,
                INotificationSendContext notificationSendContext,
                IQacServiceCache qacServiceCache,
                ICachingContext cachingContext,
                ITestManager manager,
                IDtoMapper mapper,
                IUnicodeConverter unicodeConverter,
                ISecurityProvider securityProvider,
                IDtoCustomFieldsCorrector customFieldsCorrector,
                IFolderManager folderManager
            )
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache,
                cachingContext, manager, mapper, unicodeConverter, securityProvider, customFieldsCorrector,
                folderManager)
        { }
    }
}
