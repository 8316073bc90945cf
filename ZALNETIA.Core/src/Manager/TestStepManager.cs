/*
 * Serves test steps straight from the step repository instead of the base manager. It loads the
 * steps of many tests in batches so that no single query lists 2000 or more test ids, and passes
 * call-to-test recursion checks to the repository.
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
    public class TestStepManager : ManagerDecoratorBase<TestStep,int>, ITestStepManager
    {
        private readonly ITestStepRepository _testStepRepository;

        public TestStepManager(IManagerContract<TestStep,int> baseManager, ITestStepRepository testStepRepository)
            : base(baseManager)
        {
            _testStepRepository = testStepRepository;
        }

        protected override Expression<Func<TestStep, bool>> Filter => null;

        /// <summary>
        /// GetStepsForTests relies on this override, so its batched reads go directly to the
        /// repository with the given where expression and paging.
        /// </summary>
        public override IEnumerable<TestStep> GetCollection(Expression<Func<TestStep, bool>> whereExpression, IPagingParams queryParams)
        {
            return _testStepRepository.GetCollection(whereExpression, queryParams);
        }

        public IEnumerable<TestStep> GetStepsForTest(int testId)
        {
            // Only the single-test form sorts by Seq; the batched form keeps repository order.
            return GetStepsForTests(new[] { testId }).OrderBy(ts => ts.Seq);
        }

        /// <summary>
        /// Each pass queries at most 2000 ids and removes them from the remainder. For example,
        /// 4500 ids give queries of 2000, 2000 and then 500; the 500 take the under-limit branch
        /// and end the loop. Exactly 2000 ids go through the take branch once and leave nothing,
        /// which ends the loop. An empty array makes one query with an empty Contains. Except also
        /// collapses duplicate ids in the remainder.
        /// </summary>
        public IEnumerable<TestStep> GetStepsForTests(int[] testsIds)
        {
            const int paramsLimite = 2000;
            var ids = testsIds.ToArray();
            var result = new List<TestStep>();
            do
            {
                if (ids.Length < paramsLimite)
                {
                    result.AddRange(GetCollection(x => ids.Contains(x.TestId)));
                    break;
                }

                var idsToTake = ids.Take(paramsLimite).ToArray();
                result.AddRange(GetCollection(x => idsToTake.Contains(x.TestId)));
                ids = ids.Except(idsToTake).ToArray();
            } while (ids.Length > 0);

            return result;
        }

        /// <summary>
        /// The recursion check itself is done entirely by the repository call.
        /// </summary>
        public void CheckCallToTestRecursion(int callToTestId, int testId, int callToTestMaxDepth)
        {
            _testStepRepository.CheckCallToTestRecursion(callToTestId, testId, callToTestMaxDepth);
        }
    }
}
