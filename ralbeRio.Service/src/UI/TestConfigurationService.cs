/*
 * Declares the REST service for test configuration records by closing the generic
 * CommonRestService over the TestConfiguration entity, its manager interface, its single response
 * type and its request types. Every dependency arrives through the constructor and is handed to
 * the base class unchanged. The only handler declared here is Post for TestConfigurationDragAll,
 * which delegates to the base's GetAllField. The two empty request classes fill the sync-items and
 * combobox type slots of the generic base.
 */
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.TestConfiguration;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager; 
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Empty subclasses that exist only to close the generic base's sync-items and combobox
    /// parameters over TestConfiguration.
    /// </summary>
    public class NoSyncItemsTestConfigurationRequest : NoSyncItemsRequest<TestConfiguration> { }
    public class NoComboboxTestConfigurationRequest : NoComboboxRequest<TestConfiguration> { }

    [ClientCanSwapTemplates]
    public class TestConfigurationService : CommonRestService<TestConfiguration, ITestConfigurationManager, TestConfigurationResponseSingle, TestConfigurationGetByIdRequest,
        TestConfigurationGetAllRequest, TestConfigurationDeleteRequest, TestConfigurationPatchRequest, TestConfigurationPostRequest,
        TestConfigurationComboElementsForLinkingGetRequest, NoSyncItemsTestConfigurationRequest, NoComboboxTestConfigurationRequest, TestConfigurationDragAll>
    {
        public TestConfigurationService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, ITestConfigurationManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper,
            IServiceHelpers serviceHelpers, IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager,
            IFolderManager folderManager, IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser,
            ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager) : base(securityByRequestProvider, requestContext,
            notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager,
            qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
        }

        /// <summary>
        /// Returns whatever GetAllField produces for the request; the object return type leaves the
        /// response shape to that call.
        /// </summary>
        public object Post(TestConfigurationDragAll request)
        {
            return GetAllField(request);
        }
    }
}
