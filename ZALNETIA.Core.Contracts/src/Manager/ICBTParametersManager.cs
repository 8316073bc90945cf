/*
 * Contract for looking up browsers, resolutions, operating systems and device types, mostly keyed
 * by an operating system name; the device filter for operating systems is optional.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.CBTParams;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ICBTParametersManager
    {
        IEnumerable<Browser> GetBrowsersForOs(string operatingSystemName);

        IEnumerable<Resolution> GetResolutionsForOs(string operatingSystemName);

        IEnumerable<OperatingSystem> GetOperatingSystems(string device = null);

        string GetDeviceTypeByOperatingSystemName(string operatingSystemName);
    }
}
