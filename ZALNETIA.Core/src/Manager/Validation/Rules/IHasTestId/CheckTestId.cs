/*
 * Validation rule that confirms an entity's TestId names a test in the current request's project,
 * using a count query on the test repository. Calls with no entities, and updates that keep the
 * same TestId, pass without a query.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.IHasTestId
{
    /// <summary>
    /// Class implements validation rule that checks TestId.
    /// </summary>
    public class CheckTestId<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, ZALNETIA.Common.Contracts.IEntity, ZALNETIA.Common.Domain.Interface.IHasTestId
    {
        private readonly ITestRepository _testRepository;
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Create a new instance of the QAC.Core.Manager.Validation.Rules.IHasTestId.CheckTestId class.
        /// </summary>
        public CheckTestId(ITestRepository testRepository,
            ILorbevelRequestContext requestContext)
        {
            _testRepository = testRepository;
            _requestContext = requestContext;
        }

        /// <summary>
        /// Checks the TestId field of the TestRunItem and RequirementTest entities.
        /// </summary>
        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            // For example, old TestId 5 and new TestId 5 skip the check, because an unchanged
            // reference needs no revalidation.
            if (newEntity != null && oldEntity != null && newEntity.TestId == oldEntity.TestId)
            {
                return;
            }

            // On deletion only oldEntity is set, so its TestId is checked; deleting still requires
            // the test to exist in the project.
            var testId = 0;
            if (newEntity != null)
            {
                testId = newEntity.TestId;
            }
            else if (oldEntity != null)
            {
                testId = oldEntity.TestId;
            }

            // Zero is treated as unset and rejected without touching the database, using the same
            // message as a missing test.
            if (testId == 0)
            {
                throw new Exception(string.Format("TestId({0}) is invalid or the test does not exist.", testId));
            }

            var projectId = _requestContext.ProjId;
            // Filtering on ProjectId as well as Id makes a test from another project count as
            // missing. For example, test 42 in project 2 gives a count of 0 when the request's
            // project is 1.
            var count = _testRepository.Count(x => x.ProjectId == projectId && x.Id == testId);
            
            if (count == 0 )
            {
                throw new Exception(string.Format("TestId({0}) is invalid or the test does not exist.", testId));
            }
        }
    }
}
