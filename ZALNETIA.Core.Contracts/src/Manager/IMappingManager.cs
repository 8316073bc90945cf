using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for mapping records, keyed by Guid.
    /// </summary>
    public interface IMappingManager : IManagerContract<Mapping, Guid>
    {
    }
}
