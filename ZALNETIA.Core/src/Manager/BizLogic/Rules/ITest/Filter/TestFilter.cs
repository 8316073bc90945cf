using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ITest.Filter
{
    /// <summary>
    /// Tests are read within the request's project (ProjId -1 means all projects), as
    /// CurrentProjectFilter does for every project-specific entity.
    /// </summary>
    public class TestFilter : CurrentProjectFilter<ZALNETIA.Common.Domain.Test>
    {
        public TestFilter(ILorbevelRequestContext context) : base(context)
        {
        }
    }
}
