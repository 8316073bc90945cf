/*
 * Runs a background re-sync of field values for one connection after its mappings change. Start
 * runs SynchronizeFields on a task, using a new cancellation source that Stop cancels.
 * SynchronizeFields opens a dependency scope, fills in the request context, picks a loader for the
 * direction and hands it to IterateRecords. IterateRecords counts the connection's top-level
 * integration links and marks a bulk sync as started. It then pages through the links in steps of
 * recordsPerStep, has the loader queue each page, and ends by queuing an end marker. Exceptions
 * inside a run are logged, not rethrown.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Models.Constants;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;

namespace evsaRio.FieldsSynchronization
{
    public class FieldsSynchronizer : IFieldsSynchronizer
    {
        private readonly IIntegrationLinkManager _integrationLinkManager;
        private readonly IBulkSyncStateHelper _bulkSyncStateHelper;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly ILogManager _logManager;

        /// <summary>
        /// Reassigned at the start of each run, so it names the run that started last.
        /// </summary>
        private ILogger _logger;
        /// <summary>
        /// Replaced by each Start call, so Stop cancels only the run that was started last.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public FieldsSynchronizer(
            IIntegrationLinkManager integrationLinkManager,
            IBulkSyncStateHelper bulkSyncStateHelper,
            IScopeSupportProvider scopeSupportProvider,
            ILogManager logManager)
        {
            _integrationLinkManager = integrationLinkManager;
            _bulkSyncStateHelper = bulkSyncStateHelper;
            _scopeSupportProvider = scopeSupportProvider;
            _logManager = logManager;
        }

        public void Start(
            Connect connect,
            MappingItem[] mappingItems,
            DirectionEnum direction,
            int recordsPerStep)
        {
            _cancellationTokenSource = new CancellationTokenSource();

            // The token is passed to StartNew as well as to the work, so a cancel before the task
            // is scheduled keeps it from running at all. The returned task is not kept; failures
            // are handled inside SynchronizeFields.
            Task.Factory.StartNew(() =>
            {
                SynchronizeFields(connect, mappingItems, direction, recordsPerStep, _cancellationTokenSource.Token);
            }, _cancellationTokenSource.Token, TaskCreationOptions.AttachedToParent, TaskScheduler.Default);
        }

        public void Stop()
        {
            _cancellationTokenSource.Cancel();
        }

        internal void SynchronizeFields(
            Connect connect,
            MappingItem[] mappingItems,
            DirectionEnum direction,
            int recordsPerStep,
            CancellationToken cancellationToken)
        {
            // The id of the synchronization process
            var syncId = Guid.NewGuid();
            // The logger name carries the new sync id, so log lines from runs that overlap can be
            // told apart.
            _logger = _logManager.GetLogger(String.Format("Fields synchronizer {0}", syncId));

            _logger.Trace(
                "Starting field synchronization {0} for connection with Id: {1}, direction: '{2}' and entityCode: '{3}'.",
                syncId,
                connect.Id,
                direction,
                connect.EntityCode);

            try
            {
                using (_scopeSupportProvider.GetScope())
                {
                    // Do not remove this!
                    // It ensures that all request context used by all managers will have required fields set!
                    var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                    // Null Roles become an empty array and a null FKId becomes 0, but UserId is
                    // always reset to 0, whatever it held before.
                    if (lorbevelRequestContext.Roles == null)
                    {
                        lorbevelRequestContext.Roles = new string[0];
                    }
                    if (lorbevelRequestContext.FKId == null)
                    {
                        lorbevelRequestContext.FKId = 0;
                    }
                    lorbevelRequestContext.UserId = 0;

                    IFieldsDataLoader fieldDataLoader = null;

                    switch (direction)
                    {
                        // The loader type is built at runtime by closing IQACFieldsDataLoader<>
                        // over the entity type for the connection's entity code. TryGetInstance
                        // may give null, which the check below handles.
                        case DirectionEnum.QacToJira:
                            var dataLoaderType = typeof(IQACFieldsDataLoader<>);
                            var entityType = connect.EntityCode.GetEntityType();
                            var dataLoaderConcreteType = dataLoaderType.MakeGenericType(entityType);

                            fieldDataLoader =
                                _scopeSupportProvider.TryGetInstance(dataLoaderConcreteType) as IFieldsDataLoader;
                            // The sync id is stored on the connection so the loaders and their end
                            // markers can read it. QAC-to-Jira uses OutgoingSyncId and Jira-to-QAC
                            // uses IncomingSyncId.
                            connect.OutgoingSyncId = syncId;
                            break;
                        case DirectionEnum.JiraToQac:
                            fieldDataLoader = _scopeSupportProvider.GetInstance<IJiraFieldsDataLoader>();
                            connect.IncomingSyncId = syncId;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("direction", direction, null);
                    }

                    // With no loader, the error is logged and control still falls through to the
                    // "Finished" trace below.
                    if (fieldDataLoader == null)
                    {
                        _logger.Error(
                            "Could not create FieldDataLoader for connectId='{0}' (direction='{1}', entityCode='{2}').",
                            connect.Id,
                            direction,
                            connect.EntityCode);
                    }
                    else if (IterateRecords(
                        connect,
                        mappingItems,
                        recordsPerStep,
                        cancellationToken,
                        fieldDataLoader,
                        direction,
                        syncId))
                    {
                        // IterateRecords returns true only on cancellation, and this return skips
                        // the "Finished" trace.
                        return;
                    }
                }
                _logger.Trace(
                    "Finished data loading for field synchronization {0} for connectId='{1}' (direction='{2}', entityCode='{3}')",
                    syncId,
                    connect.Id,
                    direction,
                    connect.EntityCode);
            }
            catch (Exception ex)
            {
                // Individual connector mistakes/failures are NOT reported to Monitoring
                _logger.Error(ex, "An error occurred during field synchronization");
            }
        }

        /// <summary>
        /// Returns true if it stopped early because of cancellation, and false once every page has
        /// been handed to the loader.
        /// </summary>
        private bool IterateRecords(
            Connect connect,
            MappingItem[] mappingItems,
            int recordsPerStep,
            CancellationToken cancellationToken,
            IFieldsDataLoader fieldDataLoader,
            DirectionEnum direction,
            Guid syncId)
        {
            var connectId = connect.Id;
            // Matches only links of this connection whose SubEntityCode is null or empty. The
            // connection id is first copied into a local that the expression uses.
            Expression<Func<IntegrationLink, bool>> filterExpression =
                il => il.ConnectId == connectId && (il.SubEntityCode == null || il.SubEntityCode == "");

            // The total is read once, and the loop bounds depend on it. Links added or removed
            // during the run shift which rows later pages return.
            int countAll = _integrationLinkManager.Count(filterExpression);
            _logger.Trace(
                "Found {0} IntegrationLink records. Starting processing.", countAll);

            // This uses the same countAll > 0 test as the marker below, so a connection with no
            // links neither starts a bulk sync nor gets an end marker.
            if (countAll > 0)
            {
                _bulkSyncStateHelper.SetSynchronizationStarted(connect, direction, syncId, BulkSyncType.MappingUpdatedSync);
            }

            // One PagingParams object is reused, and its Offset and Limit are overwritten on each
            // step.
            var pagingParams = new PagingParams();
            // recordsPerStep must be positive for the offset to advance. For example, countAll 250
            // and a step of 100 give offsets 0, 100 and 200 with limits 100, 100 and 50.
            for (int offset = 0; offset < countAll; offset += recordsPerStep)
            {
                // Check cancellation
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.Info("Stopping field synchronization of entity {0} for connect Id {1}", connect.EntityCode, connect.Id);

                    // Exit immediately on each cancelation
                    return true;
                }

                pagingParams.Offset = offset;
                pagingParams.Limit = Math.Min(recordsPerStep, countAll - offset);

                var integrationLinks = _integrationLinkManager.GetCollection(filterExpression, pagingParams).ToArray();
                _logger.Trace(
                    "IntegrationLinkManager returned {0} IntegrationLink records.", integrationLinks.Length);

                // An empty page only logs a warning, and the loop moves on to the next offset.
                if (integrationLinks.Any())
                {
                    fieldDataLoader.EnqueueFields(
                        connect,
                        integrationLinks,
                        mappingItems,
                        cancellationToken);
                }
                else
                {
                    _logger.Warn("IntegrationLinkManager returned no records.");
                }

                // Logs a running total. In the example above, the last page logs 200 + 50 = 250.
                _logger.Trace("Processed {0} IntegrationLink records.", offset + integrationLinks.Length);
            }

            if (countAll > 0)
            {
                // The marker is queued after every page, so it follows this run's items. It is
                // skipped when the loop returns early on cancellation.
                fieldDataLoader.PutLastSyncItemMarker(connect);
            }

            return false;
        }
    }
}
