using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for fast edit audit records, keyed by int.
    /// </summary>
    public interface IFastEditAuditNewManager : IManagerContract<FastEditAudit, int>
    {
    }
}
