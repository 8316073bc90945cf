/*
 * Declares the manager contract for Connect entities keyed by Guid, adding basic and lazy fetches,
 * calls that take a Connect and return it with integration or mapping data, and per-connector
 * updates of sync time and sync data.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Defines business logic to manage connectors.
    /// </summary>
    public interface IConnectManager : IManagerContract<Connect, Guid>
    {
        IEnumerable<Connect> GetCollectionBasicWithInstances(Expression<Func<Connect, bool>> whereExpression);

        IEnumerable<Connect> GetCollectionBasic(Expression<Func<Connect, bool>> whereExpression);
        
        Connect LazyGet(Guid entityId);

        Connect LoadIntegration(Connect connect);

        Connect LoadMappingItems(Connect connect);

        void UpdateLastSyncTime(Guid connectId);


        /// <summary>
        /// Both the sync id and the sync type are nullable, so either may be passed as null.
        /// </summary>
        void UpdateIncomingSyncData(Guid connectId, Guid? incomingSyncId, int? incomingSyncType);

        void UpdateOutgoingSyncData(Guid connectId, Guid? outgoingSyncId, int? outgoingSyncType);
    }
}
