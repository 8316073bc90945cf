/*
 * Sends the alert for the parent test whenever one of its steps changes. It loads the test,
 * attaches all of that test's steps ordered by Seq, and runs the Test version of SendAlertAsync
 * with the test passed as both the new and the old entity.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using System.Linq;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post
{

	public class SendAlertAsyncForTest : IBizPostRule<ZALNETIA.Common.Domain.TestStep>
	{
		private readonly IScopeSupportProvider _scopeSupportProvider;
		private readonly ITestRepository _testRepository;
		private readonly ITestStepRepository _testStepRepository;

		public SendAlertAsyncForTest(IScopeSupportProvider scopeSupportProvider, ITestRepository testRepository, ITestStepRepository testStepRepository)
		{
			_scopeSupportProvider = scopeSupportProvider;
			_testRepository = testRepository;
			_testStepRepository = testStepRepository;
		}

		public void Process(ZALNETIA.Common.Domain.TestStep newEntity, ZALNETIA.Common.Domain.TestStep oldEntity)
		{
			if (newEntity == null && oldEntity == null)
				return;

			// For a deleted step only oldEntity exists, so its TestId is used; a test that cannot
			// be found ends the rule.
			var test = _testRepository.Get(newEntity?.TestId ?? oldEntity?.TestId ?? 0);

			if (test == null)
				return;

			var testSteps = _testStepRepository.GetCollection(ts => ts.TestId == test.Id);
			// The steps are attached so that the alert sees the test's current step list in Seq
			// order.
			test.TestStep = testSteps?.OrderBy(ts => ts.Seq).ToArray();

			var sendAlertAsync = _scopeSupportProvider.GetInstance<SendAlertAsync<ZALNETIA.Common.Domain.Test>>();

			sendAlertAsync.Process(test, test);
		}

	}
}
