/*
 * Guards "Call To Test" steps, where a step of one test calls another test. Before such a step is
 * saved, the code walks the chain of called tests through repeated GetCollection queries. It
 * throws ArgumentException when the chain leads back to the test being edited or runs deeper than
 * the allowed maximum.
 */
using System;
using System.Collections.Generic;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Linq.Expressions;
using System.Linq;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test Step Data Repository
    /// </summary>
    public class TestStepRepository : DataRepositoryBaseWithMapping<TestStep, ViewTestStep, TableTestStep, int>, ITestStepRepository
    {
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="TestStepRepository"/>.
        /// </summary>
        public TestStepRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache) { }

        #endregion [Constructor]
        #region [Version History Methods]

        /// <summary>
        /// The callToTestId argument is the test the step will call, testId is the test that owns
        /// the step, and callToTestMaxDepth limits how many levels are walked. The method returns
        /// normally when no problem is found.
        /// </summary>
        public void CheckCallToTestRecursion(int callToTestId, int testId, int callToTestMaxDepth)
        {
            //In case we are updating a test step without calltotest data
            if (callToTestId == 0)
                return;

            // This catches a direct self-call, such as test 5 calling test 5, without running any
            // query.
            if (testId == callToTestId)
                throw new ArgumentException("Unable to create a test step, because cyclic dependency was found in Call To Test calls.");

            // This loads the steps of the called test. If that test has no steps, the chain ends
            // and there is nothing more to check.
            var testSteps = this.GetCollection(x => x.TestId == callToTestId).ToList();

            if (testSteps.Any())
                CheckRecursion(testSteps, testId, callToTestMaxDepth);
        }

        /// <summary>
        /// This is a depth-first walk: one query for each called test at each level. Example: test
        /// 5 is about to call test 7, test 7 calls 9, and 9 calls 5. At depth 0 the steps of 7
        /// yield {9}; at depth 1 the steps of 9 yield {5}, which equals baseTestId, so the method
        /// throws. A loop that never returns to the base test, such as 7 calling 9 calling 7, is
        /// stopped by the depth limit instead.
        /// </summary>
        private void CheckRecursion(List<TestStep> testSteps, int baseTestId, int callToTestMaxDepth, int currentDepth = 0)
        {
            // Because the check is ">", depths 0 through callToTestMaxDepth are allowed. With a
            // maximum of 2, the call at depth 3 throws.
            if (currentDepth > callToTestMaxDepth)
                throw new ArgumentException("Unable to create a test step, because the maximum depth of Call To Test calls has been reached.");

            // A CallToTestId of zero or less marks a step that calls nothing, so those steps are
            // filtered out.
            var callToTestIds = testSteps.Where(x => x.CallToTestId > 0).Select(x => x.CallToTestId);
            if (callToTestIds.Any(x => x == baseTestId))
                throw new ArgumentException("Unable to create a test step, because cyclic dependency was found in Call To Test calls.");

            foreach (var callToTestId in callToTestIds)
            {
                var testSteps2 = this.GetCollection(x => x.TestId == callToTestId).ToList();

                if (testSteps2.Any())
                    CheckRecursion(testSteps2, baseTestId, callToTestMaxDepth, currentDepth + 1);
            }
        }

        #endregion [Version History Methods]
    }
}
