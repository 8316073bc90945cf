using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for add on connect records, keyed by Guid.
    /// </summary>
    public interface IAddOnConnectManager : IManagerContract<AddOnConnect, Guid>
    {
    }
}
