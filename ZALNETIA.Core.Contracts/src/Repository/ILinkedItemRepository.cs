/*
 * Adds a LinkedItemWithInfo read, a project-scoped link existence check, and a bulk link add.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ILinkedItemRepository : IDataRepository<LinkedItem, int>
    {
        IEnumerable<LinkedItemWithInfo> GetLinkedItemsWithInfo(Expression<Func<LinkedItemWithInfo, bool>> expression);

        bool IsLinkExists(int projectId, int fkId, EntityCode entityCode, int linkedFkId, EntityCode linkedEntityCode);

        /// <summary>
        /// Unlike IsLinkExists, both entity codes are strings here, and the linked ids arrive as
        /// one string rather than a collection.
        /// </summary>
        void SpAddTraceabilityLinksBulk(int projectId, string entityCode, int fkId, string linkedEntityCode, string linkedFkIds, int updateUserId, string linkType);
    }
}
