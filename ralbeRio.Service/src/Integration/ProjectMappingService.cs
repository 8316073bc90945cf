/*
 * Serves and replaces the link records (Connect rows) that tie internal projects and entity codes
 * to external projects and issue types for one integration instance. The collection Get narrows
 * the instance's active links by optional project filters and groups them per project pair. For
 * each link it reports whether its current mapping has items and whether a resync may start. The
 * single Get reports the same two facts for one link by id. Put treats the request as the complete
 * desired set: it reactivates matching links, creates missing ones and deactivates every other
 * active link of the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping;

namespace ralbeRio.Service.Integration
{
    public class ProjectMappingService : SecureRequestServiceBase
    {
        /// <summary>
        /// A sync in either direction blocks a resync only within this window; for example, an
        /// incoming sync id dated 13 hours ago no longer blocks it, but one dated 2 hours ago does.
        /// </summary>
        private static readonly TimeSpan BulkSyncMaxWaitPeriod = TimeSpan.FromHours(12);

        private readonly IConnectManager _connectManager;
        private readonly IIntegrationStorageHelper _integrationStorageHelper;
        private readonly IMappingItemManager _mappingItemManager;

        public ProjectMappingService(ISecurityByRequestProvider securityByRequestProvider, IConnectManager connectManager, IIntegrationStorageHelper integrationStorageHelper, IMappingItemManager mappingItemManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _connectManager = connectManager;
            _integrationStorageHelper = integrationStorageHelper;
            _mappingItemManager = mappingItemManager;
        }


        public CollectionResponseBase<InstancesByIdProjectMappingResponse> Get(InstancesByIdProjectMappingGetRequest request) => ExecuteRequest(
            request, r =>
            {
                Guid instanceId = r.Id;
                // The returned value is not used.
                _integrationStorageHelper.Get(instanceId);

                int intProjId = r.InternalProjectId;
                string extProjId = r.ExternalProjectId;

                // The base filter keeps the instance's active links. Each filter argument that is
                // set adds an AND condition, so an internal id of 0 or a blank external id leaves
                // that side unfiltered.
                Expression<Func<Connect, bool>> connectsFilter = e => e.IntegrationId == instanceId && e.IsActive;
                if (intProjId > 0)
                {
                    connectsFilter = connectsFilter.And(x => x.ProjectId == intProjId);
                }

                if (!string.IsNullOrWhiteSpace(extProjId))
                {
                    connectsFilter = connectsFilter.And(x => x.ExternalProject == extProjId);
                }

                var connects = _connectManager.GetCollectionBasic(connectsFilter).ToArray();

                // Loads the mapping items whose MappingId equals a non-null CurrentMappingId of
                // one of the loaded links. The list is used below only to decide whether a link's
                // mapping has any items.
                var mappings = _mappingItemManager.GetCollectionBasic(x => connects.Where(c => c.CurrentMappingId != null).Select(c => c.CurrentMappingId).Contains(x.MappingId)).ToArray();

                // Produces one response per distinct pair of internal and external project, with
                // one entity per link in that pair. ResyncEnabled needs both directions idle:
                // either no sync id, or a sync date older than BulkSyncMaxWaitPeriod.
                var mappingItems = connects
                    .GroupBy(x => new { x.ProjectId, ExternalProject = x.ExternalProject })
                    .Select(x => new InstancesByIdProjectMappingResponse
                    {
                        InternalProjectId = x.Key.ProjectId.ToString(),
                        ExternalProjectId = x.Key.ExternalProject,
                        Entities = x.Select(e => new ProjectMappingEntity
                        {
                            Id = e.Id,
                            InternalEntityId = e.InternalEntityCode,
                            ExternalEntityId = e.ExternalIssueType,
                            Mapped = mappings.Any(m => m.MappingId == e.CurrentMappingId),
                            ResyncEnabled = (e.IncomingSyncId == null || ((DateTime.Now - e.IncomingSyncDate) > BulkSyncMaxWaitPeriod)) &&
                                            (e.OutgoingSyncId == null || ((DateTime.Now - e.OutgoingSyncDate) > BulkSyncMaxWaitPeriod))
                        }).ToList()
                    }).ToArray();

                return new CollectionResponseBase<InstancesByIdProjectMappingResponse>
                {
                    Results = mappingItems
                };
            }
        );

        public InstancesByIdProjectMappingByIdResponse Get(InstancesByIdProjectMappingByIdGetRequest request) => ExecuteRequest(
            request, r =>
            {
                Connect connect = _connectManager.Get(r.Id);

                // A link without a current mapping is looked up under Guid.Empty. It is therefore
                // reported as mapped only if items exist with that empty MappingId.
                var currentMappingId = Guid.Empty;

                if (connect.CurrentMappingId.HasValue)
                {
                    currentMappingId = connect.CurrentMappingId.Value;
                }

                var isMapped = _mappingItemManager.GetCollection(m => m.MappingId == currentMappingId).Any();

                return new InstancesByIdProjectMappingByIdResponse
                {
                    Id = connect.Id,
                    InternalEntityId = connect.InternalEntityCode,
                    ExternalEntityId = connect.ExternalIssueType,
                    Mapped = isMapped,
                    ResyncEnabled = (connect.IncomingSyncId == null || ((DateTime.Now - connect.IncomingSyncDate) > BulkSyncMaxWaitPeriod)) &&
                                    (connect.OutgoingSyncId == null || ((DateTime.Now - connect.OutgoingSyncDate) > BulkSyncMaxWaitPeriod))
                };
            }
        );

        public void Put(InstancesByIdProjectMappingPutRequest request) => ExecuteRequest(
            request, r =>
            {
                var instanceId = r.Id;

                // Loads every link of the instance, inactive ones included, so a pair that was
                // deactivated earlier is reactivated rather than added again.
                var dbConnects = _connectManager.GetCollectionBasic(x => x.IntegrationId == instanceId).ToList();

                var connectsToUpdate = new List<Connect>();
                var connectsToAdd = new List<Connect>();

                foreach (var item in r.Items)
                {
                    foreach (var entity in item.Entities)
                    {
                        int intProjId = item.InternalProjectId;
                        string extProjId = item.ExternalProjectId;
                        string intEntity = entity.InternalEntityId;
                        string extEntity = entity.ExternalEntityId;

                        // An existing link matches only when all four keys are equal. Changing any
                        // one of them creates a new link instead of editing the old one.
                        var dbConnect = dbConnects.FirstOrDefault(x => x.ProjectId == intProjId && x.ExternalProject == extProjId && x.InternalEntityCode == intEntity && x.ExternalIssueType == extEntity);

                        if (dbConnect != null)
                        {
                            dbConnect.IsActive = true;
                            connectsToUpdate.Add(dbConnect);
                        }
                        else
                        {
                            // IsActive is not assigned here, so a new link keeps whatever default
                            // Connect gives it.
                            connectsToAdd.Add(new Connect
                            {
                                IntegrationId = instanceId,
                                ProjectId = intProjId,
                                InternalEntityCode = intEntity,
                                ExternalProject = extProjId,
                                ExternalIssueType = extEntity
                            });
                        }
                    }
                }

                // Every active link not named in the request is turned off, so an empty Items list
                // deactivates all of the instance's links. A pair repeated in the request puts the
                // same link into the update list twice, or creates two new links when none exists
                // yet.
                var connectsToDisable = dbConnects.Where(x => x.IsActive && !connectsToUpdate.Contains(x)).ToList();

                connectsToDisable.ForEach(x => x.IsActive = false);

                // Reactivated and deactivated links are saved together in one Update, and the new
                // links are added after it.
                connectsToUpdate.AddRange(connectsToDisable);

                _connectManager.Update(connectsToUpdate);
                _connectManager.Add(connectsToAdd);
            }
        );
    }
}
