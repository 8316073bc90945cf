using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for requirement ad hoc records, keyed by int.
    /// </summary>
    public interface IRequirementAdHocRepository : IDataRepository<RequirementAdHoc, int>
    {
    }
}
