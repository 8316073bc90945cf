using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for company records, keyed by int.
    /// </summary>
    public interface ICompanyRepository : IDataRepository<Company, int>
    {
    }
}
