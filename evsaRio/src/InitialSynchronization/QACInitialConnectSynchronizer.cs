/*
 * Gathers entities of one type for a project and queues them for synchronization in the
 * QAC-to-Jira direction, together with each entity's notes and attachments. Run does the bulk
 * pass. It builds a filter from the connect's filter expression, its project ID and an optional
 * DateUpdated window, then decides for each item whether it needs an add or an update and whether
 * this connect should handle it when several connects share the entity code.
 * AddItemToSynchronization and UpdateItem push a single item, given by its key, down the same
 * SynchronizeItem path. Every queued record is keyed by the connect ID, and the request context's
 * entity code and FK ID are overridden only while the child entities are gathered.
 */
using System;
using System.Linq;
using evsaRio.Contracts;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Contracts.OneToMany;
using evsaRio.Contracts.Queue;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Models;
using evsaRio.Models.Constants;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace evsaRio.InitialSynchronization
{
    /// <summary>
    /// Each closed generic type serves one entity type. The constraints let the code filter on
    /// ProjectId and DateUpdated and read the integer Id.
    /// </summary>
    public class QACInitialConnectSynchronizer<TEntity> : IQacInitialConnectSynchronizer<TEntity>, IInitialConnectSynchronizer
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasDateUpdated, new()
    {
        /// <summary>
        /// Not readonly, because each Run call replaces it with a logger named after that run's
        /// synchronization ID.
        /// </summary>
        private ILogger _logger;
        private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;
        private readonly IExpressionParser _expressionParser;
        private readonly IManagerContract<TEntity, int> _entityManager;
        private readonly IProcessingInfoHolder _processingInfoHolder;
        private readonly IIntegrationLinkManager _integrationLinkManager;
        private readonly INotesManager _notesManager;
        private readonly IQACAttachmentsSynchronizer _qacAttachmentsSynchronizer;
        private readonly IConnectorSettingsProvider _connectorSettingsProvider;
        private readonly IConnectsOneToManyStatusSetter _connectOneToManyStatusSetter;
        private readonly IOneToManyResolver _oneToManyResolver;
        private readonly IConnectLogManager _logManager;
        private readonly IConnectDbLogManager _connectDbLogManager;
        private readonly IBulkSyncStateHelper _bulkSyncStateHelper;
        private readonly ILorbevelRequestContext _requestContext;

        public QACInitialConnectSynchronizer(
            IExpressionParser expressionParser,
            IManagerContract<TEntity, int> entityManager,
            IProcessingInfoHolder processingInfoHolder,
            IEntityProcessingInfoHelper entityProcessingInfoHelper,
            IIntegrationLinkManager integrationLinkManager,
            INotesManager notesManager,
            IQACAttachmentsSynchronizer qacAttachmentsSynchronizer,
            IConnectorSettingsProvider connectorSettingsProvider,
            IConnectsOneToManyStatusSetter connectOneToManyStatusSetter,
            IOneToManyResolver oneToManyResolver,
            IBulkSyncStateHelper bulkSyncStateHelper,
            ILorbevelRequestContext requestContext,
            IConnectLogManager logManager,
            IConnectDbLogManager connectDbLogManager)
        {
            _expressionParser = expressionParser;
            _entityManager = entityManager;
            _processingInfoHolder = processingInfoHolder;
            _entityProcessingInfoHelper = entityProcessingInfoHelper;
            _integrationLinkManager = integrationLinkManager;
            _notesManager = notesManager;
            _qacAttachmentsSynchronizer = qacAttachmentsSynchronizer;
            _connectorSettingsProvider = connectorSettingsProvider;
            _connectOneToManyStatusSetter = connectOneToManyStatusSetter;
            _oneToManyResolver = oneToManyResolver;
            _bulkSyncStateHelper = bulkSyncStateHelper;
            _requestContext = requestContext;
            _connectDbLogManager = connectDbLogManager;
            _logManager = logManager;
            // Set once at construction, so every one-to-many filtering call this instance makes
            // runs with LogConnectChoice off.
            _oneToManyResolver.LogConnectChoice = false;
        }

        /// <summary>
        /// Returns the DateUpdated of the last item handed to SynchronizeItem, in the order
        /// GetCollection returned them, or null if no item was handed over. Because of that
        /// ordering, the result need not be the latest timestamp. For example, if items updated at
        /// t1, t3 and t2 are processed in that order, Run returns t2. The value gathered so far is
        /// also returned on cancellation or error.
        /// </summary>
        public DateTimeOffset? Run(DateTimeOffset? start, DateTimeOffset finish, bool syncUpdated, Connect connect, System.Threading.CancellationToken cancellationToken)
        {
            DateTimeOffset?
                lastSyncytedTimestamp = null;

            // One ID ties together the logger names, the bulk sync state, every queued record of
            // this run and the closing marker.
            var synchronizationId = Guid.NewGuid();
            _logger = _logManager.GetLogger($"Initial synchronizer {synchronizationId} for {typeof(TEntity).Name}");
            _logger.Trace("Synchronizing entities of type '{0}' for Project {1}", typeof(TEntity).Name, connect.ProjectId);

            var type = typeof(TEntity);
            var connectLogger = _logManager.GetConnectLogger($"QAC Initial synchronizer {synchronizationId} for {typeof(TEntity).Name}", connect.Id);
            var numberOfItemsToBeSynced = 0;
            try
            {
                _logger.Trace("Started");

                var connectEntityCode = connect.EntityCode;
                // Keeps the project's active connects for the same entity code, except those
                // running JiraToQac.
                var connects = _connectorSettingsProvider.GetActiveConnectsByProject(connect.ProjectId)
                    .Where(c => c.ConnectDirection != ConnectDirectionEnum.JiraToQac && c.EntityCode == connectEntityCode).ToArray();
                // A single matching connect bypasses the resolver entirely. Two or more switch on
                // per-item target filtering.
                var oneToManyLogic = connects.Length > 1;

                System.Linq.Expressions.Expression<Func<TEntity, bool>> condition = null;

                // add condition from connect Filter
                if (!string.IsNullOrWhiteSpace(connect.Filter))
                {
                    // An empty or whitespace filter adds no condition. Otherwise the parsed
                    // expression becomes the starting condition.
                    condition = _expressionParser.Parse<TEntity>(connect.Filter);
                }

                // add condition for Connect project ID
                var connectProjId = connect.ProjectId;
                System.Linq.Expressions.Expression<Func<TEntity, bool>> qCondition = entity =>
                    entity.ProjectId == connectProjId;
                // The project condition is always present after this line, either on its own or
                // ANDed with the filter.
                condition = condition == null ? qCondition : condition.And(qCondition);

                // add condition to start searching since a certain date
                if (start != null)
                {
                    // Plain DateTime values are captured so the expression compares against fixed
                    // values, and the offset of both DateTimeOffsets is dropped. Both bounds are
                    // exclusive, so an item updated exactly at start or at finish is not selected.
                    var startVarLocalCopy = start.Value.DateTime;
                    var finishVarLocalCopy = finish.DateTime;
                    _logger.Trace($"Applying filter for condition '{startVarLocalCopy} < DateUpdated < {finishVarLocalCopy}'");
                    condition = condition.And(entity => startVarLocalCopy < entity.DateUpdated &&
                                                        entity.DateUpdated < finishVarLocalCopy);
                }

                if (condition == null)
                {
                    _logger.Warn(
                        "No filter condition for entity {0} and ConnectId {1}",
                        type.Name,
                        connect.Id);
                }

                // Materialized once, so the count is known up front and the loop walks a fixed
                // snapshot.
                var items = _entityManager.GetCollection(condition).ToArray();

                connectLogger.Trace("{0} QAComplete items of the {1} type were found.", items.Length, type.Name);

                // transfer all items of the type
                if (items.Length > 0)
                {
                    // Bulk state is marked as started only when something was found. The last-sync
                    // marker further down follows the same rule.
                    _bulkSyncStateHelper.SetSynchronizationStarted(
                        connect,
                        DirectionEnum.QacToJira,
                        synchronizationId,
                        BulkSyncType.InitialSync);
                }

                for (var i = 0; i < items.Length; i++)
                {
                    var item = items[i];

                    // Checked before each item. An early return skips the last-sync marker and the
                    // finish log, but still returns the last timestamp reached.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.Info(
                            "Stopping synchronization of entity {0} for connect Id {1}",
                            type.Name,
                            connect.Id);
                        return lastSyncytedTimestamp;
                    }

                    // The query already filters on project, so this only guards against a
                    // mismatching row, which is logged and skipped.
                    if (item.ProjectId != connect.ProjectId)
                    {
                        connectLogger.Error(
                            "Wrong project ID ({0}) of the QAComplete {1} with the ID {2}. The expected project ID is {3}. ConnectId: {4}.",
                            item.ProjectId,
                            type.Name,
                            item.Id,
                            connect.ProjectId,
                            connect.Id
                        );
                        continue;
                    }

                    var integrationLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, item.Id, null);
                    // An item with no link is always queued as an add. An item that is already
                    // linked is queued as an update only when syncUpdated is set. Otherwise it is
                    // passed over and not counted.
                    if (integrationLink == null || syncUpdated)
                    {
                        if (oneToManyLogic)
                        {
                            var itemEntityCode = item.GetEntityCode();
                            // The statuses of the shared connects are processed before the
                            // resolver picks the target connects for this item.
                            _connectOneToManyStatusSetter.ProcessConnects(item.ProjectId, itemEntityCode, connects);
                            // An unlinked item goes through add filtering, and a linked item
                            // through update filtering.
                            var filteredConnects = integrationLink == null
                                ? _oneToManyResolver
                                    .FilterConnectsForAddOperation(itemEntityCode.ToString(), item.Id, connects)
                                    .ToArray()
                                : syncUpdated ?
                                    _oneToManyResolver
                                    .FilterConnectsForUpdateOrDeleteOperation("Update", itemEntityCode.ToString(), item.Id, connects)
                                    .ToArray() : new Connect[0];

                            // If the resolver's targets exclude the connect being run, the item is
                            // left to other connects. For example, with connects A and B sharing
                            // the entity code and the resolver returning only B, a run for A skips
                            // the item, leaves the count unchanged and does not move the
                            // timestamp.
                            if (filteredConnects.All(c => c.Id != connect.Id))
                            {
                                var connectIdsStr = string.Join(", ", filteredConnects.Select(c => c.Id.ToString()));
                                connectLogger.Trace(
                                    "Skipped synchronization of the {0} with the ID {1}. The current synchronization connection '{2}' is not in the list of target connections for one-to-many logic: {3}.",
                                    type.Name,
                                    item.Id,
                                    connect.Id,
                                    connectIdsStr);
                                continue;
                            }
                        }
                        // The bulk sync ID is passed along so every record from this pass can be
                        // matched to the marker.
                        SynchronizeItem(connect, item, integrationLink, synchronizationId, cancellationToken);

                        // Updated only after the item and its children were queued, so the
                        // returned value never points past work that was enqueued.
                        lastSyncytedTimestamp = item.DateUpdated;
                        numberOfItemsToBeSynced++;
                    }
                }

                // Enqueued once after the loop whenever items were found, even if every item was
                // skipped. It tells the consumer of this connect's queue that the batch with this
                // synchronization ID ends here.
                if (items.Length > 0)
                {
                    _processingInfoHolder.Enqueue(
                        connect.Id.ToString(),
                        ProcessingInfo.CreateQacToJiraLastSyncItemMarker(synchronizationId));
                }
            }
            catch (OperationCanceledException ex)
            {
                // A cancellation raised inside a call ends the pass quietly. The code falls
                // through to the finish log and returns the timestamp reached so far.
                _logger.Info(
                    "Stopping synchronizer of entities of type {0} for connectId {1} caused error: '{2}'",
                    type.Name,
                    connect.Id,
                    ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged against the connect and swallowed, so Run still
                // returns normally with a partial timestamp.
                connectLogger.Error(ex, 
                    "QACInitialConnectSynchronizer of entities of type {0} for connectId {1} raised error: '{2}'",
                    type.Name,
                    connect.Id,
                    ex.Message);
            }

            connectLogger.Info("Synchronization of entities '{0}' for connect Id {1} has finished. {2} entities were selected for synchronization.", connect.EntityCode, connect.Id, numberOfItemsToBeSynced);

            return lastSyncytedTimestamp;
        }

        /// <summary>
        /// Queues one entity as a fresh add. The key must parse as an int, and a non-numeric key is
        /// only logged as a warning. An existing link makes the call throw unless dropOldLink is
        /// set, in which case the link is removed first. Guid.Empty is passed as the bulk ID, so
        /// the record is not tied to any bulk pass.
        /// </summary>
        public void AddItemToSynchronization(Connect connect, string itemKey, bool dropOldLink, System.Threading.CancellationToken cancellationToken)
        {
            var connectLogger = _logManager.GetConnectLogger($"QAC Initial synchronizer for {typeof(TEntity).Name}", connect.Id);
            if (int.TryParse(itemKey, out var entityId))
            {
                var item = _entityManager.Get(entityId);
                var integrationLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, item.Id, null);
                if (integrationLink != null)
                {
                    if (dropOldLink)
                    {
                        // The log rows are detached from the link before the link itself is
                        // removed.
                        _connectDbLogManager.UnlinkDbLogsFromIntegrationLink(integrationLink.Id);
                        _integrationLinkManager.Remove(integrationLink.Id);
                        integrationLink = null;
                    }
                    else
                    {
                        throw new Exception(
                            $"Integration link already exists for ConnectID={connect.Id} and InternalID={item.Id}.");
                    }
                }
                // With the link cleared or absent, SynchronizeItem builds an Add operation.
                SynchronizeItem(connect, item, integrationLink, Guid.Empty, cancellationToken);
            }
            else _logger.Warn("The value '{0}' should be of type int", itemKey);
        }

        /// <summary>
        /// Queues one already-linked entity as an update. A missing link throws instead of falling
        /// back to an add, and a non-numeric key is only logged.
        /// </summary>
        public void UpdateItem(Connect connect, string itemKey, System.Threading.CancellationToken cancellationToken)
        {
            var connectLogger = _logManager.GetConnectLogger($"QAC Initial synchronizer for {typeof(TEntity).Name}", connect.Id);
            if (int.TryParse(itemKey, out var entityId))
            {
                var item = _entityManager.Get(entityId);
                var integrationLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, item.Id, null);
                if (integrationLink == null)
                {
                    throw new Exception($"Integration link should exist for update operation. ConnectID={connect.Id} and InternalID={item.Id}.");
                }
                SynchronizeItem(connect, item, integrationLink, Guid.Empty, cancellationToken);
            }
            else _logger.Warn("The value '{0}' should be of type int", itemKey);
        }

        private void SynchronizeItem(
            Connect connect,
            TEntity entity,
            IntegrationLink integrationLink,
            Guid? bulkSyncId,
            System.Threading.CancellationToken cancellationToken)
        {
            // The operation depends only on whether a link exists. The caller decides whether an
            // existing link is kept.
            var operation = integrationLink == null ? "Add" : "Update";

            // With no link, the foreign ID is an empty string, which the record carries for the
            // Add operation.
            var processingInfo = ProcessingInfo.CreateFromQACEntity(
                connect.EntityCode,
                connect.ProjectId,
                entity.Id,
                connect.ExternalProject,
                integrationLink == null ? string.Empty : integrationLink.ForeignId,
                operation,
                bulkSyncId);

            // fill in metadata and add to queue
            processingInfo = _entityProcessingInfoHelper.PackEntityForSync(
                processingInfo,
                entity,
                connect.FieldMappings);

            // The parent record goes into the connect's queue before its notes and attachments are
            // gathered, so it is queued ahead of them.
            _processingInfoHolder.Enqueue(
                connect.Id.ToString(),
                processingInfo);
            
            var entityId = entity.Id;
            // The previous context values are saved and restored in finally, so the caller's
            // context is intact even if child synchronization throws.
            var currentEntityCode = _requestContext.EntityCode;
            var currentEntityId = _requestContext.FKId;
            try
            {
                // the notes and attachments managers read the current entity from the request context
                _requestContext.EntityCode = connect.EntityCode;
                _requestContext.FKId = entity.Id;
                SyncChildEntities(connect, bulkSyncId, cancellationToken, entityId);
            }
            finally
            {
                //  set back to previous value
                _requestContext.EntityCode = currentEntityCode;
                _requestContext.FKId = currentEntityId;
            }
        }

        /// <summary>
        /// Queues every note of the entity as a sub-entity record, then hands attachments to the
        /// attachments synchronizer with the same bulk ID and cancellation token.
        /// </summary>
        private void SyncChildEntities(Connect connect, Guid? bulkSyncId, System.Threading.CancellationToken cancellationToken,
            int entityId)
        {
            // The entity code is turned into a string once, because notes store their entity code
            // as a string in the query.
            var entityCodeLocalVar = connect.EntityCode.ToString();

            // sync all notes of item
            var syncNoteConnect = connect.NotesFieldMappings();
            // Each note is matched on both FKId and entity code, because an FKId alone can collide
            // across entity types. Its link is looked up by note ID under the Note entity name,
            // which keeps note links apart from the parent's links.
            foreach (var note in _notesManager.GetCollection(n => n.FKId == entityId && n.EntityCode == entityCodeLocalVar))
            {
                // get integration link
                var integrationLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(
                    connect.Id,
                    note.Id,
                    EntityExtension.GetEntityName<Note>());

                // A note's add or update is decided by its own link, independently of the parent's
                // operation.
                var operation = integrationLink == null ? "Add" : "Update";

                // A sub-entity record carries both the parent entity ID and the note ID under the
                // Notes entity code.
                var processingInfo = ProcessingInfo.CreateFromQACSubEntity(
                    EntityCode.Notes,
                    connect.ProjectId,
                    entityId,
                    note.Id,
                    connect.ExternalProject,
                    integrationLink == null ? string.Empty : integrationLink.ForeignId,
                    operation,
                    bulkSyncId);

                // fill in metadata and add to queue
                processingInfo = _entityProcessingInfoHelper.PackEntityForSync(
                    processingInfo,
                    note,
                    syncNoteConnect);

                // Notes share the parent connect's queue, so they land after the parent record
                // queued earlier.
                _processingInfoHolder.Enqueue(
                    connect.Id.ToString(),
                    processingInfo);
            }

            // sync all attachments of entity
            _qacAttachmentsSynchronizer.Run(connect, entityId, bulkSyncId, cancellationToken);
        }
    }
}
