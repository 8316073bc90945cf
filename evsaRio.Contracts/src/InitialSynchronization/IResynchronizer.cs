/*
 * Resynchronizes a connect in one direction, or syncs the id of a single integration link.
 */
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models.Constants;

namespace evsaRio.Contracts.InitialSynchronization
{
    public interface IResynchronizer
    {
        void Resynchronize(Connect connect, DirectionEnum direction);
        void SyncId(Connect connect, IntegrationLink integrationLink);
    }
}
