/*
 * Gives a newly created test step that has no Seq the next sequence number when the request
 * targets a test. The number is the highest Seq among that test's stored steps plus one.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre
{
	public class SetTestStepSeq : IBizPreRule<ZALNETIA.Common.Domain.TestStep>
	{
		private readonly ILorbevelRequestContext _context;
		private readonly ITestStepRepository _testStepRepository;

		public SetTestStepSeq(ILorbevelRequestContext context, ITestStepRepository testStepRepository)
		{
			_context = context;
			_testStepRepository = testStepRepository;
		}

		public ZALNETIA.Common.Domain.TestStep Process(ZALNETIA.Common.Domain.TestStep newEntity, ZALNETIA.Common.Domain.TestStep oldEntity)
		{
			if (newEntity == null)
				return null;

			if (oldEntity != null)
				return newEntity;

			if (newEntity.Seq > 0)
				return newEntity;

			if (_context.EntityCode != EntityCode.Test)
				return newEntity;

			// The parent test id comes from the request context's FKId, not from the step, and a
			// missing FKId is an error.
			if (!_context.FKId.HasValue)
				throw new Exception("The parent entity ID should be known.");

			int parentId = _context.FKId.Value;

			int? maxSeq = _testStepRepository.Max(a => a.Seq, a => (a.TestId == parentId));

			// With no existing steps Max yields null, so the first step gets Seq 1; with steps
			// numbered up to 4, the new one gets 5.
			newEntity.Seq = (maxSeq ?? 0) + 1;

			return newEntity;
		}
	}
}
