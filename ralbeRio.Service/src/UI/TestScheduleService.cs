/*
 * Serves REST endpoints for test schedules through the shared generic CRUD base class and declares
 * small request types that fill that base's generic slots. The service adds only a drag-all POST
 * endpoint, which passes the request to the base's GetAllField, and every other operation comes
 * from the base class.
 */
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestSchedule;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Extensions;
using ServiceStack.Common.Web;
using ServiceStack.Interfaces;
using ServiceStack.ServiceInterface;
using ralbeRio.Service.Entity.UI.List;

namespace ralbeRio.Service.UI
{
	/// <summary>
	/// Empty subclasses give the generic NoSyncItems and NoCombobox requests concrete types bound
	/// to TestSchedule, which TestScheduleService then uses as type arguments.
	/// </summary>
	public class NoSyncItemsTestScheduleRequest : NoSyncItemsRequest<TestSchedule> { }
	public class NoComboboxTestScheduleRequest : NoComboboxRequest<TestSchedule> { }

	/// <summary>
	/// The linking-combo slot takes a concrete request type,
	/// TestScheduleComboElementsForLinkingGetRequest.
	/// </summary>
	[ClientCanSwapTemplates]
	internal class TestScheduleService : CommonRestService<TestSchedule, ITestScheduleManager, TestScheduleResponseSingle, TestScheduleGetByIdRequest, TestScheduleGetAllRequest, TestScheduleDeleteRequest, TestSchedulePatchRequest, TestSchedulePostRequest, TestScheduleComboElementsForLinkingGetRequest, NoSyncItemsTestScheduleRequest, NoComboboxTestScheduleRequest, TestScheduleDragAll>
	{
		/// <summary>
		/// The constructor only forwards dependencies to the base, since the service uses only base
		/// members and keeps no fields.
		/// </summary>
		public TestScheduleService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ITestScheduleManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers, IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager, IFolderManager folderManager, IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser, ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager) :
			base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager) { }

		/// <summary>
		/// Returns whatever GetAllField produces for the request, with no list id or other state
		/// set beforehand.
		/// </summary>
		public object Post(TestScheduleDragAll request)
		{
			return GetAllField(request);
		}

	}

	/// <summary>
	/// Uses the same empty binding pattern, here for the Test entity.
	/// </summary>
	public class NoSyncItemsTestRequest : NoSyncItemsRequest<Test> { }
}
