/*
 * Reads Browser, Resolution and OperatingSystem lists and a device type string, each keyed by
 * operating system name except GetOperatingSystems, which takes an optional device.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.CBTParams;
using OperatingSystem = ZALNETIA.Common.Domain.CBTParams.OperatingSystem;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ICBTParametersRepository
    {
        IEnumerable<Browser> GetBrowsersForOs(string operatingSystemName);

        IEnumerable<Resolution> GetResolutionsForOs(string operatingSystemName);

        /// <summary>
        /// device defaults to null, so the call may be made with no arguments.
        /// </summary>
        IEnumerable<OperatingSystem> GetOperatingSystems(string device = null);

        string GetDeviceTypeByOperatingSystemName(string operatingSystemName);
    }
}
