/*
 * Pulls Jira issues for one connect and turns each into queued processing items, followed by items
 * for its comments and attachments. Run fetches issues updated after a start point (or after 1970
 * when none is given) and keeps those updated before finish. It skips issues from other projects
 * and, unless syncUpdated is set, issues that already have a link, then hands each remaining issue
 * to SynchronizeIssue. AddItemToSynchronization and UpdateItem do the same for a single issue key
 * after checking its existing integration link. Every item is enqueued on _processingInfoHolder
 * under the connect Id as a string, and an issue's own item is enqueued before its comments and
 * attachments.
 */
using System;
using System.Linq;
using System.Threading;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Contracts.Queue;
using evsaRio.Jira.Contracts;
using evsaRio.Models;
using evsaRio.Models.Constants;
using evsaRio.Models.Jira;

namespace evsaRio.InitialSynchronization
{
    public class JiraInitialConnectSynchronizer : IJiraInitialConnectSynchronizer
    {
        /// <summary>
        /// Not readonly: Run, AddItemToSynchronization and UpdateItem each replace it on entry, so
        /// it holds the logger of the most recent call on this instance.
        /// </summary>
        private ILogger _logger;
        private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;
        private readonly IProcessingInfoHolder _processingInfoHolder;
        private readonly IIntegrationLinkManager _integrationLinkManager;
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly IConnectLogManager _logManager;
        private readonly IConnectDbLogManager _connectDbLogManager;
        private readonly IBulkSyncStateHelper _bulkSyncStateHelper;

        public JiraInitialConnectSynchronizer(IProcessingInfoHolder processingInfoHolder,
            IEntityProcessingInfoHelper entityProcessingInfoHelper, IIntegrationLinkManager integrationLinkManager,
            IJiraDataProviderFactory jiraDataProviderFactory, IBulkSyncStateHelper bulkSyncStateHelper, IConnectLogManager logManager, IConnectDbLogManager connectDbLogManager)
        {
            _processingInfoHolder = processingInfoHolder;
            _integrationLinkManager = integrationLinkManager;
            _entityProcessingInfoHelper = entityProcessingInfoHelper;
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _bulkSyncStateHelper = bulkSyncStateHelper;
            _connectDbLogManager = connectDbLogManager;
            _logManager = logManager;
        }

        /// <summary>
        /// Returns the Updated time of the last issue whose items were all enqueued, in array
        /// order. Example: A updated 10:00 is synced; B at 11:00 is already linked and skipped with
        /// syncUpdated false; C at 12:00 is synced, so the result is 12:00. If C is cancelled
        /// partway, the result is 10:00. The result is null when no issue completed.
        /// </summary>
        public DateTimeOffset? Run(DateTimeOffset? start, DateTimeOffset finish, bool syncUpdated, Connect connect,
            CancellationToken cancellationToken)
        {
            DateTimeOffset? lastsynced = null;
            // Identifies this bulk run; it is passed as bulkSyncId to every item, to the started
            // state and to the final marker.
            var guid = Guid.NewGuid();
            _logger = _logManager.GetLogger($"Initial synchronizer {guid} for Jira");
            _logger.Trace("Synchronizing issues of Jira type '{0}' for Project {1}",
                connect.ExternalIssueType, connect.ProjectId);

            try
            {
                _logManager.GetConnectLogger($"Jira Initial synchronizer for {connect.ExternalIssueType}",
                    connect.Id).Trace("Started");
                var provider = _jiraDataProviderFactory.CreateProvider(connect);
                Issue [] issues;
                if (start != null)
                {
                    // The provider query uses only start; the Where below narrows the result to
                    // the window.
                    _logger.Trace("Getting issues by condition '" + start + " < DateUpdated");
                    issues = provider.GetIssues(start).ToArray();
                    _logger.Trace("Applying filter for condition '" + start + " < DateUpdated < " + finish +"'");
                    // Both bounds are strict. With start 10:00 and finish 12:00, issues updated at
                    // 10:00 or at 12:00 are dropped and 11:59 is kept. An Updated value that
                    // DateTimeOffset.Parse cannot read throws here, and the general catch ends the
                    // run.
                    issues = issues.Where(i => ((DateTimeOffset)start) < DateTimeOffset.Parse(i.Updated)&& DateTimeOffset.Parse(i.Updated) < finish).ToArray();
                }
                else
                {
                    // With no start, 1970-01-01 serves as the lower bound so the provider returns
                    // everything, and only the finish bound is applied.
                    DateTime startdate = new DateTime(1970, 1, 1);
                    _logger.Trace("Getting issues by condition '" + startdate + " < DateUpdated");
                    issues = provider.GetIssues(startdate).ToArray();
                    _logger.Trace("Applying filter for condition DateUpdated < '" + finish+"'");
                    issues = issues.Where(i => DateTimeOffset.Parse(i.Updated) < finish).ToArray();
                }

                _logger.Trace("Found {0} issues of type '{1}'. ConnectId: {2}.",
                    issues.Length, connect.ExternalIssueType, connect.Id);

                // The started state is set only when the window has at least one issue, matching
                // the end marker below. Both still happen if every issue later turns out to be
                // skipped.
                if (issues.Length>0) _bulkSyncStateHelper.SetSynchronizationStarted(connect, DirectionEnum.JiraToQac, guid,
                    BulkSyncType.InitialSync);

                
                for (int i = 0; i < issues.Length; i++)
                {
                    Issue issue = issues[i];
                    _logger.Trace("Processing Issue with key = '{0}'. ConnectId: {1}.",
                        issue.IssueKey, connect.Id);

                    // Checked before each issue. Returning here skips the end marker and the
                    // "finished" log.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.Info("Stopping synchronization of Jira issue {0} for connect Id {1}",
                            connect.ExternalIssueType, connect.Id);
                        return lastsynced;
                    }

                    // A project mismatch is logged as an error and skipped; the loop goes on with
                    // the next issue.
                    if (issue.Project != connect.ExternalProject)
                    {
                        _logger.Error("Issue project '{0}' does not fit to current connection project '{1}'. ConnectId: {2}.",
                            issue.Project, connect.ExternalProject, connect.Id);
                        continue;
                    }

                    var existingIntegrationLink = _integrationLinkManager
                        .SearchIntegrationLinkByExternalId(connect.Id,
                            issue.IssueKey, null);
                    // An existing link only causes a skip when syncUpdated is false; otherwise the
                    // issue is re-enqueued as an "Update".
                    if (existingIntegrationLink != null && !syncUpdated)
                    {
                        _logger.Trace("Synchronization is skipped for Issue with key = '{0}'. ConnectId: {1}.",
                            issue.IssueKey, connect.Id);
                        continue;
                    }

                    // False means cancellation arrived inside SynchronizeIssue. The issue's own
                    // item and possibly some sub-items are already enqueued, but lastsynced keeps
                    // the previous issue's time.
                    if (!SynchronizeIssue(connect, issue, existingIntegrationLink, provider, guid, cancellationToken))
                    {
                        return lastsynced;
                    }
                    lastsynced = DateTimeOffset.Parse(issue.Updated);
                }

