/*
 * AutoMapper value resolver that fills a string member of TestRunResponse with the device type the
 * injected parameters manager returns for the source TestRun's operating system name.
 */
using AutoMapper;
using ralbeRio.Service.Entity.TestRunner.TestRun;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.Entity.Mapping.Utils
{
    public class TestRunResolver : IValueResolver<TestRun, TestRunResponse, string>
    {
        private readonly ICBTParametersManager _cbtParametersManager;

        public TestRunResolver(ICBTParametersManager cbtParametersManager)
        {
            _cbtParametersManager = cbtParametersManager;
        }


        public string Resolve(TestRun source, TestRunResponse destination, string destMember, ResolutionContext context)
        {
            // A null source passes a null name, leaving the result to the manager.
            return _cbtParametersManager.GetDeviceTypeByOperatingSystemName(source?.OperatingSystem);
        }
    }
}
