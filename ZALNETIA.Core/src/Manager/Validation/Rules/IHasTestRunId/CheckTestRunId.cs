/*
 * Validation rule that ignores both entities passed in and checks the test run ID held on the
 * request context instead. That run must exist in the request's project, verified with a count
 * query on the test runs repository.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.IHasTestRunId
{
    /// <summary>
    /// Class implements validation rule that checks TestRunId.
    /// </summary>
    public class CheckTestRunId<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, ZALNETIA.Common.Contracts.IEntity, ZALNETIA.Common.Domain.Interface.IHasTestRunId
    {
        private readonly ITestRunsRepository _testRunsRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        /// <summary>
        /// Create a new instance of the QAC.Core.Manager.Validation.Rules.IHasTestRunId.CheckTestRunId class.
        /// </summary>
        public CheckTestRunId(ITestRunsRepository testRunsRepository,
            ILorbevelRequestContext requestContext)
        {
            _testRunsRepository = testRunsRepository;
            _lorbevelRequestContext = requestContext;
        }

        /// <summary>
        /// Checks the TestRunId field of the Test entities.
        /// </summary>
        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            var resultTestRunId = _lorbevelRequestContext.TestRunId;
            // A null TestRunId means the request is not tied to a run, so nothing is checked.
            if (resultTestRunId == null)
            {
                return;
            }

            var projectId = _lorbevelRequestContext.ProjId;
            // Both conditions must match, so a run that exists only under another project counts
            // as 0 and is rejected as invalid.
            var count = _testRunsRepository.Count(x => x.Id == resultTestRunId && x.ProjectId == projectId);
            if (count == 0)
            {
                throw new Exception(string.Format("Invalid test run ID ('{0}'), please try again.", resultTestRunId));
            }
        }
    }
}
