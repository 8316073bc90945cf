/*
 * Blocks deleting a test set that has run history. For a call with no new entity and a non-null
 * old one, it queries test runs matching the old set's Id and ProjectId and throws an Exception
 * with a user-facing, HTML-marked message if any exist. Calls with a new entity, or with both
 * entities null, return without a query.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.TestSet
{
    using System;
    using System.Linq;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.Validation;
    using ZALNETIA.Core.Contracts.Repository;

    public class СheckExistenceOfTestRunDeforeDeleteTestSet : IValidationRule<Common.Domain.TestSet>
    {
        private readonly ITestRunsRepository _testRunsRepository;

        public СheckExistenceOfTestRunDeforeDeleteTestSet(ITestRunsRepository testRunsRepository)
        {
            _testRunsRepository = testRunsRepository;
        }

        public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (newEntity != null)
            {
                return;
            }

            if (oldEntity == null)
            {
                return;
            }

            var id = oldEntity.Id;
            var projId = oldEntity.ProjectId;
            if (_testRunsRepository.GetCollection(x => x.TestSetId == id && x.ProjectId == projId).Any())
            {
                throw new Exception("This test set cannot be deleted since it has been run in the past and deleting it would erase all the run history.  To remove this test set from view, uncheck the <b>Is Active</b> box on the Edit screen.");
            }
        }
    }
}
