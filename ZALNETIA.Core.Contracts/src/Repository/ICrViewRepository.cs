using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for cr view records, keyed by int.
    /// </summary>
    public interface ICrViewRepository : IDataRepository<CrView, int>
    {
    }
}
