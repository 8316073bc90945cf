using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for fast edit audit records, keyed by int.
    /// </summary>
    public interface IFastEditAuditRepository : IDataRepository<FastEditAudit, int>
    {
    }
}
