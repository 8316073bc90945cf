/*
 * After any test step change, calls the test repository's UpdateIsTokenized for the step's parent
 * test.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post
{
	public class UpdateIsTokenized : IBizPostRule<ZALNETIA.Common.Domain.TestStep>
	{
		private readonly ITestRepository _testRepository;

		public UpdateIsTokenized(ITestRepository testRepository)
		{
			_testRepository = testRepository;
		}

		public void Process(ZALNETIA.Common.Domain.TestStep newEntity, ZALNETIA.Common.Domain.TestStep oldEntity)
		{
			// The new step's TestId wins, and a deleted step falls back to the old one. If neither
			// has a nonzero TestId, 0 is passed.
			var testId = 0;
			if (newEntity != null && newEntity.TestId != 0)
				testId = newEntity.TestId;
			else if (oldEntity != null && oldEntity.TestId != 0)
				testId = oldEntity.TestId;

			_testRepository.UpdateIsTokenized(testId);
		}
	}
}
