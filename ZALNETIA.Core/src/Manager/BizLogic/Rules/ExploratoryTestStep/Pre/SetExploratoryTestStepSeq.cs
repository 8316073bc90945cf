/*
 * Gives a newly added exploratory test step the next sequence number under its parent test when
 * the caller left Seq unset. The parent test Id comes from the request context, not from the step,
 * so the context must name an exploratory test and carry its FKId.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ExploratoryTestStep.Pre
{
    public class SetExploratoryTestStepSeq : IBizPreRule<ZALNETIA.Common.Domain.ExploratoryTestStep>
    {
        private readonly ILorbevelRequestContext _context;
        private readonly IExploratoryTestStepRepository _exploratoryTestStepRepository;

        public SetExploratoryTestStepSeq(ILorbevelRequestContext context, IExploratoryTestStepRepository exploratoryTestStepRepository)
        {
            _context = context;
            _exploratoryTestStepRepository = exploratoryTestStepRepository;
        }

        public ZALNETIA.Common.Domain.ExploratoryTestStep Process(ZALNETIA.Common.Domain.ExploratoryTestStep newEntity, ZALNETIA.Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            if (oldEntity != null)
            {
                //not an add
                return newEntity;
            }

            // A caller-supplied positive Seq is kept; only zero or negative values are replaced.
            if (newEntity.Seq > 0)
            {
                return newEntity;
            }

            // Steps created under any other parent context keep their Seq unchanged.
            if (_context.EntityCode != EntityCode.ExploratoryTest)
            {
                return newEntity;
            }

            if (!_context.FKId.HasValue)
            {
                throw new Exception("The parent entity ID should be known.");
            }

            var testId = _context.FKId.Value;
            // Seq becomes one more than the highest Seq among the test's steps, e.g. existing
            // steps 1, 2 and 5 give the new step 6.
            var maxSeq = _exploratoryTestStepRepository.Max<int>(a => a.Seq, a => a.TestId == testId);
            newEntity.Seq = maxSeq + 1;

            return newEntity;
        }
    }
}
