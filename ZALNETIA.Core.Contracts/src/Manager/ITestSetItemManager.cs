/*
 * Manages TestSetItem records on the standard manager contract, adding a structure lookup as an
 * int sequence per test set, variants that carry a manual setting FKId, and collection add, update
 * and remove.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITestSetItemManager : IManagerContract<TestSetItem, int>
    {
        IEnumerable<int> GetTestSetStructure(int testSetId);
        TestSetItem UpdateWithManualSettingFKId(TestSetItem testSetItem);
        /// <summary>
        /// Expression and paging default to null, so testSetId alone is enough to call it.
        /// </summary>
        IEnumerable<TestSetItem> GetCollectionWithManualSettingFKId(int testSetId, Expression<Func<TestSetItem, bool>> expression = null, IPagingParams pagingParams = null);

        /// <summary>
        /// Only the add variant returns the entities; update and remove return nothing.
        /// </summary>
        IEnumerable<TestSetItem> AddCollection(IEnumerable<TestSetItem> entities);
        void UpdateCollection(IEnumerable<TestSetItem> entities);
        void RemoveCollection(IEnumerable<TestSetItem> entities);
    }
}
