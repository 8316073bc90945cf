/*
 * Validation rule that confirms a non-zero TestSetId on a new or changed entity names a test set
 * in the request's project. Deletions, unchanged values and zero are accepted without a query.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.IHasTestSetId
{
    /// <summary>
    /// Class implements validation rule that checks TestSetId.
    /// </summary>
    public class CheckTestSetId<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, ZALNETIA.Common.Contracts.IEntity, ZALNETIA.Common.Domain.Interface.IHasTestSetId
    {
        private readonly ITestSetRepository _testSetRepository;
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Create a new instance of the QAC.Core.Manager.Validation.Rules.IHasTestSetId.CheckTestSetId class.
        /// </summary>
        public CheckTestSetId(ITestSetRepository testSetRepository,
            ILorbevelRequestContext requestContext)
        {
            _testSetRepository = testSetRepository;
            _requestContext = requestContext;
        }

        /// <summary>
        /// Checks the TestSetId field of the Test entities.
        /// </summary>
        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            // A deletion supplies no new entity, so there is no new TestSetId to verify.
            if (newEntity == null)
            {
                return;
            }

            // An update that keeps the same TestSetId, for example 7 to 7, is not rechecked.
            if (oldEntity != null && newEntity.TestSetId == oldEntity.TestSetId)
            {
                return;
            }

            // Zero is treated as no test set and is allowed. Only a real ID is looked up.
            if (newEntity.TestSetId != 0)
            {
                var testSetId = newEntity.TestSetId;
                var projectId = _requestContext.ProjId;
                // The project filter rejects a test set that belongs to a different project, with
                // the same message as a nonexistent ID.
                var count = _testSetRepository.Count(x => x.Id == testSetId && x.ProjectId == projectId);
                if (count == 0)
                {
                    throw new Exception(string.Format("Invalid test set ID ('{0}'), please try again.", newEntity.TestSetId));
                }
            }
        }
    }
}
