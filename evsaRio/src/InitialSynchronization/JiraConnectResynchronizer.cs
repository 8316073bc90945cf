/*
 * Replays every top-level integration link of one connection from Jira into the processing queue,
 * so QAC items are refreshed from their current Jira state. Resynchronize lists the links, caches
 * the connection and a Jira data provider, and marks the bulk sync started. It then calls
 * ResynchronizeItem for each link and finally enqueues a last-item marker. ResynchronizeItem
 * enqueues the issue, then each of its comments, then each attachment, all keyed by the connection
 * id and tagged with the bulk sync id. The cached _connect and _jiraDataProvider fields are shared
 * by both methods, so one instance serves one connection at a time.
 */
using System;
using System.Linq;
using System.Threading;
using evsaRio.Contracts;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Contracts.Queue;
using evsaRio.Jira.Contracts;
using evsaRio.Models.Constants;
using evsaRio.Models.Jira;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ProcessingInfo = evsaRio.Models.ProcessingInfo;

namespace evsaRio.InitialSynchronization
{
	/// <summary>
	/// Background worker for re-synchronizing connections from Jira to QAC
	/// </summary>
	public class JiraConnectResynchronizer : IJiraConnectResynchronizer
	{
		private readonly IProcessingInfoHolder _processingInfoHolder;
		private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;
		private readonly IIntegrationLinkManager _integrationLinkManager;
		private readonly IConnectManager _connectManager;
		private readonly IJiraDataProviderFactory _jiraDataProviderFactory;

		private readonly IConnectLogManager _logManager;
		private readonly ILogger _logger;

		private readonly IBulkSyncStateHelper _bulkSyncStateHelper;

		/// <summary>
		/// Cached provider reused across ResynchronizeItem calls; it is reset to null whenever
		/// _connect switches to another connection, so it is rebuilt for that connection.
		/// </summary>
		private IJiraDataProvider _jiraDataProvider;

		/// <summary>
		/// Connection whose links are being processed; ResynchronizeItem reloads it through
		/// IConnectManager when a link belongs to a different connection.
		/// </summary>
		private Connect _connect;

		public JiraConnectResynchronizer(
			IProcessingInfoHolder processingInfoHolder,
			IEntityProcessingInfoHelper entityProcessingInfoHelper,
			IIntegrationLinkManager integrationLinkManager,
			IConnectManager connectManager, 
			IJiraDataProviderFactory jiraDataProviderFactory,
			IBulkSyncStateHelper bulkSyncStateHelper,
			IConnectLogManager logManager)
		{
			_processingInfoHolder = processingInfoHolder;
			_entityProcessingInfoHelper = entityProcessingInfoHelper;
			_integrationLinkManager = integrationLinkManager;
			_connectManager = connectManager;
			_jiraDataProviderFactory = jiraDataProviderFactory;
			_bulkSyncStateHelper = bulkSyncStateHelper;
			_logManager = logManager;
			_logger = _logManager.GetLogger("JiraConnectResynchronizer");
		}

		/// <summary>
		/// Runs full resync from Jira as a source. It resyncs all the items which were resynchronized previously 
		/// and updates items in QAC according to its current state in Jira
		/// </summary>
		public void Resynchronize(Connect connect, Guid bulkSyncId, CancellationToken cancellationToken = default(CancellationToken))
		{
			var logger = _logManager.GetConnectLogger($"Resynchronize from Jira. Synchronization Id: {bulkSyncId}", connect.Id);

			var connectId = connect.Id;
			// Only links whose SubEntityCode is null are taken; comments and attachments are
			// reached per issue inside ResynchronizeItem. ToArray fixes the set before any item is
			// queued.
			var links = _integrationLinkManager.GetCollection(intLink => intLink.ConnectId == connectId && intLink.SubEntityCode == null).ToArray();

			logger.Trace("Preparing to resynchronize {0} Jira issues.", links.Length);

			// Setting the provider and connection here lets every ResynchronizeItem call below
			// skip its lookup, because each link's ConnectId matches _connect.Id.
			_jiraDataProvider = _jiraDataProviderFactory.CreateProvider(connect);
			_connect = connect;

			// With no links, neither the started state nor the final marker is written, so an
			// empty connection leaves bulk-sync state untouched.
			if (links.Length > 0)
			{
				_bulkSyncStateHelper.SetSynchronizationStarted(connect, DirectionEnum.ToDev, bulkSyncId, BulkSyncType.ReSync);
			}
			for (var i = 0; i < links.Length; i++)
			{
				ResynchronizeItem(links[i], bulkSyncId, logger, cancellationToken);
				// Cancellation is checked after the item, so the current issue finishes (or stops
				// inside its own comment and attachment loops) before the loop exits.
				if (cancellationToken.IsCancellationRequested)
				{
					break;
				}
			}

			// The marker is queued after all item messages, even when the loop broke on
			// cancellation, so the batch with this bulkSyncId is always closed once it was
			// started.
			if (links.Length > 0)
			{
				_processingInfoHolder.Enqueue(connect.Id.ToString(), ProcessingInfo.CreateJiraToQacLastSyncItemMarker(bulkSyncId));
			}

			logger.Trace("{0} Jira issues have been resynchronized.", links.Length);
		}

