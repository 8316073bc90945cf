/*
 * Confirms that the test an exploratory test step points to exists and belongs to the current
 * project and user, both taken from the request context. The repository lookup runs only for new
 * steps or when TestId has changed.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System;

namespace ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTestStep
{
    public class CheckTestIdForExploratoryTestStep : ValidationsBase<Common.Domain.ExploratoryTestStep>
    {
        private readonly IExploratoryTestRepository _exploratiryTestRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public CheckTestIdForExploratoryTestStep(
            IExploratoryTestRepository exploratiryTestRepository,
            ILorbevelRequestContext requestContext)
        {
            _exploratiryTestRepository = exploratiryTestRepository;
            _requestContext = requestContext;
        }

        public override void Check(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null && newEntity.TestId == oldEntity.TestId)
            {
                return;
            }

            // A TestId of 0 skips the lookup here. CheckFieldsForExploratoryTestStep reports a
            // non-positive TestId as missing when its rule is applied.
            if (newEntity.TestId != 0)
            {
                int id = newEntity.TestId;
                int projId = _requestContext.ProjId;
                int userId = _requestContext.UserId;

                // A count of zero means no test with this Id exists in the caller's project for
                // this user. Ids from other projects or users are therefore rejected as if they
                // were absent.
                if (_exploratiryTestRepository.Count(x => x.Id == id && x.ProjectId == projId && x.UserId == userId) == 0)
                {
                    throw new Exception($"TestId({newEntity.TestId}) is invalid or the test does not exist.");
                }
            }
        }
    }
}
