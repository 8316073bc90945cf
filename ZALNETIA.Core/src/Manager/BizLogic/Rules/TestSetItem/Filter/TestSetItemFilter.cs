using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Filter
{
    /// <summary>
    /// Test set items are read under their test set: the same restriction as
    /// CurrentTestSetIdFilter.
    /// </summary>
    public class TestSetItemFilter : CurrentTestSetIdFilter
    {
        public TestSetItemFilter(ILorbevelRequestContext lorbevelRequestContext) : base(lorbevelRequestContext)
        {
        }
    }
}
