using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for cloud add on records, keyed by Guid.
    /// </summary>
    public interface ICloudAddOnRepository : IDataRepository<CloudAddOn, Guid>
    {
    }
}
