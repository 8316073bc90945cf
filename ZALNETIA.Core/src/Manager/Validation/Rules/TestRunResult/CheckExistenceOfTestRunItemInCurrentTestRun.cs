/*
 * Makes sure the test run item named in the current request belongs to the request's test run and
 * project. The ids come from the request context, not from the result entity, and the check is
 * skipped unless both the run id and the item id are present. When no matching item is counted,
 * the exception names both ids.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunResult
{
    public class CheckExistenceOfTestRunItemInCurrentTestRun : ValidationsBase<Common.Domain.TestRunResult>
    {
        private readonly ITestRunItemsRepository _testRunItemsRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CheckExistenceOfTestRunItemInCurrentTestRun(ITestRunItemsRepository testRunItemsRepository, ILorbevelRequestContext lorbevelRequestContext)
        {
            _testRunItemsRepository = testRunItemsRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public override void Check(Common.Domain.TestRunResult newEntity, Common.Domain.TestRunResult oldEntity)
        {
            // If either id is missing from the request context, there is nothing to match, so the
            // result is accepted.
            if (!_lorbevelRequestContext.TestRunId.HasValue || !_lorbevelRequestContext.TestRunItemId.HasValue)
            {
                return;
            }

            // These locals stay nullable. The repository predicate compares them directly, and
            // both have already been confirmed to have values.
            var testRunId = _lorbevelRequestContext.TestRunId;
            var testRunItemId = _lorbevelRequestContext.TestRunItemId;
            var projId = _lorbevelRequestContext.ProjId;

            // All three conditions must hold on the same item. An item id that exists under
            // another run or project still counts as zero and throws.
            if (_testRunItemsRepository.Count(x => x.Id == testRunItemId && x.TestRunId == testRunId && x.ProjectId == projId) == 0)
            {
                throw new Exception($"The test run item '{testRunItemId}' was not found in the test run '{testRunId}'.");
            }
        }
    }
}
