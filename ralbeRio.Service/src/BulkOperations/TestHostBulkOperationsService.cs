/*
 * Bulk operations service for test hosts that has a real request type only in the update slot of
 * CommonBulkOperationsService. The delete, copy, copy-to-project and move-to-project slots take
 * empty No* subclasses closed over TestHost. The constructor only forwards its dependencies, so
 * all behaviour comes from the base class.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.BulkOperations.NoRequest;
using ralbeRio.Service.Entity.BulkOperations.TestHost;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.BulkOperations
{
    /// <summary>
    /// An empty subclass that gives the delete slot a TestHost-specific closed type without adding
    /// members.
    /// </summary>
    public class NoBulkDeleteTestHostRequest : NoDeleteRequest<TestHost>
    {
        
    }
    public class NoCopyTestHostRequest : NoCopyRequest<TestHost>
    {

    }

    public class NoCopyToProjectTestHostRequest : NoCopyToProjectRequest<TestHost>
    {
    }
    public class NoMoveToProjectTestHostRequest : NoMoveToProjectRequest<TestHost>
    {
    }

    /// <summary>
    /// FindEntitiesThatCanBeDeleted is not overridden here, unlike the test configuration and test
    /// set services, so the base class version applies.
    /// </summary>
    public class TestHostBulkOperationsService : CommonBulkOperationsService<
        TestHost,
        ITestHostManager,
        NoBulkDeleteTestHostRequest,
        TestHostBulkUpdateRequest,
        NoCopyTestHostRequest,
        NoCopyToProjectTestHostRequest,
        NoMoveToProjectTestHostRequest>
    {
        public TestHostBulkOperationsService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, ITestHostManager manager, IDtoMapper mapper, IUnicodeConverter unicodeConverter, ISecurityProvider securityProvider, IDtoCustomFieldsCorrector customFieldsCorrector, IFolderManager folderManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext, manager, mapper, unicodeConverter, securityProvider, customFieldsCorrector, folderManager)
        {
        }
    }
}
