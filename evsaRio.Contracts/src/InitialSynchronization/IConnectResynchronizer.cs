/*
 * Resynchronizes a whole connect, or one integration link, under a bulk sync id. The logger and
 * token are optional; omitted, they default to null and CancellationToken.None, which never
 * cancels.
 */
using System;
using System.Threading;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts.InitialSynchronization
{
    public interface IConnectResynchronizer
    {
        void Resynchronize(Connect connect, Guid bulkSyncId, CancellationToken cancellationToken = default(CancellationToken));
        void ResynchronizeItem(IntegrationLink integrationLink, Guid bulkSyncId, IConnectLogger connectLogger = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
