namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunItem
{
    using System;

    using Common.Contracts;
    using Common.Domain;
    using Contracts.Repository;

    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// The check test run item is completed.
    /// </summary>
    public class CheckTestRunItemIsCompleted : ValidationsBase<Domain.TestRunItem>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckTestRunItemIsCompleted"/> class.
        /// </summary>
        /// <param name="testRunItemsRepository">
        /// The test run items repository.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        public CheckTestRunItemIsCompleted(ITestRunItemsRepository testRunItemsRepository, ILorbevelRequestContext context)
        {
            _testRunItemsRepository = testRunItemsRepository;
            _context = context;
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
        public override void Check(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            // Only updates are checked; a new item (no old entity) is never treated as completed.
            if (newEntity == null || oldEntity == null)
            {
                return;
            }

            // The project comes from the request context, not from the entity.
            var projectId = _context.ProjId;
            var testRunItemId = newEntity.Id;

            // The stored row is checked, not the incoming one, so a finished date set by this very
            // update does not block it; once the row has a finished date, any later update is
            // rejected.
            if (_testRunItemsRepository.Count(
                x => x.ProjectId == projectId
                     && x.Id == testRunItemId
                     && x.DateFinished != null) != 0)
            {
                throw new Exception("Cannot update the completed test run item");
            }
        }

        #endregion

        private readonly ITestRunItemsRepository _testRunItemsRepository;

        private readonly ILorbevelRequestContext _context;
    }
}
