using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for dept records, keyed by int.
    /// </summary>
    public interface IDeptRepository : IDataRepository<Dept, int>
    {
    }
}
