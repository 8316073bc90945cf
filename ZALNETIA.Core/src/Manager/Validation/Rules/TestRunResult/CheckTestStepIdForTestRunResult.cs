// ReSharper disable once CheckNamespace

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunResult
{
    using System;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Repository;

    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// The check test step id for test run result.
    /// </summary>
    public class CheckTestStepIdForTestRunResult : ValidationsBase<Domain.TestRunResult>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckTestStepIdForTestRunResult"/> class.
        /// </summary>
        /// <param name="testStepRepository">
        /// The test Steps Repository.
        /// </param>
        public CheckTestStepIdForTestRunResult(ITestStepRepository testStepRepository)
        {
            _testStepRepository = testStepRepository;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The check.
        /// </summary>
        /// <param name="newEntity">
        /// The new entity.
        /// </param>
        /// <param name="oldEntity">
        /// The old entity.
        /// </param>
        /// <exception cref="Exception">
        /// On any violation.
        /// </exception>
        public override void Check(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // On update the repository is queried only when the step id changed.
            if (oldEntity != null && newEntity.TestStepId == oldEntity.TestStepId)
            {
                return;
            }

            // Zero means no step and is allowed without a lookup.
            if (newEntity.TestStepId != 0)
            {
                // Ids are copied into locals so the query expression captures plain values.
                var id = newEntity.TestStepId;
                var projId = newEntity.ProjectId;
                // The step must exist in the same project as the result, so an id from another
                // project is rejected.
                if (_testStepRepository.Count(x => x.Id == id && x.ProjectId == projId) == 0)
                {
                    throw new Exception($"Invalid test step ID ('{newEntity.TestStepId}'), please try again.");
                }
            }
        }

        #endregion
        private readonly Contracts.Repository.ITestStepRepository _testStepRepository;
    }
}
