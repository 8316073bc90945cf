/*
 * Passes operating system, browser, resolution and device-type lookups straight through to the CBT
 * parameters repository, without filtering or caching of its own.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.CBTParams;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using OperatingSystem = ZALNETIA.Common.Domain.CBTParams.OperatingSystem;

namespace ZALNETIA.Core.Manager
{
    public class CBTParametersManager : ICBTParametersManager
    {
        private readonly ICBTParametersRepository _cbtParametersRepository;

        public CBTParametersManager(ICBTParametersRepository cbtParametersRepository)
        {
            _cbtParametersRepository = cbtParametersRepository;
        }

        public IEnumerable<Browser> GetBrowsersForOs(string operatingSystemName)
        {
            return _cbtParametersRepository.GetBrowsersForOs(operatingSystemName);
        }

        public string GetDeviceTypeByOperatingSystemName(string operatingSystemName)
        {
            return _cbtParametersRepository.GetDeviceTypeByOperatingSystemName(operatingSystemName);
        }

        /// <summary>
        /// A null device, the default, is forwarded unchanged, so how no device is handled is left
        /// to the repository.
        /// </summary>
        public IEnumerable<OperatingSystem> GetOperatingSystems(string device = null)
        {
            return _cbtParametersRepository.GetOperatingSystems(device);
        }

        public IEnumerable<Resolution> GetResolutionsForOs(string operatingSystemName)
        {
            return _cbtParametersRepository.GetResolutionsForOs(operatingSystemName);
        }
    }
}
