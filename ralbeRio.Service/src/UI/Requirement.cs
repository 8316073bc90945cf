/*
 * Exposes the REST endpoints for requirements by closing the shared CommonRestService generic over
 * the requirement entity, its manager, its single-item response type and one request type per
 * operation. The constructor only forwards the injected collaborators to the base class, so the
 * handling of get, get-all, delete, patch, post, linking-combo, sync-item and combobox requests
 * comes from the base class. The one addition here is a Post handler for RequirementDragAll that
 * routes to the inherited GetAllField. An empty request type fills the combobox slot of the
 * generic argument list.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.Requirement;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Empty subclass that supplies the combobox request type argument for RequirementService; it
    /// adds no members, so it carries only what NoComboboxRequest&lt;Requirement&gt; defines.
    /// </summary>
    public class NoComboboxRequirementRequest : NoComboboxRequest<Requirement>
    {
    }

    /// <summary>
    /// ServiceStack attribute that lets a client choose the view or template used to render HTML
    /// responses from this service.
    /// </summary>
    [ClientCanSwapTemplates]
    public class RequirementService : CommonRestService<Requirement,
        IRequirementManager,
        RequirementResponseSingle,
        RequirementGetByIdRequest,
        RequirementGetAllRequest,
        RequirementDeleteRequest,
        RequirementPatchRequest,
        RequirementPostRequest,
        RequirementComboElementsForLinkingGetRequest,
        RequirementSyncItemsGetRequest,
        NoComboboxRequirementRequest,
        RequirementDragAll>
    {
        /// <summary>
        /// Every argument is passed to the base constructor unchanged and in the same order, and
        /// the body is empty; adding, removing or reordering a dependency means keeping this list
        /// in step with the base constructor's signature.
        /// </summary>
        public RequirementService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IRequirementManager manager,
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
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IFieldsParamsFactory fieldsParamsFactory,
            IIntegrationManager integrationManager)
            : base(securityByRequestProvider,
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
                integrationManager)
        {
        }

        /// <summary>
        /// Handles a POST of RequirementDragAll by returning whatever the inherited GetAllField
        /// produces for that request, with no extra filtering or mapping here.
        /// </summary>
        public object Post(RequirementDragAll request)
        {
            return GetAllField(request);
        }
    }
}
