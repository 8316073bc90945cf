/*
 * Decorates a base manager of ConnectDbLog entities keyed by Guid, and can detach logs from a
 * linked item by clearing their link id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ConnectDbLogManager : ManagerDecoratorBase<ConnectDbLog, Guid>, IConnectDbLogManager
    {
         public ConnectDbLogManager(IManagerContract<ConnectDbLog, Guid> baseManager) : base(baseManager) {}

        protected override Expression<Func<ConnectDbLog, bool>> Filter { get; }

        public void UnlinkDbLogsFromIntegrationLink(Guid localIntegrationLinkId)
        {
            // ToArray collects the matches before the loop, so the updates below don't run while
            // the query is still being enumerated.
            var connectDbLogs = GetCollection(cl => cl.LinkedItemId == localIntegrationLinkId).ToArray();
            foreach (var connectDbLog in connectDbLogs)
            {
                connectDbLog.LinkedItemId = null;
                // Each log is saved by its own Update call; an id that matches no logs leaves
                // nothing to do.
                Update(connectDbLog);
            }
        }
    }
}
