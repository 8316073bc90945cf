/*
 * Adds two test-set queries to the wrapped base manager: listing the tests a set contains, and
 * narrowing a list of set ids to those that can be deleted because no test runs refer to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager
{
    public class TestSetManager : ManagerDecoratorBase<TestSet,int>, ITestSetManager
    {
        private readonly ITestRepository _testRepository;
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly ITestRunsRepository _testRunsRepository;
        public TestSetManager(IManagerContract<TestSet,int> baseManager, 
            ITestRepository testRepository, ITestSetItemRepository testSetItemRepository,
            ITestRunsRepository testRunsRepository) : base(baseManager)
        {
            _testRepository = testRepository;
            _testSetItemRepository = testSetItemRepository;
            _testRunsRepository = testRunsRepository;
        }
        
        protected override Expression<Func<TestSet, bool>> Filter => null;
        
        /// <summary>
        /// First loads the set's items, then the tests whose Id appears among those items' TestIds.
        /// A test listed twice in the set is returned once, and the order is whatever the
        /// repository returns.
        /// </summary>
        public IEnumerable<Test> GetTestSetTests(int testSetId)
        {
            var setItems = _testSetItemRepository.GetCollection(x => x.TestSetId == testSetId);
            return _testRepository.GetCollection(x => setItems.Select(si => si.TestId).Contains(x.Id));
        }

        /// <summary>
        /// Ids that have counted test runs under the TestSetId column are dropped. For example, [1,
        /// 2, 3] with runs for set 2 gives [1, 3]. Except also removes duplicate ids, but only when
        /// some runs were found; otherwise the input array is returned unchanged.
        /// </summary>
        public int[] FindEntitiesThatCanBeDeleted(int[] entityIds)
        {
            var countsOfEntities =
                _testRunsRepository.GetCountsOfEntitiesById("TestSetId", x => entityIds.Contains(x.TestSetId));
            if (countsOfEntities.Any())
            {
                var notToDeleteEntities = countsOfEntities.Select(x => x.Id);
                entityIds = entityIds.Except(notToDeleteEntities).ToArray();
            }

            return entityIds;
        }
    }
}
