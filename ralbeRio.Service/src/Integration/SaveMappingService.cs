/*
 * Applies a saved integration mapping request to stored data, then sends one change notice for
 * each connect it touched. Patch runs the steps in a fixed order. Project mappings create,
 * reactivate or deactivate connects. Field mappings then find each connect, give it a mapping and
 * reconcile that mapping's items and value lookups. User mappings are replaced wholesale. Each
 * step records touched connects in the shared _updatedConnects list, which NotifyUpdatedConnects
 * reads last to post through the JSON client fetched at the start of Patch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Integration.SaveMapping;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ralbeRio.Service.Entity.Integration;
using ServiceStack.ServiceClient.Web;
using evsaRio.WebHooks.DTO;

namespace ralbeRio.Service.Integration
{
  public class SaveMappingService : SecureRequestServiceBase
  {
    #region Private fields

    private readonly IDtoMapper _mapper;

    private readonly IConnectManager _connectManager;

    private readonly IIntegrationManager _integrationManager;

    private readonly IMappingManager _mappingManager;

    private readonly IMappingItemManager _mappingItemManager;

    private readonly IFieldLookupItemManager _fieldLookupItemManager;

    private readonly IUserMappingManager _userMappingManager;

    private readonly IJiraConnectorClient _jiraConnectorClient;

    /// <summary>
    /// Set again at the start of every Patch call; while it is null, NotifyUpdatedConnects sends
    /// nothing.
    /// </summary>
    private JsonServiceClient _jsonClient;

    /// <summary>
    /// Connects to notify, gathered across all processing steps of a request. The field and lookup
    /// steps check by Id before adding, so a connect found there is queued at most once.
    /// </summary>
    private readonly List<Connect> _updatedConnects = new List<Connect>();

    private readonly ILogger _logger;

    private readonly ILorbevelRequestContext _requestContext;

    private readonly IApiKeyManager _apiKeyManager;

    #endregion

    public SaveMappingService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IConnectManager connectManager, IIntegrationManager integrationManager, IMappingManager mappingManager, IMappingItemManager mappingItemManager, IFieldLookupItemManager fieldLookupItemManager, IUserMappingManager userMappingManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ILogManager logManager, IApiKeyManager apiKeyManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IJiraConnectorClient jiraConnectorClient) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
    {
      _mapper = mapper;
      _connectManager = connectManager;
      _integrationManager = integrationManager;
      _mappingManager = mappingManager;
      _mappingItemManager = mappingItemManager;
      _fieldLookupItemManager = fieldLookupItemManager;
      _userMappingManager = userMappingManager;
      _jiraConnectorClient = jiraConnectorClient;

      // The logger is named after the runtime type, so a derived class logs under its own name.
      _logger = logManager.GetLogger(GetType().Name);
      _requestContext = requestContext;
      _apiKeyManager = apiKeyManager;
    }

    public void Patch(SaveMappingPatchRequest request)
    {
      ExecuteRequest(request, r =>
      {
        // Fetched before any processing so NotifyUpdatedConnects has a client to post with once
        // all writes are done.
        _jsonClient = _jiraConnectorClient.GetJsonClient();

        var instanceId = r.Id;
        var integration = _integrationManager.Get(instanceId);

        // A null ProjectMapping skips both project steps. Connects must be created before field
        // mappings run, because ProcessFieldMappings throws when it cannot find the connect for an
        // entity pair.
        if (r.ProjectMapping != null)
        {
          ProcessProjectMappings(instanceId, r.ProjectMapping);
          ProcessFieldMappings(instanceId, r.ProjectMapping);
        }
        // Runs whether or not project mappings were sent; a null UserMapping is handled inside and
        // leaves user mappings untouched.
        ProcessUserMappings(instanceId, r.UserMapping);

        // Runs last, so every connect queued by the earlier steps is notified once with its final
        // state.
        NotifyUpdatedConnects();
      });
    }

    private void ProcessUserMappings(Guid instanceId, IEnumerable<ralbeRio.Service.Entity.Integration.SaveMapping.UserMapping> userMapping)
    {
      if (userMapping != null)
      {
        // Replacement, not merge: all user mappings of the integration are dropped first. An empty
        // list therefore clears them, while a null list skips this block entirely.
        _userMappingManager.RemoveAll(instanceId);

        var userMappingsEnt = userMapping.Select(x =>
          {
            // Each request item is mapped to the domain UserMapping; the query is run by ToList
            // when passed to Add.
            var entity = _mapper.MapFromRequest<ZALNETIA.Common.Domain.UserMapping, ralbeRio.Service.Entity.Integration.SaveMapping.UserMapping>(x);
            return entity;
          });

        _userMappingManager.Add(instanceId, userMappingsEnt.ToList());
      }
    }

    private void ProcessFieldMappings(Guid instanceId, IEnumerable<ProjectMapping> projectMapping)
    {
      // Only projects the caller may access are processed; others are logged and skipped rather
      // than failing the request.
      var allowedProjects = _requestContext.AllowedProjects.Select(p => p.ProjectId).ToList();

      foreach (var pm in projectMapping)
      {
        foreach (var m in pm.Entities)
        {
          if (m.FieldMapping != null)
          {
            var intProjId = pm.InternalProjectId;
            var extProjId = pm.ExternalProjectId;
            var intEntity = m.InternalEntityId;
            var extEntity = m.ExternalEntityId;

            if (!allowedProjects.Contains(intProjId))
            {
              _logger.Warn("No rights to access QAC project with ProjId: {0}.", intProjId);
              continue;
            }

            // A connect is identified by five keys: integration, internal project, internal entity
            // code, external project and external issue type. This is the same match
            // ProcessProjectMappings uses, so the connect it added or reactivated is found here.
            var connect = _connectManager.GetCollectionBasic(x => x.IntegrationId == instanceId &&
                                                                  x.ProjectId == intProjId &&
                                                                  x.InternalEntityCode == intEntity &&
                                                                  x.ExternalProject == extProjId &&
                                                                  x.ExternalIssueType == extEntity).FirstOrDefault();

            if (connect == null)
            {
              throw new Exception("The connect was not found.");
            }
            // Subsequent mapping and connect writes run under the connect's project; this is reset
            // to -1 after each project mapping.
            _requestContext.ProjId = connect.ProjectId;

            var updateConnect = false;

            // Add default Mapping to Connect
            Guid mappingId;
            // A connect with no current mapping gets a new Mapping named from the request, and the
            // connect must then be saved to store the new id.
            if (connect.CurrentMappingId == null)
            {
              var mapping = _mappingManager.Add(new Mapping
                  { ConnectId = connect.Id, Name = m.FieldMapping.Name, Description = m.FieldMapping.Description });

              connect.CurrentMappingId = mapping.Id;
              updateConnect = true;
            }
            else
            {
              // Update Mapping
              var mapping = _mappingManager.Get(connect.CurrentMappingId.Value);

              // The existing mapping is written only when name or description actually differ.
              if (mapping.Name != m.FieldMapping.Name || mapping.Description != m.FieldMapping.Description)
              {
                mapping.Name = m.FieldMapping.Name;
                mapping.Description = m.FieldMapping.Description;

                _mappingManager.Update(mapping);
              }
            }

            // File size limit or file sync changes also require saving the connect. They share the
            // updateConnect flag, so the connect is saved at most once.
            if (connect.FileSizeLimit != m.FieldMapping.FileSizeLimit ||
                connect.SynchronizeFiles != m.FieldMapping.SynchFiles)
            {
              connect.FileSizeLimit = m.FieldMapping.FileSizeLimit;
              connect.SynchronizeFiles = m.FieldMapping.SynchFiles;

              updateConnect = true;
            }

            if (updateConnect)
            {
              _connectManager.Update(connect);

              if (_updatedConnects.All(c => c.Id != connect.Id))
              {
                _updatedConnects.Add(connect);
              }
            }

            // CurrentMappingId is never null here, because it either existed or was just assigned
            // above.
            mappingId = (Guid)connect.CurrentMappingId;

            // Items are reconciled before lookups, since ProcessFieldLookups reloads the items and
            // throws if a requested pair has none.
            if (m.FieldMapping.Mapping != null)
            {
              ProcessFieldMappings(mappingId, m.FieldMapping.Mapping, m.FieldMapping.Direction);

              ProcessFieldLookups(mappingId, m.FieldMapping.Mapping, m.FieldMapping.Direction);
            }
          }
        }

        // Reset after each project mapping, so no project context leaks into the next iteration or
        // later steps.
        _requestContext.ProjId = -1;
      }
    }

    private void ProcessFieldMappings(Guid mappingId, IEnumerable<FieldMappingItem> mappings, FieldMappingUpdateDirectionEnum? updateDirection)
    {
      // Request items are matched to stored items by the pair of internal and external field
      // names; field type and update direction are compared separately.
      var existedFieldMappings = _mappingItemManager.GetCollectionBasic(x => x.MappingId == mappingId).ToList();

      var mappingsAddList = new List<MappingItem>();
      var mappingsUpdateList = new List<MappingItem>();
      var mappingsSkipList = new List<MappingItem>();

      foreach (var m in mappings)
      {
        ConvertableFieldType fieldType;
        // The field type is parsed case-insensitively. An unknown type throws before any item of
        // this mapping is written.
        if (Enum.TryParse(m.FieldType, true, out fieldType))
        {
          var intFieldName = m.InternalField;
          var extFieldName = m.ExternalField;
          var mapping = existedFieldMappings.FirstOrDefault(x => x.InternalFieldName == intFieldName && x.ExternalFieldName == extFieldName);

          if (mapping == null)
          {
            // New items always use direction QacToJira, and a null update direction is stored as
            // QacToJira. IsApplyed false marks the item as not yet applied.
            mappingsAddList.Add(new MappingItem
            {
              MappingId = mappingId,
              InternalFieldName = intFieldName,
              ExternalFieldName = extFieldName,
              FieldType = fieldType,
              Direction = FieldMappingDirectionEnum.QacToJira,
              UpdateDirection = updateDirection ?? FieldMappingUpdateDirectionEnum.QacToJira,
              IsApplyed = false
            });
          }
          else
          {
            // A stored item counts as changed when its type or its effective update direction
            // differs, where null means QacToJira. Changed items are reset to not applied;
            // unchanged ones are kept as they are.
            if (mapping.FieldType != fieldType || mapping.UpdateDirection != (updateDirection ?? FieldMappingUpdateDirectionEnum.QacToJira))
            {
              mapping.IsApplyed = false;
              mapping.UpdateDirection = updateDirection ?? FieldMappingUpdateDirectionEnum.QacToJira;
              mapping.FieldType = fieldType;
              mappingsUpdateList.Add(mapping);
            }
            else
            {
              mappingsSkipList.Add(mapping);
            }
          }
        }
        else
        {
          throw new Exception(string.Format("An unknown field type is specified for the '{1}'<->'{2}' fields: '{0}'.", m.FieldType, m.InternalField, m.ExternalField));
        }
      }

      // Remove non-existent field mappings
      using (new ChangeRequestContext(_requestContext, EntityCode.MMAP_ITEM))
      {
        // Stored items that match no request pair are in neither the update nor the skip list, so
        // they are removed. For example, stored pairs A and B with request pairs B and C remove A,
        // keep or update B and add C.
        _mappingItemManager.Remove(existedFieldMappings.Where(x => !mappingsUpdateList.Contains(x) && !mappingsSkipList.Contains(x)));

        // Add new field mappings
        foreach (var mapping in mappingsAddList)
        {
          _mappingItemManager.Add(mapping);
        }

        // Update field mapping
        _mappingItemManager.Update(mappingsUpdateList);
      }

      // Every item belongs to the same mappingId, so this list holds that id once if anything was
      // added or updated, and is empty otherwise.
      var allChangedMappingIds = mappingsAddList.Union(mappingsUpdateList).Select(m => (Guid?)mappingId).Distinct().ToList();

      // Connects whose current mapping is the changed one are queued for notification, skipping
      // any already queued.
      _connectManager.GetCollectionBasic(c => allChangedMappingIds.Contains(c.CurrentMappingId)).ToList()
        .ForEach(changedConnect =>
        {
          if (_updatedConnects.All(c => c.Id != changedConnect.Id))
          {
            _updatedConnects.Add(changedConnect);
          }
        });
    }

    private void ProcessFieldLookups(Guid mappingId, IEnumerable<FieldMappingItem> mappings, FieldMappingUpdateDirectionEnum? updateDirection)
    {
      // Items are reloaded after ProcessFieldMappings has written them, so newly added items have
      // ids to attach lookups to.
      var fieldMappings = _mappingItemManager.GetCollectionBasic(x => x.MappingId == mappingId).ToList();
      // All lookups of every item in this mapping are loaded, including those of items absent from
      // the request; any lookup not kept below is removed.
      var existedFieldLookups = _fieldLookupItemManager.GetCollection(x => fieldMappings.Select(m => m.Id).Contains(x.FieldMappingId)).ToList();
      var fieldLookupsAddList = new List<FieldLookupItem>();
      var lookupsKeepList = new List<FieldLookupItem>();
      var changedMappingElements = new HashSet<MappingItem>();

      foreach (var fieldMappingEntity in mappings)
      {
        ConvertableFieldType fieldType;
        if (!Enum.TryParse(fieldMappingEntity.FieldType, true, out fieldType))
        {
          throw new Exception(string.Format("An unknown field type is specified for the '{1}'<->'{2}' fields: '{0}'.", fieldMappingEntity.FieldType, fieldMappingEntity.InternalField, fieldMappingEntity.ExternalField));
        }

        // Each request item must already be stored under the same field pair, otherwise the
        // request fails here.
        var fieldMapping = fieldMappings.FirstOrDefault(x => x.InternalFieldName == fieldMappingEntity.InternalField && x.ExternalFieldName == fieldMappingEntity.ExternalField);

        if (fieldMapping == null)
        {
          throw new Exception(string.Format("The '{0}'<->'{1}' mapping was not found in the database.", fieldMappingEntity.InternalField, fieldMappingEntity.ExternalField));
        }

        var fieldLookupItems = existedFieldLookups.Where(x => x.FieldMappingId == fieldMapping.Id).ToList();

        // An item with null or empty lookups keeps none, so all of its stored lookups are removed
        // later, but the item is not marked changed.
        if (fieldMappingEntity.FieldLookups != null && fieldMappingEntity.FieldLookups.Any())
        {
          foreach (var fieldLookupEntity in fieldMappingEntity.FieldLookups)
          {
            // Lookups are matched on the exact pair of internal and external values; a pair with a
            // new value on either side counts as a new lookup.
            var fieldLookup = fieldLookupItems.FirstOrDefault(
                x => x.InternalFieldValue == fieldLookupEntity.InternalValue && x.ExternalFieldValue == fieldLookupEntity.ExternalValue);

            if (fieldLookup == null)
            {
              fieldLookupsAddList.Add(new FieldLookupItem
              {
                FieldMappingId = fieldMapping.Id,
                InternalFieldValue = fieldLookupEntity.InternalValue,
                ExternalFieldValue = fieldLookupEntity.ExternalValue
              });

              // Only added lookups mark their item as changed. Removing a lookup alone does not
              // reset the item's applied state.
              if (!changedMappingElements.Contains(fieldMapping))
              {
                changedMappingElements.Add(fieldMapping);
              }
            }
            else
            {
              lookupsKeepList.Add(fieldLookup);
            }
          }
        }
      }
      
      using (new ChangeRequestContext(_requestContext, EntityCode.MMAP_ITEM))
      {
        foreach (var fieldMapping in changedMappingElements)
        {
          // Items that gained lookups are reset to not applied and given the request's update
          // direction, with null meaning QacToJira.
          fieldMapping.IsApplyed = false;
          fieldMapping.UpdateDirection = updateDirection ?? FieldMappingUpdateDirectionEnum.QacToJira;

          _mappingItemManager.Update(fieldMapping);
        }
      }

      // As with field items, this holds mappingId once if any item gained a lookup, and is empty
      // otherwise.
      var changedMappingIds = changedMappingElements.Select(m => (Guid?)mappingId).Distinct().ToList();

      _connectManager.GetCollectionBasic(c => changedMappingIds.Contains(c.CurrentMappingId)).ToList()
        .ForEach(changedConnect =>
        {
          if (_updatedConnects.All(c => c.Id != changedConnect.Id))
          {
            _updatedConnects.Add(changedConnect);
          }
        });

      using (new ChangeRequestContext(_requestContext, EntityCode.MMAP_ITEM_FIELD_LOOKUP))
      {
        // New lookups are added before stale ones are removed. The added ones are not in
        // existedFieldLookups, so the removal loop below never touches them.
        foreach (var fieldLookup in fieldLookupsAddList)
        {
          _fieldLookupItemManager.Add(fieldLookup);
        }

        foreach (var fieldLookup in existedFieldLookups.Where(x => !lookupsKeepList.Contains(x)))
        {
          _fieldLookupItemManager.Remove(fieldLookup);
        }
      }
    }

    private void ProcessProjectMappings(Guid instanceId, IEnumerable<ProjectMapping> projectMapping)
    {
      var allowedProjects = _requestContext.AllowedProjects.Select(p => p.ProjectId).ToList();
      // Only connects of this integration in allowed projects are considered, so connects in other
      // projects are never updated or deactivated here.
      var existingConnects = _connectManager.GetCollectionBasic(x => x.IntegrationId == instanceId).ToList().Where(c => allowedProjects.Contains(c.ProjectId)).ToList();
      var connectsToUpdate = new List<Connect>();
      var connectsToSkipUpdate = new List<Connect>();
      var connectsToAdd = new List<Connect>();

      foreach (var pm in projectMapping)
      {
        foreach (var m in pm.Entities)
        {
          var intProjId = pm.InternalProjectId;
          var extProjId = pm.ExternalProjectId;
          var intEntity = m.InternalEntityId;
          var extEntity = m.ExternalEntityId;

          if (!allowedProjects.Contains(intProjId))
          {
            _logger.Warn("No rights to access QAC project with ProjId: {0}.", intProjId);
          }
          else
          {
            var existingForMerge = existingConnects.FirstOrDefault(x => x.ProjectId == intProjId &&
                                                                        x.ExternalProject == extProjId &&
                                                                        x.InternalEntityCode == intEntity &&
                                                                        x.ExternalIssueType == extEntity);

            if (existingForMerge != null) // Update
            {
              // A matched connect is written only if it was inactive or its InitialSynchronization
              // setting changed; an unchanged connect goes to the skip list so it is not
              // deactivated.
              if (!existingForMerge.IsActive || existingForMerge.InitialSynchronization != m.InitialSynchronization)
              {
                existingForMerge.IsActive = true;
                existingForMerge.InitialSynchronization = m.InitialSynchronization;

                connectsToUpdate.Add(existingForMerge);
              }
              else
              {
                connectsToSkipUpdate.Add(existingForMerge);
              }
            }
            else
            {
              // An unmatched entity pair becomes a new connect with only keys and the initial sync
              // flag set; its mapping is created later by ProcessFieldMappings.
              connectsToAdd.Add(new Connect
              {
                IntegrationId = instanceId,
                ProjectId = intProjId,
                InternalEntityCode = intEntity,
                ExternalProject = extProjId,
                ExternalIssueType = extEntity,
                InitialSynchronization = m.InitialSynchronization
              });
            }
          }
        }
      }

      // Active connects not named in the request are switched off rather than deleted. Connects
      // that are already inactive and not named stay untouched.
      List<Connect> connectsToDeactivate = existingConnects.Where(x => x.IsActive && !connectsToUpdate.Contains(x) && !connectsToSkipUpdate.Contains(x)).ToList();
      connectsToDeactivate.ForEach(x => x.IsActive = false);

      connectsToUpdate.AddRange(connectsToDeactivate);

      // Each write runs under the connect's own project, and the project context is reset to -1
      // after all writes.
      foreach (var connect in connectsToUpdate)
      {
        _requestContext.ProjId = connect.ProjectId;
        _connectManager.Update(connect);
      }

      foreach (var connect in connectsToAdd)
      {
        _requestContext.ProjId = connect.ProjectId;
        _connectManager.Add(connect);
      }

      _requestContext.ProjId = -1;
      // Updated, deactivated and new connects are all queued for notification.
      _updatedConnects.AddRange(connectsToUpdate);
      _updatedConnects.AddRange(connectsToAdd);
    }

    private void NotifyUpdatedConnects()
    {
      // Nothing is sent when no connect changed. The api key header is removed before being added,
      // so only the key for the current user and department is sent.
      if (_jsonClient != null && _updatedConnects.Any())
      {
        _jsonClient.Headers.Remove("x-api-key");
        _jsonClient.Headers.Add("x-api-key", _apiKeyManager.GetApiKey(_requestContext.UserId, _requestContext.DeptId));

        // One ConnectSettingsChangedRequest is posted per connect, carrying its id as a string.
        _updatedConnects.ForEach(x => _jsonClient.Post(new ConnectSettingsChangedRequest { ConnectId = x.Id.ToString() }));
      }
    }
  }
}
