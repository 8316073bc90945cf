using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Filter;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ITestStep.Filter
{
    /// <summary>
    /// Test steps are read under their test: the same restriction as CurrentTestIdFilter.
    /// </summary>
    public class TestFilter : CurrentTestIdFilter<ZALNETIA.Common.Domain.TestStep>
    {
        public TestFilter(ILorbevelRequestContext context) : base(context)
        {
        }
    }
}
