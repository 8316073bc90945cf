/*
 * Paged collection of connect DB log entries, tied to the ConnectDbLog domain type.
 */
#region Using

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain.Connector;

#endregion

namespace ralbeRio.Service.Entity.UI.SyncLog
{
    public class ConnectDbLogResponseCollection : CollectionResponseBase<ConnectDbLogResponseSingle>, IRelatedTo<ConnectDbLog>
    {
    }
}
