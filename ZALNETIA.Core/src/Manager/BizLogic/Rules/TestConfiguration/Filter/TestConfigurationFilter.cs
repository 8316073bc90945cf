using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestConfiguration.Filter
{
    /// <summary>
    /// Test configurations are read within the request's project (ProjId -1 means all projects).
    /// </summary>
    public class TestConfigurationFilter : CurrentProjectFilter<ZALNETIA.Common.Domain.TestConfiguration>
    {
        public TestConfigurationFilter(ILorbevelRequestContext context) : base(context)
        {
        }
    }
}
