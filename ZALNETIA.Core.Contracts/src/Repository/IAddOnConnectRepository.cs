using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for add on connect records, keyed by Guid.
    /// </summary>
    public interface IAddOnConnectRepository : IDataRepository<AddOnConnect, Guid>
    {
    }
}
