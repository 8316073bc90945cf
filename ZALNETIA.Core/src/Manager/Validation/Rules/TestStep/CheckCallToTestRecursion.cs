/*
 * Guards against call chains that loop when a test step's CallToTestId is set or changed. It reads
 * the allowed call depth from the user's and department's preferences, then passes the called
 * test, the step's own test and that depth to the step repository, which performs the check.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestStep
{
	public class CheckCallToTestRecursion : ValidationsBase<Common.Domain.TestStep>
	{
		private readonly ITestStepRepository _testStepRepository;
		private readonly IPreferenceManager _preferenceManager;
		private readonly ILorbevelRequestContext _lorbevelRequestContext;

		public CheckCallToTestRecursion(
			ITestStepRepository testStepRepository,
			IPreferenceManager preferenceManager,
			ILorbevelRequestContext lorbevelRequestContext)
		{
			_testStepRepository = testStepRepository;
			_preferenceManager = preferenceManager;
			_lorbevelRequestContext = lorbevelRequestContext;
		}

		/// <summary>
		/// Checks that CallToTestId will not create a recursion
		/// </summary>
		public override void Check(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			if (newEntity == null)
			{
				return;
			}

			if (oldEntity != null && newEntity.CallToTestId == oldEntity.CallToTestId)
			{
				return;
			}

			// Zero means the step calls no test, so there is nothing to follow.
			if (newEntity.CallToTestId == 0)
			{
				return;
			}

			int maxDepth = _preferenceManager.GetCallToTestMaxDepth(_lorbevelRequestContext.UserId, _lorbevelRequestContext.DeptId);

			_testStepRepository.CheckCallToTestRecursion(newEntity.CallToTestId, newEntity.TestId, maxDepth);
		}
	}
}
