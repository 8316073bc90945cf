/*
 * Blocks the deletion of a test configuration that any test run refers to. A call with no new
 * entity but an old one is treated as a delete. The repository is searched for runs whose
 * TestConfigId equals the old entity's Id, and any match throws an exception that stops the
 * operation. Calls that carry a new entity pass through without a query.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration
{
    /// <summary>
    /// Check how many TestRuns use configuration before delete
    /// </summary>
    public class CheckTestRunsUseConfiguration : ValidationsBase<ZALNETIA.Common.Domain.TestConfiguration>
    {        
        /// <summary>
        /// Repositories.
        /// </summary>
        private readonly ITestRunsRepository _testRunsRepository;

        /// <summary>
        /// The repository is injected and used only for the test-run lookup in Check.
        /// </summary>
        public CheckTestRunsUseConfiguration(ITestRunsRepository testRunsRepository)
        {
            _testRunsRepository = testRunsRepository;
        }

        /// <summary>
        /// Perform the validation.
        /// </summary>
        /// <param name="newEntity">new TestConfiguration.</param>
        /// <param name="oldEntity">old TestConfiguration.</param>
        public override void Check(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            if (newEntity == null && oldEntity != null)
            {
                var configId = oldEntity.Id;
                // A single matching run is enough, for example one run with TestConfigId 7 blocks
                // deleting configuration 7.
                var hasAnyTestRuns = _testRunsRepository.GetCollection(tr => tr.TestConfigId == configId).Any();
                if (hasAnyTestRuns)
                {
                    throw new Exception("This test configuration cannot be deleted, since it ran in the past and deleting it will erase all the run history. To remove this test configuration from the view, uncheck the Is Active box on the Edit screen.");
                }
            }
        }
    }
}
