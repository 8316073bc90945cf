/*
 * Turns integration links into queued Jira-to-QAC update items. For each link it fetches the
 * linked Jira issue by the link's foreign id. It then packs the issue with the mapping items into
 * an "Update" ProcessingInfo and queues that under the connection id. Links whose issue cannot be
 * loaded are logged and skipped, and a cancel stops the loop between links. PutLastSyncItemMarker
 * queues a Jira-to-QAC end marker that carries the connection's IncomingSyncId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.Contracts.Queue;
using evsaRio.Jira.Contracts;
using evsaRio.Models;
using evsaRio.Models.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.FieldsSynchronization
{
    public class JiraFieldsDataLoader : IJiraFieldsDataLoader
    {
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly IProcessingInfoHolder _processingInfoHolder;
        private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;

        /// <summary>
        /// Reassigned on each EnqueueFields call.
        /// </summary>
        private ILogger _logger;
        private readonly ILogManager _logManager;

        public JiraFieldsDataLoader(
            IEntityProcessingInfoHelper entityProcessingInfoHelper,
            IProcessingInfoHolder processingInfoHolder,
            IJiraDataProviderFactory jiraDataProviderFactory,
            ILogManager logManager)
        {
            _entityProcessingInfoHelper = entityProcessingInfoHelper;
            _processingInfoHolder = processingInfoHolder;
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _logManager = logManager;
        }

        public void EnqueueFields(
            Connect connect,
            IEnumerable<IntegrationLink> integrationLinks,
            IEnumerable<MappingItem> mappingItems,
            CancellationToken cancellationToken)
        {
            _logger = _logManager.GetLogger(String.Format("Fields synchronizer {0} for Jira", connect.OutgoingSyncId));
            // One provider is created per batch and reused for every link in it.
            var jiraDataProvider = _jiraDataProviderFactory.CreateProvider(connect);

            foreach (var integrationLink in integrationLinks)
            {
                // Cancellation is checked only between links, so an issue already being fetched
                // still finishes before the loop stops.
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.Info("Stopping field synchronization of entity {0} for connect Id {1}", connect.EntityCode, connect.Id);
                    break;
                }

                // Take issue from Jira
                Models.Jira.Issue issueFromJira;

                try
                {
                    issueFromJira = jiraDataProvider.GetIssue(integrationLink.ForeignId);
                    // A null issue or an empty IssueKey is handled like a failed fetch: the error
                    // is logged and nothing is queued for that link.
                    if (issueFromJira == null
                         || string.IsNullOrEmpty(issueFromJira.IssueKey))
                    {
                        _logger.Error(
                            "Could not load Issue {0} ({1}) with IssueKey={2} (connection Id={3}, synchronization Id={4})",
                            connect.ExternalIssueType,
                            connect.EntityCode,
                            integrationLink.ForeignId,
                            connect.Id,
                            connect.IncomingSyncId);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(
                        ex,
                        "Could not load Issue {0} ({1}) with IssueKey={2} (connection Id={3}, synchronization Id={4})",
                        connect.ExternalIssueType,
                        connect.EntityCode,
                        integrationLink.ForeignId,
                        connect.Id,
                        connect.IncomingSyncId);
                    // A failure on one link skips only that link, so the rest of the batch still
                    // runs.
                    continue;
                }

                // When the mapping items are already an array, as FieldsSynchronizer passes them,
                // no copy is made. Any other sequence is copied again for each link.
                var mappingItemArray = mappingItems as MappingItem[] ?? mappingItems.ToArray();

                var processingInfo =
                    _entityProcessingInfoHelper.PackJiraObjectForSync(
                        ProcessingInfo.CreateFromJiraIssue(
                            connect.EntityCode,
                            connect.ProjectId,
                            integrationLink.InternalId,
                            connect.ExternalProject,
                            integrationLink.ForeignId,
                            "Update",
                            connect.IncomingSyncId),
                        issueFromJira,
                        mappingItemArray);

                // Items are queued under the connection id as a string, so this connection's items
                // and its end marker share one queue in the order they were added.
                _processingInfoHolder.Enqueue(connect.Id.ToString(), processingInfo);

            }
        }

        public void PutLastSyncItemMarker(Connect connect)
        {
            // Marks the end of this Jira-to-QAC run in the connection's queue, tagged with
            // IncomingSyncId.
            _processingInfoHolder.Enqueue(
                connect.Id.ToString(),
                ProcessingInfo.CreateJiraToQacLastSyncItemMarker(connect.IncomingSyncId));
        }
    }
}
