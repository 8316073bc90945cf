/*
 * Rejects a test step whose CallToTestId points at a test that cannot be found in the current
 * request's project. Zero means the step calls no test, so it passes, as do null steps and updates
 * that leave the value unchanged.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestStep
{
	public class CheckCallToTestId : ValidationsBase<Common.Domain.TestStep>
	{
		private readonly ITestRepository _testRepository;
		private readonly ILorbevelRequestContext _lorbevelRequestContext;

		public CheckCallToTestId(
			ITestRepository testRepository,
			ILorbevelRequestContext lorbevelRequestContext)
		{
			_testRepository = testRepository;
			_lorbevelRequestContext = lorbevelRequestContext;
		}

		/// <summary>
		/// Checks that CallToTestId is valid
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

			if (newEntity.CallToTestId == 0)
			{
				return;
			}

			// The project comes from the request context, not from the step, so a test in another
			// project counts as missing.
			var projectId = _lorbevelRequestContext.ProjId;

			if (_testRepository.Count(x => x.ProjectId == projectId && x.Id == newEntity.CallToTestId) == 0)
			{
				throw new ArgumentException($"CallToTestId({newEntity.CallToTestId}) is invalid or the test does not exist.");
			}
		}
	}
}
