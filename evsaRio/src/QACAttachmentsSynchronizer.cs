/*
 * Queues every attachment of one parent entity for synchronization on a connect. Run loads the
 * attachments by parent id and entity code, then looks up an existing integration link for each
 * one to choose between an add and an update. It packs each attachment with the connect's
 * attachment field mappings and enqueues the result under the connect id. The actual transfer
 * happens later, in whatever reads the queue.
 */
using System;
using System.Threading;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.Queue;
using evsaRio.Models;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace evsaRio
{
    public class QACAttachmentsSynchronizer: IQACAttachmentsSynchronizer
    {
        private readonly IAttachmentManager _attachmentManager;
        private readonly IIntegrationLinkManager _integrationLinkManager;
        private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;
        private readonly IProcessingInfoHolder _processingInfoHolder;
        private readonly ILogger _logger;

        public QACAttachmentsSynchronizer(IAttachmentManager attachmentManager, IIntegrationLinkManager integrationLinkManager, IEntityProcessingInfoHelper entityProcessingInfoHelper, IProcessingInfoHolder processingInfoHolder, ZALNETIA.Common.Contracts.ILogManager logManager)
        {
            _attachmentManager = attachmentManager;
            _integrationLinkManager = integrationLinkManager;
            _processingInfoHolder = processingInfoHolder;
            _entityProcessingInfoHelper = entityProcessingInfoHelper;
            _logger = logManager.GetLogger("Synchronizer for Attachements");
        }

        public void Run(Connect connect, int parentEntityId, Guid? bulkSyncId, CancellationToken cancellationToken)
        {
            // Attachments store the entity code as a string, so the connect's code is converted
            // before filtering.
            var entityCode = connect.EntityCode.ToString();
            var attachments =
                _attachmentManager.GetCollection(a => a.FKId == parentEntityId && a.EntityCode == entityCode);
            foreach (var toSync in attachments)
            {
                // Cancellation is checked before each item; items enqueued before the stop stay
                // queued.
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.Info("Stopping synchronization of Attachments for connect Id {0}", connect.Id);
                    return;
                }

                // A found link means the attachment was synced before, so its foreign id is passed
                // with the operation "Update". Otherwise the foreign id is empty and the operation
                // is "Add".
                var intLink = _integrationLinkManager.SearchIntegrationLinkByInternalId(connect.Id, toSync.Id, EntityExtension.GetEntityName<FileAttachment>());
                var packedEntityForSync =
                    _entityProcessingInfoHelper.PackEntityForSync(
                        ProcessingInfo.CreateFromQACSubEntity(EntityCode.Attachments,
                            connect.ProjectId,
                            parentEntityId,
                            toSync.Id,
                            connect.ExternalProject,
                            intLink == null ? string.Empty : intLink.ForeignId,
                            intLink == null ? "Add" : "Update",
                            bulkSyncId),
                        toSync,
                        connect.AttachmentsFieldMappings());
                // The queue key is the connect id as text, so all attachments of one connect share
                // a key.
                _processingInfoHolder.Enqueue(connect.Id.ToString(), packedEntityForSync);
            }
        }
    }
}
