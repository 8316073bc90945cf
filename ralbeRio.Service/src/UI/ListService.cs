/*
 * Serves REST endpoints for lists on top of the shared generic CRUD base class. The CRUD and
 * collection endpoints first store the request's ListManagerId in the current-list manager, then
 * delegate to the base or run their own query. Collection reads look up the list entity for its
 * ListTypeCode, fetch the collection, and either return it (recording the list as the user's last
 * selected one) or render it as an export through GetResultForList. Further endpoints return a
 * department-scoped combobox of viewable lists, find a list by its type code, and read or save a
 * title template. A title template is a prefix, three fields, two separators and a suffix, stored
 * in Value1 to Value7.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.List;
using ralbeRio.Service.Entity.UI.List.TitleSetup;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ServiceStack.Interfaces;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.UI
{
	/// <summary>
	/// The generic arguments bind the list entity, manager, response and request DTOs to the base
	/// pipeline, and ListDataDragAll fills the drag-all slot that Post below handles.
	/// </summary>
	[ClientCanSwapTemplates]
	internal class ListService : CommonRestService<List, IListManager, ListDataResponse, ListDataGetByIdRequest, ListDataGetRequest, ListDeleteRequest, ListPatchRequest, ListPostRequest, NoComboForLinkingListRequest, NoSyncItemsListRequest, NoComboboxListRequest, ListDataDragAll>
	{
		/// <summary>
		/// This is the same object the constructor hands to the base class as its manager, kept
		/// under this interface so SetListManagerId can be called on it.
		/// </summary>
		private readonly ICurrentListManager _currentListManager;
		private readonly IDtoMapper _mapper;
		private readonly IListManagerEntityManager _listManagerEntityManager;
		private readonly ITitleForListManager _titleForListManager;
		private readonly ISecurityProvider _securityProvider;
		/// <summary>
		/// Supplies the caller's user, project and department ids and date format, used for
		/// preferences, field lookups and title ownership.
		/// </summary>
		private readonly ILorbevelRequestContext _lorbevelRequestContext;
		private readonly IUnicodeHelper _unicodeHelper;
		private readonly IPreferenceManager _preferenceManager;
		private readonly IMetadataManager _metadataManager;
		private readonly IServiceHelpers _serviceHelpers;

		public ListService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ICurrentListManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers, IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager, IFolderManager folderManager, IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser, ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager, IListManagerEntityManager listManagerEntityManager, ITitleForListManager titleForListManager, ISecurityProvider securityProvider) :
			base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
		{
			_currentListManager = manager;
			_mapper = mapper;
			_listManagerEntityManager = listManagerEntityManager;
			_titleForListManager = titleForListManager;
			_securityProvider = securityProvider;
			_unicodeHelper = unicodeHelper;
			_preferenceManager = preferenceManager;
			_metadataManager = metadataManager;
			_lorbevelRequestContext = requestContext;
			_serviceHelpers = serviceHelpers;
		}

		/// <summary>
		/// Follows the same flow as Get(ListDataGetRequest): set the list id, load the list entity
		/// because GetCollection needs its ListTypeCode, then return either an export or the raw
		/// collection.
		/// </summary>
		public object Post(ListDataDragAll request)
		{
			// Set before the entity lookup and the collection query that follow.
			_currentListManager.SetListManagerId(request.ListManagerId);

			var listEnt = _listManagerEntityManager.Get(request.ListManagerId);

			var dataResult = ExecuteRequest(request, rq => GetCollection(rq, listEnt.ListTypeCode));

			// Only DTOs that implement IOutputFormatDto can ask for an export, and a format that
			// maps to OutputFormat.Default falls through to the plain collection.
			if (request is IOutputFormatDto formatDto)
			{
				var outputFormat = formatDto.OutputFormat.ToOutputFormat();
				if (outputFormat != OutputFormat.Default)
				{
					return GetResultForList(dataResult, outputFormat, request.ListManagerId, listEnt.ListTypeCode);
				}
			}

			// Reached only on non-export reads, so exporting a list does not change the user's
			// last selected list.
			_preferenceManager.SaveLastSelectedList(request.ListManagerId, _lorbevelRequestContext.UserId, _lorbevelRequestContext.ProjId);

			return dataResult;
		}

		public object Get(ListDataGetByIdRequest request)
		{

			// By-id reads need only the list id set, and the base Get does the rest.
			_currentListManager.SetListManagerId(request.ListManagerId);

			return base.Get(request);
		}

		public object Get(ListDataGetRequest request)
		{
			_currentListManager.SetListManagerId(request.ListManagerId);

			var listEnt = _listManagerEntityManager.Get(request.ListManagerId);

			var dataResult = ExecuteRequest(request, rq => GetCollection(rq, listEnt.ListTypeCode));

			if (request is IOutputFormatDto formatDto)
			{
				var outputFormat = formatDto.OutputFormat.ToOutputFormat();
				if (outputFormat != OutputFormat.Default)
				{
					return GetResultForList(dataResult, outputFormat, request.ListManagerId, listEnt.ListTypeCode);
				}
			}

			_preferenceManager.SaveLastSelectedList(request.ListManagerId, _lorbevelRequestContext.UserId, _lorbevelRequestContext.ProjId);

			return dataResult;
		}

		/// <summary>
		/// Returns null when the collection has no Results or when the format is none of CSV,
		/// Excel, CSVAll or XMLAll. Otherwise the output is UTF-8 encoded into a memory stream, and
		/// the extension string goes in as the HttpResult's second argument.
		/// </summary>
		protected HttpResult GetResultForList(CollectionResponseBase<ListDataResponse> data, OutputFormat format, int listManagerId, string listTypeCode)
		{
			if (data.Results == null)
			{
				return null;
			}

			IEnumerable<Metadata> fields = null;
			switch (format)
			{
				// CSV and Excel use the columns the user saved for this list, while CSVAll and
				// XMLAll use every project field of the list.
				case OutputFormat.CSV:
				case OutputFormat.Excel:
					fields = _metadataManager.GetUserSavedFieldsForLists(listManagerId, listTypeCode, _lorbevelRequestContext.UserId, _lorbevelRequestContext.ProjId, _lorbevelRequestContext.DeptId, true);
					break;
				case OutputFormat.CSVAll:
				case OutputFormat.XMLAll:
					fields = _metadataManager.GetProjectFieldsForList(_lorbevelRequestContext.ProjId, listManagerId);
					break;
			}

			if (fields == null)
			{
				return null;
			}

			var output = string.Empty;
			var extension = string.Empty;
			switch (format)
			{
				case OutputFormat.CSV:
				case OutputFormat.CSVAll:
					// Results are materialised to a list, and the user's date format and the
					// timezone offset from the service helpers are passed along so date values are
					// written for that user.
					output = ContentForExportToFile.GetCSVFileContent(data.Results.ToList(), fields, _lorbevelRequestContext.UserDateFormat, _serviceHelpers.GetTzOffset());
					extension = "csv";
					break;
				case OutputFormat.Excel:
				case OutputFormat.XMLAll:
					extension = "xml";
					break;
			}

			return new HttpResult(new MemoryStream(Encoding.UTF8.GetBytes(output)), extension);
		}

		public ListDataResponse Post(ListPostRequest request)
		{
			// Write operations set the list id before the base Post, Patch or Delete runs.
			_currentListManager.SetListManagerId(request.ListManagerId);

			return base.Post(request);
		}

		public ListDataResponse Patch(ListPatchRequest request)
		{
			_currentListManager.SetListManagerId(request.ListManagerId);

			return base.Patch(request);
		}

		public void Delete(ListDeleteRequest request)
		{
			_currentListManager.SetListManagerId(request.ListManagerId);

			base.Delete(request);
		}

		/// <summary>
		/// Lists the lists grouped under the caller's department that the caller may view, sorted
		/// by caption. Total and Count both hold the count after filtering.
		/// </summary>
		public ComboboxResponse Get(ListIdsComboboxGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				var deptId = _lorbevelRequestContext.DeptId;

				// ToList runs the entity query once, so the per-entity access check in the next
				// step runs in memory.
				var listEntities = _listManagerEntityManager.GetCollection(lm => lm.GroupType == "DeptId" && lm.GroupId == deptId).ToList();

				listEntities = listEntities.Where(x => _securityProvider.HasAccessForLists(x.ListTypeCode, AccessType.View)).ToList();

				var response = new ComboboxResponse
				{
					Total = listEntities.Count,
					Items = listEntities.OrderBy(x => x.ListCaption).Select(x => new ComboboxItem
					{
						Value = x.Id.ToString(),
						Caption = x.ListCaption
					}).ToList()
				};

				response.Count = listEntities.Count;
				// Decode runs on the finished response, after sorting and counting.
				_unicodeHelper.Decode(response);

				return response;
			});
		}

		/// <summary>
		/// Access to the requested type code is checked before the lookup. If several lists share
		/// the code, only the first is used. If none matches, the response keeps its default
		/// values.
		/// </summary>
		public ListIdResponse Get(ListIdsGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				_securityProvider.CheckAccessForLists(r.ListTypeCode, AccessType.View);

				var response = new ListIdResponse();

				var listEnt = _listManagerEntityManager.GetCollection(x => x.ListTypeCode == r.ListTypeCode).FirstOrDefault();

				if (listEnt != null)
				{
					response.ListTypeCode = listEnt.ListTypeCode;
					response.ListManagerId = listEnt.Id;
					response.Caption = listEnt.ListCaption;
				}

				return response;
			});
		}

		/// <summary>
		/// Only the field slots Value2, Value4 and Value6 go through
		/// ReplaceExternalValueOfFieldName with the Defect entity code, while the odd slots are
		/// literal text. ListTypeCode comes from the stored list entity and not the request, and
		/// the user and department come from the context.
		/// </summary>
		public void Post(ListTitleSetupPostRequest request)
		{
			ExecuteRequest(request, r =>
			{
				var listEnt = _listManagerEntityManager.Get(r.ListManagerId);
				var entity = _mapper.MapFromRequest<TitleForList, ListTitleSetupPostRequest>(r);
				entity.Value2 = ReplaceFieldHelper.ReplaceExternalValueOfFieldName(EntityCode.Defect, entity.Value2);
				entity.Value4 = ReplaceFieldHelper.ReplaceExternalValueOfFieldName(EntityCode.Defect, entity.Value4);
				entity.Value6 = ReplaceFieldHelper.ReplaceExternalValueOfFieldName(EntityCode.Defect, entity.Value6);
				entity.ListTypeCode = listEnt.ListTypeCode;
				entity.UpdateUserId = _lorbevelRequestContext.UserId;
				entity.DeptId = _lorbevelRequestContext.DeptId;
				_titleForListManager.SpAddTitleForList(entity);
			});
		}

		/// <summary>
		/// Builds the field choices and returns either a default template or the saved one, which
		/// is the first template matching the list's type code.
		/// </summary>
		public ListTitleSetupResponse Get(ListTitleSetupGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				var listEnt = _listManagerEntityManager.Get(r.ListManagerId);
				var entity = _titleForListManager.GetCollection(x => x.ListTypeCode == listEnt.ListTypeCode).FirstOrDefault();
				var fields = _metadataManager.GetProjectFieldsForList(_lorbevelRequestContext.ProjId, r.ListManagerId).ToList();
				// Example: a field with Name "Summary", Caption "Title", ColNbr 3 and ColWidth 50
				// is kept. A field whose Name equals its Caption, or one with ColNbr 130 or
				// ColWidth 120, is dropped.
				var fieldsForUse = fields.Where(x => x.ColNbr < 125 && x.ColWidth <= 100 && x.Name != x.Caption).ToList();

				// Id is added after filtering, so it is offered even though its name equals its
				// caption.
				fieldsForUse.Add(new Metadata { Name = "Id", Caption = "Id" });

				var allFieldsResponse = fieldsForUse.OrderBy(x => x.Caption).ToList().Select(x => new ComboboxItem()
				{
					Value = x.Name,
					Caption = x.Caption
				}).ToArray();

				// With no saved template, the default is prefix "(", field Id and separator ") -
				// ", and Saved false tells the client this is not a stored setup.
				if (entity == null)
				{
					return new ListTitleSetupResponse
					{
						AllFields = allFieldsResponse,
						Prefix = "(",
						Field1 = new ComboboxItem()
						{
							Value = "Id",
							Caption = "Id",
						},
						Separator1 = ") - ",
						Saved = false
					};
				}

				// Saved names are searched in the unfiltered field list, so a field filtered out
				// of AllFields still gets its caption. When no field matches, the stored value
				// stands in as both value and caption. The values go through
				// ReplaceInternalValueOfFieldName, where saving used
				// ReplaceExternalValueOfFieldName.
				var field1 = fields.FirstOrDefault(x => x.Name == entity.Value2);
				var field2 = fields.FirstOrDefault(x => x.Name == entity.Value4);
				var field3 = fields.FirstOrDefault(x => x.Name == entity.Value6);
				return new ListTitleSetupResponse
				{
					AllFields = allFieldsResponse,
					Prefix = entity.Value1,
					Field1 = new ComboboxItem
					{
						Value = ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.Defect, field1?.Name ?? entity.Value2),
						Caption = field1?.Caption ?? entity.Value2
					},
					Separator1 = entity.Value3,
					Field2 = new ComboboxItem
					{
						Value = ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.Defect, field2?.Name ?? entity.Value4),
						Caption = field2?.Caption ?? entity.Value4
					},
					Separator2 = entity.Value5,
					Field3 = new ComboboxItem
					{
						Value = ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.Defect, field3?.Name ?? entity.Value6),
						Caption = field3?.Caption ?? entity.Value6
					},
					Suffix = entity.Value7,
					Saved = true
				};
			});
		}
	}
}
