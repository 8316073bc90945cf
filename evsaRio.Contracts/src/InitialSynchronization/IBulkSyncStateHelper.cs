/*
 * Marks a bulk synchronization as started or finished. Both calls take the connect, the direction
 * and the sync id, and only the start call also takes a BulkSyncType.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models.Constants;

namespace evsaRio.Contracts.InitialSynchronization
{
    public interface IBulkSyncStateHelper
    {
        void SetSynchronizationStarted(Connect connect, DirectionEnum direction, Guid syncId, BulkSyncType syncType);
        void SetSynchronizationFinished(Connect connect, DirectionEnum direction, Guid syncId);
    }
}
