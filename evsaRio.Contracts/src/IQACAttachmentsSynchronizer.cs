/*
 * Runs attachment synchronization for a parent entity under a connect, with an optional bulk sync
 * id and a cancellation token.
 */
using System;
using System.Threading;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts
{
    public interface IQACAttachmentsSynchronizer
    {
        void Run(Connect connect, int parentEntityId, Guid? bulkSyncId, CancellationToken cancellationToken);
    }
}
