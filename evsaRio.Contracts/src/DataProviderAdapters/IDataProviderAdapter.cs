/*
 * Contract for applying a ProcessingInfo's changes under a Connect; the affected integration link
 * id comes back through an out parameter, and a token allows cancellation.
 */
using System;
using System.Threading;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models;

namespace evsaRio.Contracts.DataProviderAdapters
{
    public interface IDataProviderAdapter
    {
        void ApplyChanges(Connect connect, ProcessingInfo processingInfo, out Guid integrationLinkId, CancellationToken cancellationToken);
    }
}
