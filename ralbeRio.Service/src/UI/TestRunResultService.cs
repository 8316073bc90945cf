/*
 * Exposes the REST endpoints for test run results by closing the generic CommonRestService over
 * the TestRunResult types, so get-by-id, delete, patch, post and the other operations come from
 * that base class. The constructor only forwards its injected collaborators to the base, and the
 * class keeps no state of its own. The one handler written here takes the base get-all result and
 * reorders its Results by Seq before returning it, so callers always receive results in step order
 * rather than in the order the base produced.
 */
using System.Data;
using System.Linq;
using System.Web;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts;
using CommonServiceLocator;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.TestRunResult;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Three empty request types that fill the combo-for-linking, sync-items and combobox type
    /// parameters of CommonRestService for TestRunResult. They add no members of their own and
    /// exist only to close those generic parameters.
    /// </summary>
    public class NoComboForLinkingTestRunResultRequest : NoComboForLinkingRequest<TestRunResult> { }
    public class NoSyncItemsTestRunResultRequest : NoSyncItemsRequest<TestRunResult> { }
    public class NoComboboxTestRunResultRequest : NoComboboxRequest<TestRunResult> { }
    public class TestRunResultService : CommonRestService<TestRunResult, ITestRunResultManager, TestRunResultResponseSingle, 
        TestRunResultGetByIdRequest, TestRunResultGetAllRequest, TestRunResultDeleteRequest, TestRunResultPatchRequest, TestRunResultPostRequest,
         NoComboForLinkingTestRunResultRequest, NoSyncItemsTestRunResultRequest, NoComboboxTestRunResultRequest, TestRunResultDragAll>
    {
        /// <summary>
        /// Every parameter is passed to the base constructor in the same order. This class stores
        /// none of them, so any collaborator needed later has to be reached through the base.
        /// </summary>
        public TestRunResultService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ITestRunResultManager manager,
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

        #region Public Service Methods


        public object Get(TestRunResultGetAllRequest request)
        {
            // The base get-all returns object, so its result is cast to the collection response to
            // reach Results.
            CollectionResponseBase<TestRunResultResponseSingle> trrCollection = base.Get(request) as CollectionResponseBase<TestRunResultResponseSingle>;
            // trrCollectionOrdered refers to the same object as trrCollection, so replacing
            // Results below changes the object that is returned.
            CollectionResponseBase<TestRunResultResponseSingle> trrCollectionOrdered = trrCollection;
            // OrderBy is stable, so results with equal Seq keep the order the base returned them
            // in. For example, Seq values 3, 1, 2 come back as 1, 2, 3.
            trrCollectionOrdered.Results = trrCollectionOrdered.Results.OrderBy(x => x.Seq).ToArray();
            return trrCollection;
        }
        #endregion
    }
}
