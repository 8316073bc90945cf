using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;

namespace ralbeRio.Service.BulkOperations
{
    public abstract partial class CommonBulkOperationsService<TDomainEntity, TManager, TDeleteRequest, TUpdateRequest, TCopyRequest, TCopyToProjectRequest, TMoveToProjectRequest>
    {
        /// <summary>
        /// Ids (of the given ones) whose records may really be removed by a bulk delete; the others are
        /// deactivated instead. By default every record may be removed; the test, test set and test
        /// configuration services ask their managers.
        /// </summary>
        public virtual int[] FindEntitiesThatCanBeDeleted(int[] entityIds)
        {
            return entityIds;
        }
    }
}
