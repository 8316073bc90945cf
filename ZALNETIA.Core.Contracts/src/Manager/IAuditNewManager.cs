using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for audit records, keyed by Guid.
    /// </summary>
    public interface IAuditNewManager : IManagerContract<Audit, Guid>
    {
    }
}
