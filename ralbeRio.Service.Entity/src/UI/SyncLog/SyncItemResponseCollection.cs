/*
 * Paged collection of sync item rows, tied to the SyncItem domain type.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.SyncLog
{
    public class SyncItemResponseCollection : CollectionResponseBase<SyncItemResponseSingle>, IRelatedTo<SyncItem>
    {
    }
}
