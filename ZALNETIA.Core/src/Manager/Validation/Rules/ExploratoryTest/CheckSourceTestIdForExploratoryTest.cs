/*
 * Rejects an exploratory test whose SourceTestId does not name a test in the project of the
 * current request. The repository counts tests matching both the id and the project id from the
 * request context. A zero count throws. The lookup is skipped when the new entity is null, when
 * the id is unchanged from the old entity, or when the id is null or 0.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest
{
    public class CheckSourceTestIdForExploratoryTest : ValidationsBase<Common.Domain.ExploratoryTest>
    {
        private readonly ITestRepository _testRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public CheckSourceTestIdForExploratoryTest(
            ITestRepository testRepository,
            ILorbevelRequestContext requestContext)
        {
            _testRepository = testRepository;
            _requestContext = requestContext;
        }

        public override void Check(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (newEntity == null)
                return;

            // An unchanged id is not looked up again, so an update that leaves SourceTestId alone
            // passes even if the test no longer matches.
            if (oldEntity != null && newEntity.SourceTestId == oldEntity.SourceTestId)
                return;

            // Null and 0 both mean no source test and pass. Negative ids still reach the lookup.
            if (newEntity.SourceTestId.HasValue && newEntity.SourceTestId.Value != 0)
            {
                var id = newEntity.SourceTestId;
                var projId = _requestContext.ProjId;
                // Filtering on ProjectId as well as Id means a test id that exists only in another
                // project also gives 0 and is rejected.
                var tests = _testRepository.Count(x => x.Id == id && x.ProjectId == projId);
                if (tests == 0)
                {
                    throw new Exception($"SourceTestId({newEntity.SourceTestId}) is invalid or the test does not exist.");
                }
            }
        }
    }
}
