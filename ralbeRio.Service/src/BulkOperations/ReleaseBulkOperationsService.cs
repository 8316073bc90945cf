/*
 * Puts releases on the common bulk-operation base with only update available as a real request
 * type, ReleaseBulkUpdateRequest. The other four slots (delete, copy, copy to project and move to
 * project) are filled by empty Release-specific subclasses of the No* request bases declared
 * alongside. Apart from those request classes, the file only closes the generic base and forwards
 * constructor dependencies.
 */
using ralbeRio.Service.BulkOperations.NoRequest;
using ralbeRio.Service.Entity.BulkOperations.Release;

using ISecurityByRequestProvider = ralbeRio.Service.Contracts.ISecurityByRequestProvider;
using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;
using INotificationSendContext = ZALNETIA.Core.Contracts.Business.INotificationSendContext;
using IQacServiceCache = ZALNETIA.Core.Contracts.Caching.IQacServiceCache;
using ICachingContext = ZALNETIA.Core.Contracts.Caching.ICachingContext;
using IReleaseManager = ZALNETIA.Core.Contracts.Manager.IReleaseManager;
using ZALNETIA.Common.Domain;
using IDtoMapper = ralbeRio.Service.Contracts.IDtoMapper;
using IUnicodeConverter = ZALNETIA.Core.Contracts.Business.IUnicodeConverter;
using ISecurityProvider = ZALNETIA.Core.Contracts.Business.ISecurityProvider;
using IDtoCustomFieldsCorrector = ralbeRio.Service.Contracts.IDtoCustomFieldsCorrector;
using IFolderManager = ZALNETIA.Core.Contracts.Manager.IFolderManager;

namespace ralbeRio.Service.BulkOperations
{
    //////////////// NO BULK FUNCTIONS FOR RELEASE
    public class NoBulkDeleteReleaseRequest : NoDeleteRequest<Release> { }
    /// <summary>
    /// Like the delete type above, this is an empty subclass that gives its No* base a concrete
    /// Release-specific type to use as a generic argument.
    /// </summary>
    public class NoCopyReleaseRequest : NoCopyRequest<Release> { }
    public class NoCopyToProjectReleaseRequest : NoCopyToProjectRequest<Release> { }
    public class NoMoveToProjectReleaseRequest : NoMoveToProjectRequest<Release> { }

    /// <summary>
    /// Uses the No* types for the delete, copy, copy-to-project and move-to-project positions, and
    /// ReleaseBulkUpdateRequest for update. Keeping that order matters because each position stands
    /// for one operation.
    /// </summary>
    public class ReleaseBulkOperationsService : CommonBulkOperationsService<
            ZALNETIA.Common.Domain.Release, IReleaseManager,
            NoBulkDeleteReleaseRequest, ReleaseBulkUpdateRequest,
            NoCopyReleaseRequest, NoCopyToProjectReleaseRequest,
            NoMoveToProjectReleaseRequest>
    {
        /// <summary>
        /// Passes the same eleven dependencies to the base unchanged and keeps none of them. The
        /// IReleaseManager argument is the manager type named in the generic arguments.
        /// </summary>
        public ReleaseBulkOperationsService(
                ISecurityByRequestProvider securityByRequestProvider,
                ILorbevelRequestContext requestContext,
                INotificationSendContext notificationSendContext,
                IQacServiceCache qacServiceCache,
                ICachingContext cachingContext,
                IReleaseManager manager,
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
