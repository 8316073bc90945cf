/*
 * Fixes the type arguments of the shared generic REST service base for the Dept entity: the
 * manager contract, the single-item response type and one request class per operation. It declares
 * no members beyond its constructor, so everything it does at runtime is inherited from the base
 * class.
 */
namespace ralbeRio.Service.UI
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Caching;
    using ZALNETIA.Core.Contracts.Manager;
    using ralbeRio.Service.Common;
    using ralbeRio.Service.Contracts;
    using ralbeRio.Service.Entity.UI.Dept;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Business;

    /// <summary>
    /// Internal, so it can only be named from inside this assembly; the three No…DeptRequest
    /// arguments are the empty Dept request classes declared alongside it.
    /// </summary>
    internal class DeptService :
        CommonRestService<Dept, IDeptManager, DeptResponseSingle, DeptGetByIdRequest, DeptGetAllRequest,
            DeptDeleteRequest, DeptPatchRequest, DeptPostRequest, NoComboForLinkingDeptRequest, NoSyncItemsDeptRequest,
            NoComboboxDeptRequest, DeptGetDragAll>
    {
        /// <summary>
        /// Receives every collaborator through constructor injection and hands each one to the base
        /// constructor unchanged and in the same order, keeping no fields of its own; a new base
        /// dependency must be added to both lists.
        /// </summary>
        public DeptService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, 
            IDeptManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager, IFolderManager folderManager,
            IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser, ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache,
            ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager) : base(
            securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, 
            pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager,
            expressionParser,
            linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
        }
    }
}