                // The last-sync marker carries the same guid and is enqueued after all issue items
                // of this run.
                if (issues.Length > 0)
                {
                    ProcessingInfo pi = ProcessingInfo.CreateJiraToQacLastSyncItemMarker(guid);
                    _processingInfoHolder.Enqueue(connect.Id.ToString(), pi);
                }
            }
            catch (OperationCanceledException oce)
            {
                // Cancellation raised as an exception is logged at Info rather than Error.
                // Execution falls through to the final log and returns lastsynced as reached so
                // far.
                _logger.Info(
                    "Stopping synchronizer of entities of Jira type {0} for connectId {1} caused error: '{2}'",
                    connect.ExternalIssueType, connect.Id, oce.Message);
            }
            catch (Exception ex)
            {
                 // Any other failure is logged and swallowed, so the caller only sees the
                 // lastsynced value.
                 _logger.Error(ex, "Synchronizer of entities of Jira type {0} for connectId {1} raised error.",
                    connect.ExternalIssueType, connect.Id);
            }

            _logger.Info("Synchronization of Jira issues of type '{0}' for connect Id {1} has finished",
                connect.ExternalIssueType, connect.Id);
            return lastsynced;
    }

        /// <summary>
        /// Throws if a link exists and dropOldLink is false. With dropOldLink, the old link is
        /// deleted and the issue is enqueued as "Add" with internal id 0. No project check applies
        /// here, the bulk id is Guid.Empty, and the bool result of SynchronizeIssue is ignored.
        /// </summary>
        public void AddItemToSynchronization(Connect connect, string itemKey, bool dropOldLink, CancellationToken cancellationToken)
        {
            _logger = _logManager.GetConnectLogger($"Jira Initial synchronizer for {connect.ExternalIssueType}",
                connect.Id);
            _logger.Trace("Synchronizing issues of Jira type '{0}' for Project {1}",
                connect.ExternalIssueType, connect.ProjectId);

            var provider = _jiraDataProviderFactory.CreateProvider(connect);
            var issue = provider.GetIssue(itemKey);

            var existingIntegrationLink = _integrationLinkManager
                .SearchIntegrationLinkByExternalId(connect.Id, itemKey, null);

            if (existingIntegrationLink != null)
            {
                if (dropOldLink)
                {
                    // Log records are detached from the link before the link itself is removed.
                    _connectDbLogManager.UnlinkDbLogsFromIntegrationLink(existingIntegrationLink.Id);
                    _integrationLinkManager.Remove(existingIntegrationLink.Id);
                    existingIntegrationLink = null;
                }
                else
                {
                    throw new Exception(
                        $"Integration link already exists for ConnectID={connect.Id} and ExternalID={itemKey}.");
                }
            }

            SynchronizeIssue(connect, issue, existingIntegrationLink, provider, Guid.Empty, cancellationToken);
        }

        /// <summary>
        /// Requires an existing link; without one it throws before anything is enqueued, although
        /// the issue has already been fetched.
        /// </summary>
        public void UpdateItem(Connect connect, string itemKey, CancellationToken cancellationToken)
        {
            _logger = _logManager.GetConnectLogger($"Jira Initial synchronizer for {connect.ExternalIssueType}",
                connect.Id);
            _logger.Trace("Synchronizing issues of Jira type '{0}' for Project {1}",
                connect.ExternalIssueType, connect.ProjectId);

            var provider = _jiraDataProviderFactory.CreateProvider(connect);
            var issue = provider.GetIssue(itemKey);

            var existingIntegrationLink = _integrationLinkManager
                .SearchIntegrationLinkByExternalId(connect.Id, itemKey, null);

            if (existingIntegrationLink == null)
            {
                throw new Exception(
                    $"Integration link should exist for update operation. ConnectID={connect.Id} and ExternalID={itemKey}.");
            }

            SynchronizeIssue(connect, issue, existingIntegrationLink, provider, Guid.Empty, cancellationToken);
        }

        /// <summary>
        /// Enqueues the issue item first, then one item per comment and per attachment.
        /// Cancellation is checked only before each sub-item, so the issue item is always enqueued.
        /// A null token never cancels. The method returns false at the first cancellation it sees.
        /// </summary>
        public bool SynchronizeIssue(Connect connect, Issue issue, IntegrationLink existingIntegrationLink,
            IJiraDataProvider jiraDataProvider, Guid? bulkSyncId, CancellationToken? cancellationToken)
        {
            // A missing link means "Add" with internal id 0; an existing link means "Update" using
            // its InternalId.
            var pi = ProcessingInfo.CreateFromJiraIssue(connect.EntityCode,
                connect.ProjectId,
                existingIntegrationLink == null ? 0 : existingIntegrationLink.InternalId,
                issue.Project,
                issue.IssueKey,
                existingIntegrationLink == null
                    ? "Add"
                    : "Update",
                bulkSyncId);

            pi = _entityProcessingInfoHelper.PackJiraObjectForSync(pi, issue, connect.FieldMappings);
            _processingInfoHolder.Enqueue(connect.Id.ToString(), pi);

            foreach (var comment in jiraDataProvider.GetComments(issue.IssueKey))
            {
                if (cancellationToken != null && cancellationToken.Value.IsCancellationRequested)
                {
                    return false;
                }
                // Each comment's Add/Update choice depends on its own link, found by comment Id
                // and the Note entity name, not on the parent's link. An updated issue with a new
                // comment yields an "Update" issue item and an "Add" comment item.
                var issueLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id,
                    comment.Id.ToString(),
                    EntityExtension.GetEntityName<Note>());

                // The sub-item refers to its parent through comment.IssueKey and uses the comment
                // Id as its external id.
                var commentPi = ProcessingInfo.CreateFromJiraSubIssue(EntityCode.Note,
                    connect.ProjectId,
                    comment.IssueKey,
                    issue.Project,
                    comment.Id.ToString(),
                    issueLink == null
                        ? "Add"
                        : "Update",
                    bulkSyncId);
                    // Comments are packed with the notes field mappings instead of
                    // connect.FieldMappings.
                    commentPi = _entityProcessingInfoHelper.PackJiraObjectForSync(commentPi, comment,
                        connect.NotesFieldMappings()
                    );
                _processingInfoHolder.Enqueue(connect.Id.ToString(), commentPi);
            }

            foreach (var attachment in jiraDataProvider.GetAttachments(issue.IssueKey))
            {
                if (cancellationToken != null && cancellationToken.Value.IsCancellationRequested)
                {
                    return false;
                }
                // Attachment links are looked up by attachment Id under the FileAttachment entity
                // name, independently of the issue link.
                var issueLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(connect.Id,
                    attachment.Id.ToString(),
                    EntityExtension.GetEntityName<FileAttachment>());

                var attachmentPi = ProcessingInfo.CreateFromJiraSubIssue(
                    EntityCode.Attachments,
                    connect.ProjectId,
                    attachment.IssueKey,
                    issue.Project,
                    attachment.Id.ToString(),
                    issueLink == null
                        ? "Add"
                        : "Update",
                    bulkSyncId);
                // Attachments use their own field mappings, kept apart from the issue and note
                // mappings.
                attachmentPi = _entityProcessingInfoHelper.PackJiraObjectForSync(attachmentPi, attachment,
                    connect.AttachmentsFieldMappings()
                );
                _processingInfoHolder.Enqueue(connect.Id.ToString(), attachmentPi);
            }
            // Reached only when every comment and attachment item was enqueued without
            // cancellation.
            return true;
        }
    }
}
