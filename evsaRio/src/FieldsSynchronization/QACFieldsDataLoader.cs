/*
 * Turns integration links into queued QAC-to-Jira update items for one entity type. It resolves
 * the manager for TEntity, then loads each linked entity by the link's internal id. Each entity is
 * packed with the mapping items into an "Update" ProcessingInfo and queued under the connection
 * id. Entities that cannot be loaded are logged and skipped, and a cancel stops the loop between
 * links. PutLastSyncItemMarker queues a QAC-to-Jira end marker carrying OutgoingSyncId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.Contracts.Queue;
using evsaRio.Models;
using evsaRio.Models.Constants;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;

namespace evsaRio.FieldsSynchronization
{
    /// <summary>
    /// FieldsSynchronizer resolves this type by building the closed generic for the connection's
    /// entity type at runtime.
    /// </summary>
    public class QACFieldsDataLoader<TEntity> : IQACFieldsDataLoader<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, new()
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IProcessingInfoHolder _processingInfoHolder;
        private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;

        private ILogger _logger;
        private readonly ILogManager _logManager;

        /// <summary>
        /// Kept only to put the entity type name into error messages.
        /// </summary>
        private readonly Type _entityType;

        public QACFieldsDataLoader(
            IEntityProcessingInfoHelper entityProcessingInfoHelper,
            IProcessingInfoHolder processingInfoHolder,
            IScopeSupportProvider scopeSupportProvider,
            ILogManager logManager)
        {
            _entityProcessingInfoHelper = entityProcessingInfoHelper;
            _processingInfoHolder = processingInfoHolder;
            _scopeSupportProvider = scopeSupportProvider;
            _logManager = logManager;
            _entityType = typeof(TEntity);
        }

        public void EnqueueFields(
            Connect connect,
            IEnumerable<IntegrationLink> integrationLinks,
            IEnumerable<MappingItem> mappingItems,
            CancellationToken cancellationToken)
        {
            _logger = _logManager.GetLogger(String.Format("Fields synchronizer {0} for {1}", connect.OutgoingSyncId, typeof(TEntity).Name));
            // A missing manager throws ArgumentException before any link is processed. In
            // FieldsSynchronizer that exception reaches its outer catch, which logs it and ends
            // the run without queuing an end marker.
            var entityManager = _scopeSupportProvider.TryGetInstance<IManagerContract<TEntity, int>>();
            if (entityManager == null)
            {
                throw new ArgumentException(string.Format(
                    "Could not get instance of ManagerContract for ConnectId='{0}' (EntityType='{1}')",
                    connect.Id,
                    _entityType.Name));
            }

            foreach (var integrationLink in integrationLinks)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.Info("Stopping field synchronization of entity {0} for connect Id {1}", connect.EntityCode, connect.Id);
                    break;
                }

                // Take object from database
                TEntity entity;
                try
                {
                    // Entities are looked up by InternalId, the QAC-side id, while the Jira loader
                    // uses ForeignId.
                    entity = entityManager.Get(integrationLink.InternalId);
                    // A null entity is logged and skipped, the same as a failed load.
                    if (entity == null)
                    {
                        _logger.Error(
                            "Could not load entity {0} with Id={1} (connection Id={2}, synchronization Id={3})",
                            _entityType.Name,
                            integrationLink.InternalId,
                            connect.Id,
                            connect.OutgoingSyncId);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(
                        ex,
                        "Could not load entity {0} with Id={1} (connection Id={2}, synchronization Id={3})",
                        _entityType.Name,
                        integrationLink.InternalId,
                        connect.Id,
                        connect.OutgoingSyncId);
                    continue;
                }

                // No copy is made when the items already form an array; any other sequence is
                // copied again for each link.
                var mappingItemArray = mappingItems as MappingItem[] ?? mappingItems.ToArray();

                var processingInfo =
                    _entityProcessingInfoHelper.PackEntityForSync(
                        ProcessingInfo.CreateFromQACEntity(
                            connect.EntityCode,
                            connect.ProjectId,
                            integrationLink.InternalId,
                            connect.ExternalProject,
                            integrationLink.ForeignId,
                            "Update",
                            connect.OutgoingSyncId),
                        entity,
                        mappingItemArray);

                // The connection id string is the queue key, so this run's items keep their order
                // relative to the end marker queued later.
                _processingInfoHolder.Enqueue(connect.Id.ToString(), processingInfo);
            }
        }

        public void PutLastSyncItemMarker(Connect connect)
        {
            // Marks the end of this QAC-to-Jira run in the connection's queue, tagged with
            // OutgoingSyncId.
            _processingInfoHolder.Enqueue(
                connect.Id.ToString(),
                ProcessingInfo.CreateQacToJiraLastSyncItemMarker(connect.OutgoingSyncId));
        }
    }
}
