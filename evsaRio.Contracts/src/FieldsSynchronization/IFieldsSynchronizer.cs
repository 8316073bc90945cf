/*
 * Start takes a connect, its mapping items, a direction and a recordsPerStep count; Stop takes
 * nothing.
 */
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models.Constants;

namespace evsaRio.Contracts.FieldsSynchronization
{
    public interface IFieldsSynchronizer
    {
        void Start(Connect connect, MappingItem[] mappingItems, DirectionEnum direction, int recordsPerStep);
        void Stop();
    }
}