		public void ResynchronizeItem(IntegrationLink integrationLink, Guid bulkSyncId, IConnectLogger connectLogger = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Callers outside Resynchronize may pass no logger, in which case a per-connection one
			// is created.
			if (connectLogger == null)
			{
				connectLogger = _logManager.GetConnectLogger("Resynchronize from Jira", integrationLink.ConnectId);
			}

			// When the cached connection is missing or belongs to another ConnectId, the provider
			// is cleared first so it is not reused with a different connection's settings.
			if (_connect == null || _connect.Id != integrationLink.ConnectId)
			{
				_jiraDataProvider = null;
				_connect = _connectManager.Get(integrationLink.ConnectId);

				if (_connect == null)
				{
					throw new ArgumentException($"Connect with id {integrationLink.ConnectId} was not found");
				}
			}

			if (_jiraDataProvider == null)
			{
				_jiraDataProvider = _jiraDataProviderFactory.CreateProvider(_connect);
			}

			connectLogger.Trace(integrationLink.Id, "Loading the issue {0} from Jira.", integrationLink.ForeignId);

			var jiraIssue = _jiraDataProvider.GetIssue(integrationLink.ForeignId);
			// A missing issue ends the item early, and nothing is queued for it, including its
			// comments and attachments.
			if (jiraIssue == null)
			{
				connectLogger.Warn("The issue {0} was not found in Jira. Possibly, it was removed.", integrationLink.ForeignId);
				return;
			}

			// The issue is always queued as an Update keyed to the link's InternalId, before any
			// of its comments or attachments.
			var item = _entityProcessingInfoHelper.PackJiraObjectForSync(
				ProcessingInfo.CreateFromJiraIssue(_connect.EntityCode, _connect.ProjectId, integrationLink.InternalId, jiraIssue.Project, jiraIssue.IssueKey, "Update", bulkSyncId),
				jiraIssue,
				_connect.FieldMappings);
			_logger.Trace("Pushing issue {0} to queue. Connection Id={1}, link Id = {2}.",
				jiraIssue.IssueKey,
				_connect.Id,
				integrationLink.Id);
			_processingInfoHolder.Enqueue(integrationLink.ConnectId.ToString(), item);

			var comments = _jiraDataProvider.GetComments(jiraIssue.IssueKey).ToList();
			connectLogger.Trace(integrationLink.Id, "{0} comments were found for the issue {1}.", comments.Count, jiraIssue.IssueKey);
			foreach (var comment in comments)
			{
				// Checked before each comment, so a cancelled run has already queued the issue;
				// returning here also skips all attachments.
				if (cancellationToken.IsCancellationRequested)
				{
					connectLogger.Info(integrationLink.Id, "Resynchronization process was cancelled.");
					return;
				}

				// Action per comment: an existing Note link found by the comment's Jira id makes
				// it an Update, otherwise it is an Add. For example, comment 10500 that already
				// has a link is sent as Update.
				var noteLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(_connect.Id, comment.Id.ToString(), EntityExtension.GetEntityName<Note>());

				var item1 = _entityProcessingInfoHelper.PackJiraObjectForSync(
					ProcessingInfo.CreateFromJiraSubIssue(
						EntityCode.Note,
						_connect.ProjectId,
						comment.IssueKey,
						jiraIssue.Project,
						comment.Id.ToString(),
						noteLink != null ? "Update" : "Add",
						bulkSyncId),
					comment,
					_connect.NotesFieldMappings());

				_processingInfoHolder.Enqueue(_connect.Id.ToString(), item1);
			}

			var attachments = _jiraDataProvider.GetAttachments(jiraIssue.IssueKey).ToList();
			connectLogger.Trace(integrationLink.Id, "{0} attachments were found for the issue {1}.", attachments.Count, jiraIssue.IssueKey);
			foreach (var attachment in attachments)
			{
				if (cancellationToken.IsCancellationRequested)
				{
					connectLogger.Info(integrationLink.Id, "Resyncronation process was cancelled");
					return;
				}

				// Same Add/Update choice as for comments, looked up by the attachment's Jira id
				// under the FileAttachment entity name.
				var attachmentLink = _integrationLinkManager.SearchIntegrationLinkByExternalId(_connect.Id, attachment.Id.ToString(), EntityExtension.GetEntityName<FileAttachment>());

				var item1 = _entityProcessingInfoHelper.PackJiraObjectForSync(
					ProcessingInfo.CreateFromJiraSubIssue(
						EntityCode.Attachments,
						_connect.ProjectId,
						attachment.IssueKey,
						jiraIssue.Project,
						attachment.Id.ToString(),
						attachmentLink != null ? "Update" : "Add",
						bulkSyncId),
					attachment,
					_connect.AttachmentsFieldMappings());

				_processingInfoHolder.Enqueue(_connect.Id.ToString(), item1);
			}
		}
	}
}
