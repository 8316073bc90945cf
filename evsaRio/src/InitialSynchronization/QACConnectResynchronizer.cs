/*
 * Replays every top-level integration link of one connection from QAC entities of type TEntity
 * into the processing queue, so Jira issues are refreshed from the current QAC state.
 * Resynchronize marks the bulk sync started and loops over the links, pointing the shared request
 * context at each entity, then finishes with a last-item marker. ResynchronizeItem queues the
 * entity, then each of its notes, and hands attachments to IQACAttachmentsSynchronizer. The cached
 * _connect field ties both methods to one connection at a time.
 */
using System;
using System.Linq;
using System.Threading;
using evsaRio.Contracts;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Contracts.Queue;
using evsaRio.Models.Constants;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ProcessingInfo = evsaRio.Models.ProcessingInfo;

namespace evsaRio.InitialSynchronization
{
	/// <summary>
	/// Background worker for re-synchronizing connections from QAC to Jira
	/// </summary>
	public class QACConnectResynchronizer<TEntity> : IQACConnectResynchronnizer<TEntity> 
		where TEntity : class, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, new()
	{
		private readonly IManagerContract<TEntity, int> _entityManager;
		private readonly IConnectManager _connectManager;
		private readonly IProcessingInfoHolder _processingInfoHolder;
		private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;
		private readonly IIntegrationLinkManager _integrationLinkManager;
		private readonly INotesManager _notesManager;
		private readonly IQACAttachmentsSynchronizer _qacAttachmentsSynchronizer;
		private readonly IBulkSyncStateHelper _bulkSyncStateHelper;

		private readonly IConnectLogManager _logManager;

		private Connect _connect;


		private readonly ILorbevelRequestContext _requestContext;

		public QACConnectResynchronizer(
			IManagerContract<TEntity, int> entityManager,
			IConnectManager connectManager,
			IProcessingInfoHolder processingInfoHolder, 
			IEntityProcessingInfoHelper entityProcessingInfoHelper, 
			IIntegrationLinkManager integrationLinkManager, 
			INotesManager notesManager,
			IQACAttachmentsSynchronizer qacAttachmentsSynchronizer,
			IBulkSyncStateHelper bulkSyncStateHelper,
			ILorbevelRequestContext requestContext,
			IConnectLogManager logManager)
		{
			_entityManager = entityManager;
			_connectManager = connectManager;
			_processingInfoHolder = processingInfoHolder;
			_entityProcessingInfoHelper = entityProcessingInfoHelper;
			_integrationLinkManager = integrationLinkManager;
			_notesManager = notesManager;
			_qacAttachmentsSynchronizer = qacAttachmentsSynchronizer;
			_bulkSyncStateHelper = bulkSyncStateHelper;
			_requestContext = requestContext;
			_logManager = logManager;
		}

		/// <summary>
		/// Runs full resync from QAC as a source. It resyncs all the items which were resynchronized from Jira 
		/// and updates items in Jira according to its current state in QAC  
		/// </summary>
		public void Resynchronize(Connect connect, Guid bulkSyncId, CancellationToken cancellationToken = default(CancellationToken))
		{
			var logger = _logManager.GetConnectLogger($"Resynchronize {typeof(TEntity).Name} from QAComplete. Synchronization Id: {bulkSyncId}", connect.Id);
			// Caching the connection lets ResynchronizeItem skip the IConnectManager lookup for
			// links of this connection.
			_connect = connect;

			var connectId = _connect.Id;
			var links = _integrationLinkManager.GetCollection(intLink => intLink.ConnectId == connectId && intLink.SubEntityCode == null).ToArray();

			logger.Trace("Preparing to resynchronize {0} QAComplete items.", links.Length);

			if (links.Length > 0)
			{
				_bulkSyncStateHelper.SetSynchronizationStarted(connect, DirectionEnum.FromDev, bulkSyncId, BulkSyncType.ReSync);
			}

			// The caller's EntityCode and FKId are saved so the finally block can restore them,
			// even if an item throws.
			var contextEntityType = _requestContext.EntityCode;
			var contextFkId = _requestContext.FKId;
			try
			{
				for (var i = 0; i < links.Length; i++)
				{
					// Set per link before ResynchronizeItem, so the entity, note and attachment
					// work for that item runs against it; for example, FKId becomes 42 for a link
					// whose InternalId is 42.
					_requestContext.EntityCode = _connect.EntityCode;
					_requestContext.FKId = links[i].InternalId;
					ResynchronizeItem(links[i], bulkSyncId, logger, cancellationToken);
					if (cancellationToken.IsCancellationRequested)
					{
						break;
					}
				}
			}
			finally
			{
				_requestContext.EntityCode = contextEntityType;
				_requestContext.FKId = contextFkId;
			}

			// Queued after all item messages, also after a cancelled loop, but only when there was
			// at least one link.
			if (links.Length > 0)
			{
				_processingInfoHolder.Enqueue(connect.Id.ToString(), ProcessingInfo.CreateQacToJiraLastSyncItemMarker(bulkSyncId));
			}

			logger.Trace("{0} QAComplete items have been resynchronized.", links.Length);
		}

		public void ResynchronizeItem(IntegrationLink integrationLink, Guid bulkSyncId, IConnectLogger connectLogger = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			// When called outside Resynchronize, a logger is created here and the request context
			// is left as the caller set it.
			if (connectLogger == null)
			{
				connectLogger = _logManager.GetConnectLogger("Resynchronize from QAComplete", integrationLink.ConnectId);
			}

			// Reloads the connection only when none is cached or the link belongs to another one;
			// an unknown ConnectId throws ArgumentException.
			if (_connect == null || _connect.Id != integrationLink.ConnectId)
			{
				_connect = _connectManager.Get(integrationLink.ConnectId);

				if (_connect == null)
				{
					throw new ArgumentException($"Connect with id {integrationLink.ConnectId} was not found");
				}
			}

			var entity = _entityManager.Get(integrationLink.InternalId);
			// A deleted entity ends the item early, with no update, notes or attachments queued
			// for it.
			if (entity == null)
			{
				connectLogger.Warn(integrationLink.Id, "The QAComplete item {0} was not found. Possibly, it was removed.", integrationLink.InternalId);
				return;
			}

			// The entity is queued as an Update addressed to the link's ForeignId, before any of
			// its notes.
			var item = _entityProcessingInfoHelper.PackEntityForSync(
				ProcessingInfo.CreateFromQACEntity(_connect.EntityCode, _connect.ProjectId, entity.Id, _connect.ExternalProject,
					integrationLink.ForeignId, "Update", bulkSyncId),
				entity,
				_connect.FieldMappings);

			_processingInfoHolder.Enqueue(_connect.Id.ToString(), item);

			var entityId = entity.Id;
			// Captured as locals so the notes predicate compares against plain values; only notes
			// whose FKId and EntityCode match this entity are taken.
			var entityCodeLocalVar = _connect.EntityCode.ToString();
			var notes = _notesManager.GetCollection(n => n.FKId == entityId && n.EntityCode == entityCodeLocalVar);
			
			foreach (var note in notes)
			{
				// Checked before each note; returning here also skips the attachments step, while
				// the entity update is already queued.
				if (cancellationToken.IsCancellationRequested)
				{
					connectLogger.Info(integrationLink.Id, "Resynchronization process was cancelled");
					return;
				}

				// A note with an existing link is sent as an Update to its ForeignId; without a
				// link it is an Add with an empty foreign id.
				var noteLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(_connect.Id, note.Id, EntityExtension.GetEntityName<Note>());

				var item1 = _entityProcessingInfoHelper.PackEntityForSync(
					ProcessingInfo.CreateFromQACSubEntity(
						EntityCode.Note,
						_connect.ProjectId,
						entityId,
						note.Id,
						_connect.ExternalProject,
						noteLink == null ? string.Empty : noteLink.ForeignId,
						noteLink == null ? "Add" : "Update",
						bulkSyncId),
					note,
					_connect.NotesFieldMappings());

				_processingInfoHolder.Enqueue(_connect.Id.ToString(), item1);
			}

			// Attachments are handed off last, with the same bulk sync id and cancellation token.
			_qacAttachmentsSynchronizer.Run(_connect, entityId, bulkSyncId, cancellationToken);
		}
	}
}
