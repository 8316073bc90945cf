/*
 * Enqueues field data for a connect's integration links and mapping items, with cancellation. It
 * also puts a last-sync-item marker for a connect.
 */
using System.Collections.Generic;
using System.Threading;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts.FieldsSynchronization
{
    public interface IFieldsDataLoader
    {
        void EnqueueFields(Connect connect, IEnumerable<IntegrationLink> integrationLinks, IEnumerable<MappingItem> mappingItems, CancellationToken cancellationToken);
        void PutLastSyncItemMarker(Connect connect);
    }
}
