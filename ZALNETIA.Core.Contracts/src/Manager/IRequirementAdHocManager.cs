using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for requirement ad hoc records, keyed by int.
    /// </summary>
    public interface IRequirementAdHocManager : IManagerContract<RequirementAdHoc, int>
    {
    }
}
