/*
 * Exposes project tasks through the generic CommonRestService by supplying task-specific entity,
 * manager, response and request types as type arguments. The two empty request classes fill the
 * sync-items and combobox slots with types bound to ProjectTask. The constructor hands every
 * dependency to the base class unchanged. The only endpoint added here is a Post taking
 * TaskDragAll, which delegates to the base GetAllField.
 */
using ralbeRio.Service.Common;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.Task;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;
using ralbeRio.Service.Common.NoRequest;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Declared empty so the generic sync-items request slot has a concrete type closed over
    /// ProjectTask.
    /// </summary>
    public class NoSyncItemsProjectTaskRequest : NoSyncItemsRequest<ProjectTask>
    {
        
    }

    public class NoComboboxProjectTaskRequest : NoComboboxRequest<ProjectTask>
    {

    }

    /// <summary>
    /// The order of the type arguments must follow the base class's generic parameter list, since
    /// each position binds a specific role.
    /// </summary>
    [ClientCanSwapTemplates]
    public class TaskService : CommonRestService<ProjectTask, ITaskManager, TaskResponseSingle, TaskGetByIdRequest, TaskGetAllRequest, TaskDeleteRequest, TaskPatchRequest, TaskPostRequest, ProjectTaskComboElementsForLinkingGetRequest
        , NoSyncItemsProjectTaskRequest, NoComboboxProjectTaskRequest, TaskDragAll>
    {
        /// <summary>
        /// Only forwards its dependencies to the base constructor. Adding a dependency means
        /// changing both parameter lists in matching order.
        /// </summary>
        public TaskService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ITaskManager manager,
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
            : base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers,
                   preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager,
                   syncItemManager, expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        { 
        }

        /// <summary>
        /// The TaskDragAll request type routes the call here, and the result is whatever the base
        /// GetAllField returns for that request.
        /// </summary>
        public object Post(TaskDragAll request)
        {
            return GetAllField(request);
        }
    }
}
