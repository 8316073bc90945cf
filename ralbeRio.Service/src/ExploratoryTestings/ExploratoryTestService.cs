/*
 * Handles REST calls for exploratory tests by plugging the test entity, its manager and its
 * request and response types into the generic CommonRestService base. The three empty request
 * classes fill the linking-combo, sync-items and combobox slots of that base with types derived
 * from the generic No… request bases for ExploratoryTest. Only the read-by-id is changed here. It
 * runs the base lookup first and then adds two values to the result: a department-scoped rich-text
 * preference for test steps, and whether the caller may add defects.
 */
#region Using

using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.ExploratoryTesting.Test;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

#endregion

namespace ralbeRio.Service.ExploratoryTestings
{
    public class NoComboForLinkingExploratoryTestRequest : NoComboForLinkingRequest<ExploratoryTest>
    {
    }

    public class NoSyncItemsExploratoryTestRequest : NoSyncItemsRequest<ExploratoryTest>
    {
    }

    public class NoComboboxExploratoryTestRequest : NoComboboxRequest<ExploratoryTest>
    {
    }

    public class ExploratoryTestService : CommonRestService<ExploratoryTest, IExploratoryTestManager,
        ExploratoryTestResponseSingle, ExploratoryTestGetByIdRequest, ExploratoryTestGetAllRequest, ExploratoryTestDeleteRequest,
        ExploratoryTestPatchRequest, ExploratoryTestPostRequest,
        NoComboForLinkingExploratoryTestRequest, NoSyncItemsExploratoryTestRequest, NoComboboxExploratoryTestRequest, ExploratoryTestDragAl>
    {
        #region Dependencies

        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ISecurityProvider _securityProvider;

        #endregion

        #region Constructors

        public ExploratoryTestService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IExploratoryTestManager manager,
            IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory,
            ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager, IFolderManager folderManager,
            IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser, ILinkedItemManager linkedItemManager,
            IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager, ISecurityProvider securityProvider)
            : base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager,
                pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
            // The base also receives requestContext and preferenceManager, while securityProvider
            // is kept only here. All three are stored for the extra work in Get.
            _requestContext = requestContext;
            _preferenceManager = preferenceManager;
            _securityProvider = securityProvider;
        }

        #endregion

        #region Service Methods

        /// <summary>
        /// The new keyword hides base.Get instead of overriding it. A call made through a reference
        /// typed as the base class reaches the base method and skips the two extra flags.
        /// </summary>
        public new ExploratoryTestResponseSingle Get(ExploratoryTestGetByIdRequest request)
        {
            // The as cast yields null both when the base returns null and when it returns some
            // other response type. Both cases go to the empty response below.
            var response = base.Get(request) as ExploratoryTestResponseSingle;

            if (response == null)
            {
                // An empty response skips the preference and security lookups, so UseRte and
                // CanCreateDefects keep whatever values a new ExploratoryTestResponseSingle starts
                // with.
                return new ExploratoryTestResponseSingle();
            }

            // The preference is looked up for the step entity code, not the test's, and for the
            // department of the current request context.
            response.UseRte = _preferenceManager.GetRichTextEditorEnabled(EntityCode.ExploratoryTestStep, _requestContext.DeptId);
            // Checks Add access on Defect, not on ExploratoryTest, reporting whether the current
            // caller may create defects.
            response.CanCreateDefects = _securityProvider.HasAccess<Defect>(AccessType.Add);

            return response;
        }
        #endregion
    }
}
