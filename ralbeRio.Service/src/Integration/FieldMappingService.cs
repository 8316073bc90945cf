/*
 * Serves field-mapping requests for a Jira integration instance. It links internal entity fields
 * to Jira issue fields through Connect records, Mapping headers, MappingItem rows and
 * FieldLookupItem value pairs. Each public handler runs its work inside the base class's
 * ExecuteRequest. The read paths filter Connect records by integration and by optional project and
 * entity criteria, then attach mapping names; when nothing matches, the collection Get builds a
 * default three-field mapping. Put finds the Connect for a full key, creates a Mapping if none is
 * current, then reconciles mapping items and, after them, lookup pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using evsaRio.Contracts;
using evsaRio.Jira.Contracts;
using evsaRio.Models.Jira;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ISecurityByRequestProvider = ralbeRio.Service.Contracts.ISecurityByRequestProvider;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping;

namespace ralbeRio.Service.Integration
{
	/// <summary>
	/// FieldMapping service.
	/// </summary>
	public class FieldMappingService: SecureRequestServiceBase
	{
		private readonly IConnectManager _connectManager;
		private readonly IDtoMapper _mapper;
		private readonly IMappingManager _mappingManager;
		private readonly IMappingItemManager _mappingItemManager;
		private readonly IFieldLookupItemManager _fieldLookupItemManager;
		private readonly IIntegrationStorageHelper _integrationStorageHelper;
		private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
		private readonly ILogger _logger;
		private readonly IMetadataManager _metadataManager;
		private readonly IProjectManager _projectManager;
		private readonly IEncryptStrategy _encryptStrategy;

		/// <summary>
		/// Constructor.
		/// </summary>
		#region public FieldMappingService(...)
		public FieldMappingService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IConnectManager connectManager, IMappingManager mappingManager, IMappingItemManager mappingItemManager, IFieldLookupItemManager fieldLookupItemManager, IIntegrationStorageHelper integrationStorageHelper, IJiraDataProviderFactory jiraDataProviderFactory, IEncryptStrategy encryptStrategy, ILogManager logManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IMetadataManager metadataManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IProjectManager projectManager)
			: base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_connectManager = connectManager;
			_mapper = mapper;
			_mappingManager = mappingManager;
			_mappingItemManager = mappingItemManager;
			_fieldLookupItemManager = fieldLookupItemManager;
			_integrationStorageHelper = integrationStorageHelper;
			_jiraDataProviderFactory = jiraDataProviderFactory;
			_metadataManager = metadataManager;
			_projectManager = projectManager;
			// Only this dependency goes through CheckNullDependency; the other dependencies are
			// stored as given.
			_encryptStrategy = encryptStrategy.CheckNullDependency();
			// The logger is named after the runtime type, so a subclass logs under its own name.
			_logger = logManager.GetLogger(GetType().Name);
		}
		#endregion

		/// <summary>
		/// Returns mapping combobox.
		/// </summary>
		#region public ComboboxResponse Get(InstancesByIdFieldMappingComboboxGetRequest request)
		public ComboboxResponse Get(InstancesByIdFieldMappingComboboxGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				var instanceId = r.Id;
				var internalEntity = r.InternalEntityId;
				// The combobox lists only active connects of this instance that already have a
				// current mapping.
				Expression<Func<Connect, bool>> expr = x => x.IsActive && x.IntegrationId == instanceId && x.CurrentMappingId != null;
				// A blank entity code leaves the filter unnarrowed; the value is copied into a
				// local first so the lambda captures that copy, not the request.
				if (string.IsNullOrWhiteSpace(internalEntity) == false)
				{
					expr = expr.And(x => x.InternalEntityCode == internalEntity);
				}
				var connects = _connectManager.GetCollection(expr).ToList();
				if (!connects.Any())
				{
					// With no matching connects, the response keeps its default Count, Total and
					// Items.
					return new ComboboxResponse();
				}

				// Mapping ids are gathered from every connect; if two connects share an id,
				// Contains still yields that Mapping once.
				var mappingsIds = connects.Select(x => x.CurrentMappingId).ToArray();
				// One item is built per Mapping found, with the Guid as text for Value and the
				// name for Caption, so a missing Mapping makes the list shorter than the connect
				// list.
				var comboboxItems = _mappingManager.GetCollection(x => mappingsIds.Contains(x.Id)).ToList().Select(x => new ComboboxItem
				                                                                                                              {
					                                                                                                              Value = x.Id.ToString(),
					                                                                                                              Caption = x.Name
				                                                                                                              }).ToList();

				// Count and Total are equal because the list is neither paged nor trimmed.
				return new ComboboxResponse
				       {
					       Count = comboboxItems.Count,
					       Total = comboboxItems.Count,
					       Items = comboboxItems
				       };
			});
		}
		#endregion

		/// <summary>
		/// Returns FieldMapping for specific integration by id.
		/// </summary>
		#region public InstancesByIdFieldMappingResponse Get(InstancesByIdFieldMappingByIdGetRequest request)
		public InstancesByIdFieldMappingResponse Get(InstancesByIdFieldMappingByIdGetRequest request)
		{
			return ExecuteRequest(request, r =>
			{
				var instanceId = r.Id;
				var instance = _integrationStorageHelper.Get(instanceId);
				var mapping = _mappingManager.Get(r.MappingId);
				if (mapping == null)
				{
					throw new Exception($"The mapping '{r.MappingId}' was not found in the database.");
				}
				// The connect must belong to this instance and be the one the Mapping points to
				// through ConnectId.
				var connects = _connectManager.GetCollection(x => x.IntegrationId == instance.Id && x.Id == mapping.ConnectId).ToList();
				if (!connects.Any())
				{
					throw new Exception("The connect was not found.");
				}
				var connect = connects.First();
				var fieldMappings = _mappingItemManager.GetCollection(x => x.MappingId == r.MappingId).ToList();
				// This parse takes no ignoreCase flag, so the entity code must match an EntityCode
				// name exactly in case.
				if (Enum.TryParse(r.InternalEntityId, out EntityCode entityCode) == false)
				{
					throw new Exception($"'{r.InternalEntityId}' is an unknown entity code.");
				}
				// Internal fields for the entity and project are filtered, converted and marked
				// not required before they are used to check the stored items.
				List<Metadata> internalFields = _metadataManager.GetProjectFieldsWithAllowedValues(entityCode, r.InternalProjectId).ToList();
				internalFields = IntegrationServiceHelper.FilterFields(r.InternalEntityId, internalFields);
				EntityCodeUtilities.ConvertFields(r.InternalEntityId, internalFields);
				IntegrationConstants.SetFieldsNotRequired(internalFields);
				var provider = _jiraDataProviderFactory.CreateProvider(instance);
				// External fields come live from Jira for the given project and issue type, so
				// this call needs the Jira instance to be reachable.
				var externalFields = provider.GetIssueFields(r.ExternalProjectId, r.ExternalEntityId);
				// An item is kept only if its internal name matches some internal field Name and
				// its external name matches some Jira field Id, both compared ignoring case; for
				// example, a stored "title" matches the field "Title", while an item whose Jira
				// field no longer exists is dropped.
				fieldMappings.RemoveAll(x => internalFields.All(f => !string.Equals(f.Name, x.InternalFieldName, StringComparison.CurrentCultureIgnoreCase)) || externalFields.All(f => !string.Equals(f.Id, x.ExternalFieldName, StringComparison.CurrentCultureIgnoreCase)));
				// The connect is changed only in memory to feed the response mapper; nothing here
				// calls Update, so the stored connect keeps its values.
				connect.FieldMappings = fieldMappings;
				connect.CurrentMappingId = r.MappingId;
				var response = _mapper.MapToResponse<InstancesByIdFieldMappingResponse, Connect>(connect);
				// Name and Description come from the Mapping, since the mapper only sees the
				// Connect.
				response.Name = mapping.Name;
				response.Description = mapping.Description;
				return response;
			});
		}
		#endregion

		/// <summary>
		/// Returns FieldMapping for specific integration.
		/// <remarks>If no FieldMapping exist for some combination we should return default values.</remarks>
		/// </summary>
		#region public CollectionResponseBase<InstancesByIdFieldMappingResponse> Get(InstancesByIdFieldMappingGetRequest request)
		public CollectionResponseBase<InstancesByIdFieldMappingResponse> Get(InstancesByIdFieldMappingGetRequest request)
		{
			_logger.Trace("InstancesByIdFieldMappingGetRequest Get");
			return ExecuteRequest(request, r =>
			{
				var instanceId = r.Id;
				var instance = _integrationStorageHelper.Get(instanceId);
				// Unlike the combobox query, this one does not require IsActive, so inactive
				// connects with a mapping are also returned.
				Expression<Func<Connect, bool>> expr = x => x.IntegrationId == instanceId && x.CurrentMappingId != null;
				// Zero or a negative project id means no internal project filter.
				if (r.InternalProjectId > 0)
				{
					var projId = r.InternalProjectId;
					expr = expr.And(x => x.ProjectId == projId);
				}
				if (string.IsNullOrWhiteSpace(r.InternalEntityId) == false)
				{
					var entityCode = r.InternalEntityId;
					expr = expr.And(x => x.InternalEntityCode == entityCode);
				}
				if (string.IsNullOrWhiteSpace(r.ExternalProjectId) == false)
				{
					var projId = r.ExternalProjectId;
					expr = expr.And(x => x.ExternalProject == projId);
				}
				if (string.IsNullOrWhiteSpace(r.ExternalEntityId) == false)
				{
					var entity = r.ExternalEntityId;
					expr = expr.And(x => x.ExternalIssueType == entity);
				}

				// The connect query runs only once every optional filter has been added.
				var connects = _connectManager.GetCollection(expr).ToList();
				if (connects.Any() == false)
				{
					// With no stored connect, a default mapping is proposed using names read from
					// Jira.
					var provider = _jiraDataProviderFactory.CreateProvider(instance);
					_logger.Trace($"External entity id is {r.ExternalEntityId}");
					var issueTypeName = string.Empty;

					// A numeric external id is resolved to an issue type name through Jira; any
					// other text is used as the name itself.
					if (int.TryParse(r.ExternalEntityId, out int etypeId))
					{
						var issueType = provider.GetIssueType(etypeId);
						if (issueType != null)
						{
							_logger.Trace($"issue type is {issueType.Name}");
							issueTypeName = issueType.Name;
						}
						else
						{
							_logger.Trace($"Issue type is null");
						}

					}
					else
					{
						_logger.Trace($"External entity id is {r.ExternalEntityId} could not be parsed as INT!");
						issueTypeName = r.ExternalEntityId;
					}

					// Either project lookup may return null; the null-conditional operators below
					// then leave an empty name in the brackets.
					var project = provider.GetProject(r.ExternalProjectId);
					var intProject = _projectManager.Get(r.InternalProjectId);
					var defaultResponse = new CollectionResponseBase<InstancesByIdFieldMappingResponse>();
					defaultResponse.Results = new[] { new InstancesByIdFieldMappingResponse
					                           {
						                           // For example, internal project "P1", internal
						                           // entity "E", Jira project "J" and issue type "Task"
						                           // give "(P1) E <-> (J) Task mapping"; a blank
						                           // internal entity or issue type name gives "Default
						                           // mapping".
						                           Name = string.IsNullOrWhiteSpace(r.InternalEntityId) == false && !string.IsNullOrWhiteSpace(issueTypeName) ? $"({intProject?.ProjName}) {r.InternalEntityId} <-> ({project?.Name}) {issueTypeName} mapping" : "Default mapping",
					                           InternalEntityId = r.InternalEntityId,
					                           ExternalEntityId = r.ExternalEntityId,
					                           InternalProjectId = r.InternalProjectId.ToString(),
					                           ExternalProjectId = r.ExternalProjectId,
					                           Mapping = new List<FieldMappingEntity>
					                                     {
						                                     new FieldMappingEntity
						                                     {
							                                     // The default proposes three pairs: status as a
							                                     // combobox, title as text, and owner to reporter as
							                                     // a user combobox.
							                                     InternalField = "StatusCode",
							                                     ExternalField = "status",
							                                     FieldType = ConvertableFieldType.Combobox.ToString()
						                                     },
						                                     new FieldMappingEntity
						                                     {
							                                     InternalField = "Title",
							                                     ExternalField = "summary",
							                                     FieldType = ConvertableFieldType.TextValue.ToString()
						                                     },
						                                     new FieldMappingEntity
						                                     {
							                                     InternalField = "OwnerUserId",
							                                     ExternalField = "reporter",
							                                     FieldType = ConvertableFieldType.ComboBoxForUsers.ToString()
						                                     }
					                                     }
					                           } };
					_logger.Trace("Returning response");
					return defaultResponse;
				}

				// Fetches the Mapping rows for every current mapping id, so each result can take
				// its mapping's name and description.
				var mappings = _mappingManager.GetCollection(x => connects.Select(c => c.CurrentMappingId).Contains(x.Id));

				// Every connect is mapped, and Total is set to the connect count.
				var response = _mapper.MapToResponse<InstancesByIdFieldMappingResponse, Connect>(connects, null, connects.Count);

				foreach (var mapping in mappings)
				{
					// If several connects share one mapping id, only the first of them is matched
					// here.
					var connect = connects.FirstOrDefault(x => x.CurrentMappingId == mapping.Id);

					if (connect == null)
					{
						continue;
					}

					// The result row is found by the four key values; the internal project id is
					// compared as text because the response holds it as a string.
					var item = response.Results.FirstOrDefault(x => x.InternalEntityId == connect.InternalEntityCode && x.InternalProjectId == connect.ProjectId.ToString() && x.ExternalEntityId == connect.ExternalIssueType && x.ExternalProjectId == connect.ExternalProject);

					if (item == null)
					{
						continue;
					}
					// Rows with no Mapping found keep the name and description the mapper gave
					// them.
					item.Name = mapping.Name;
					item.Description = mapping.Description;
				}

				return response;
			});
		}
		#endregion


		/// <summary>
		/// Saves FieldMapping and FieldMappingLookup for specific integration.
		/// </summary>
		#region public void Put(InstancesByIdFieldMappingPutRequest request)
		public void Put(InstancesByIdFieldMappingPutRequest request)
		{
			ExecuteRequest(request, r =>
			{
				var instanceId = r.Id;
				var instance = _integrationStorageHelper.Get(instanceId);
				var intProjId = r.InternalProjectId;
				var intEntity = r.InternalEntityId;
				var extProjId = r.ExternalProjectId;
				var extEntity = r.ExternalEntityId;

				// The connect is identified by instance, internal project and entity, and Jira
				// project and issue type; if several match, the first is used.
				var connect = _connectManager.GetCollection(x => x.IntegrationId == instanceId &&
				                                               x.ProjectId == intProjId &&
				                                               x.InternalEntityCode == intEntity &&
				                                               x.ExternalProject == extProjId &&
				                                               x.ExternalIssueType == extEntity).FirstOrDefault();
				if (connect == null)
				{
					throw new Exception("The connect was not found.");
				}

				// A connect with no current mapping gets a new Mapping named from its codes, for
				// example "E<->10001 mapping".
				if (connect.CurrentMappingId == null)
				{
					var newMapp = _mappingManager.Add(new Mapping
					                                  {
						                                  ConnectId = connect.Id,
						                                  Name = $"{connect.InternalEntityCode}<->{connect.ExternalIssueType} mapping"
					                                  });
					connect.CurrentMappingId = newMapp.Id;
				}

				// File settings are set on the connect here and saved by the Update at the end.
				connect.FileSizeLimit = r.FilesizeLimit;
				connect.SynchronizeFiles = r.SynchFiles;
				// Value cannot fail here, because a missing id was filled just above.
				var mappingId = connect.CurrentMappingId.Value;
				// Items must be reconciled first, because the lookup step finds each item by field
				// names and throws when it is absent.
				ProcessFieldMappings(mappingId, r.Mapping);
				ProcessFieldLookups(mappingId, r.Mapping);
				// The connect is saved last, storing the new CurrentMappingId and file settings.
				_connectManager.Update(connect);
			});
		}
		#endregion

		#region private void ProcessFieldLookups(Guid mappingId, IEnumerable<FieldMappingEntity> items)

		/// <summary>
		/// Reconciles the lookup value pairs of one mapping with the request: pairs already stored
		/// are kept, new pairs are added, and every other stored pair of the mapping is removed.
		/// </summary>
		private void ProcessFieldLookups(Guid mappingId, IEnumerable<FieldMappingEntity> items)
		{
			var fieldMappings = _mappingItemManager.GetCollection(x => x.MappingId == mappingId).ToList();
			// Loads the existing lookups for all items of the mapping at once, so later matching
			// works on this in-memory list.
			var fieldLookups = _fieldLookupItemManager.GetCollection(x => fieldMappings.Select(m => m.Id).Contains(x.FieldMappingId)).ToList();
			var lookupsAddList = new List<FieldLookupItem>();
			var lookupsKeepList = new List<FieldLookupItem>();
			foreach (var fieldMappingEntity in items)
			{
				// Rejects an unknown field type, ignoring case, and stops the whole save.
				if (Enum.TryParse(fieldMappingEntity.FieldType, true, out ConvertableFieldType fieldType) == false)
				{
					throw new Exception($"An unknown field type is specified for the '{fieldMappingEntity.InternalField}'<->'{fieldMappingEntity.ExternalField}' fields: '{fieldMappingEntity.FieldType}'.");
				}
				// Names are compared exactly here, case included.
				var fieldMapping = fieldMappings.FirstOrDefault(x => x.InternalFieldName == fieldMappingEntity.InternalField && x.ExternalFieldName == fieldMappingEntity.ExternalField);
				if (fieldMapping == null)
				{
					throw new Exception($"The '{fieldMappingEntity.InternalField}'<->'{fieldMappingEntity.ExternalField}' mapping was not found in the database.");
				}

				var mapFieldLookups = fieldLookups.Where(x => x.FieldMappingId == fieldMapping.Id).ToList();
				// An entry with null or empty lookups adds and keeps nothing, so its stored
				// lookups are removed below.
				if (fieldMappingEntity.FieldLookups == null || fieldMappingEntity.FieldLookups.Any() == false) continue;
				foreach (var fieldLookupEntity in fieldMappingEntity.FieldLookups)
				{
					// A pair matches only when both the internal and external values are equal.
					var fieldLookup = mapFieldLookups.FirstOrDefault(x => x.InternalFieldValue == fieldLookupEntity.InternalValue && x.ExternalFieldValue == fieldLookupEntity.ExternalValue);
					if (fieldLookup == null)
					{
						lookupsAddList.Add(new FieldLookupItem
						                   {
							                   FieldMappingId = fieldMapping.Id,
							                   InternalFieldValue = fieldLookupEntity.InternalValue,
							                   ExternalFieldValue = fieldLookupEntity.ExternalValue
						                   });
					}
					else
					{
						lookupsKeepList.Add(fieldLookup);
					}
				}
			}

			// New pairs are added before removal; removal is driven by the keep list, so new items
			// cannot be removed.
			_fieldLookupItemManager.Add(lookupsAddList);
			// Removes every stored lookup of the mapping that was not kept, including those of
			// items absent from the request; for example, stored pairs (1,a) and (2,b) with a
			// request holding (1,a) and (3,c) keep (1,a), add (3,c) and remove (2,b).
			_fieldLookupItemManager.Remove(fieldLookups.Where(x => !lookupsKeepList.Contains(x)));
		}

		#endregion

		#region private void ProcessFieldMappings(Guid mappingId, IEnumerable<FieldMappingEntity> items)

		/// <summary>
		/// Reconciles the mapping items with the request: an item with the same internal and
		/// external names is kept or has its type changed, new pairs are added, and stored items
		/// missing from the request are removed.
		/// </summary>
		private void ProcessFieldMappings(Guid mappingId, IEnumerable<FieldMappingEntity> items)
		{
			var mappingsAddList = new List<MappingItem>();
			var mappingsUpdateList = new List<MappingItem>();
			var mappingsSkipList = new List<MappingItem>();

			// All changes are gathered in lists and applied after the loop, so an unknown type
			// throws before any item is added, changed or removed.
			var mappingItems = _mappingItemManager.GetCollection(x => x.MappingId == mappingId).ToList();
			foreach (var fieldMappingEntity in items)
			{
				// The field type is parsed ignoring case, so "textvalue" and "TextValue" give the
				// same value.
				if (Enum.TryParse(fieldMappingEntity.FieldType, true, out ConvertableFieldType fieldType))
				{
					var intFieldName = fieldMappingEntity.InternalField;
					var extFieldName = fieldMappingEntity.ExternalField;
					// Item names are compared exactly, case included; a pair that differs only in
					// case counts as a new item.
					var map = mappingItems.FirstOrDefault(x => x.InternalFieldName == intFieldName && x.ExternalFieldName == extFieldName);
					if (map == null)
					{
						mappingsAddList.Add(new MappingItem
						                    {
							                    MappingId = mappingId,
							                    InternalFieldName = intFieldName,
							                    ExternalFieldName = extFieldName,
							                    FieldType = fieldType
						                    });
					}
					else if (map.FieldType != fieldType)
					{
						// Only the type differs, so the stored item is updated in place and not
						// replaced.
						map.FieldType = fieldType;
						mappingsUpdateList.Add(map);
					}
					else
					{
						mappingsSkipList.Add(map);
					}
				}
				else
				{
					throw new Exception($"An unknown field type is specified for the '{fieldMappingEntity.InternalField}'<->'{fieldMappingEntity.ExternalField}' fields: '{fieldMappingEntity.FieldType}'.");
				}
			}

			// Any stored item neither updated nor skipped was left out of the request and is
			// removed; for example, stored A-a and B-b with a request of A-a (new type) and C-c
			// update A-a, add C-c and remove B-b.
			_mappingItemManager.Remove(mappingItems.Where(x => !mappingsUpdateList.Contains(x) && !mappingsSkipList.Contains(x)));

			// Removal runs first, so the add and update lists never hold removed items.
			_mappingItemManager.Add(mappingsAddList);
			_mappingItemManager.Update(mappingsUpdateList);
		}

		#endregion
	}
}
