/*
 * Declares the REST service for test hosts by closing CommonRestService over the TestHost entity,
 * ITestHostManager, TestHostResponseSingle and the TestHost request types. The constructor only
 * forwards its dependencies to the base class. The one handler written here, Post for
 * TestHostDragAll, hands the request to GetAllField. The two empty classes supply
 * TestHost-specific types for the base's sync-items and combobox request slots.
 */
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.TestHost;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.UI
{
    public class NoSyncItemsTestHostRequest : NoSyncItemsRequest<TestHost> { }
    /// <summary>
    /// The combobox and sync-items slots take these marker types because the generic base requires
    /// a concrete type for each.
    /// </summary>
    public class NoComboboxTestHostRequest : NoComboboxRequest<TestHost> { }

    [ClientCanSwapTemplates]
    public class TestHostService : CommonRestService<TestHost, ITestHostManager, TestHostResponseSingle, TestHostGetByIdRequest,
        TestHostGetAllRequest, TestHostDeleteRequest, TestHostPatchRequest, TestHostPostRequest,
        TestHostComboElementsForLinkingGetRequest, NoSyncItemsTestHostRequest, NoComboboxTestHostRequest, TestHostDragAll>
    {
        public TestHostService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, ITestHostManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper,
            IServiceHelpers serviceHelpers, IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager,
            IFolderManager folderManager, IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser,
            ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager) : base(securityByRequestProvider, requestContext,
            notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager,
            qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
        }

        /// <summary>
        /// The result comes straight from GetAllField, typed as object.
        /// </summary>
        public object Post(TestHostDragAll request)
        {
            return GetAllField(request);
        }
    }
}
