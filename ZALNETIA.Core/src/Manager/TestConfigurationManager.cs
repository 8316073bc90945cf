/*
 * Decides which test configurations may be deleted by removing from the requested ids every
 * configuration that a test run still references.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class TestConfigurationManager : ManagerDecoratorBase<TestConfiguration, int>, ITestConfigurationManager
    {
        private readonly ITestRunsRepository _testRunsRepository;

        public TestConfigurationManager(
            IManagerContract<TestConfiguration, int> baseManager,
            ITestRunsRepository testRunsRepository
            )
            : base(baseManager)
        {
            _testRunsRepository = testRunsRepository;
        }

        protected override Expression<Func<TestConfiguration, bool>> Filter { get; }

        public int[] FindEntitiesThatCanBeDeleted(int[] entityId)
        {
            // Asks the test run repository for per-id counts over the TestConfigId column, limited
            // to runs whose non-null config id is among the requested ids; each returned Id is
            // therefore a configuration in use.
            var testRunCounts = _testRunsRepository
                .GetCountsOfEntitiesById(nameof(TestRun.TestConfigId), x => x.TestConfigId != null && entityId.Contains((int)x.TestConfigId));

            if (testRunCounts.Any())
            {
                var testConfigsInTestRuns = testRunCounts.Select(x => x.Id);
                // Example: ids [1,2,3] with runs referencing 2 give [1,3]; Except also removes
                // duplicate ids, which only happens on this branch.
                entityId = entityId.Except(testConfigsInTestRuns).ToArray();
            }

            return entityId;
        }

    }
}
