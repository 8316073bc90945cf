using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// CloudAddOn uses Guid ids.
    /// </summary>
    public interface ICloudAddOnManager : IManagerContract<CloudAddOn, System.Guid>
    {
        /// <summary>
        /// Adds CloudAddOn to DB or updates CloudAddOn in DB
        /// </summary>
        /// <param name="cloudAddOn"></param>
        void AddOrUpdate(CloudAddOn cloudAddOn);
    }
}
