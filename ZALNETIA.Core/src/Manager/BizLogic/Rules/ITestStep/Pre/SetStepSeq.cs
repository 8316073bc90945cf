using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ITestStep.Pre
{
    /// <summary>
    /// Gives a new step the next free sequence number under its test; the rule is SetTestStepSeq.
    /// </summary>
    public class SetStepSeq : SetTestStepSeq
    {
        public SetStepSeq(ILorbevelRequestContext context, ITestStepRepository testStepRepository)
            : base(context, testStepRepository)
        {
        }
    }
}
