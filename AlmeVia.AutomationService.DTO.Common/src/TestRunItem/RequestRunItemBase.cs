/*
 * Base request that addresses one item of a test run by three path values: the host, the run, and
 * the item's 1-based SequenceNumber, so the first item is 1, not 0. It implements both the
 * host-scoped and run-scoped markers. Subclasses add a payload to this address.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestRunItem
{
    public class RequestRunItemBase : IRequestDto, ITestHostSpecificDto, ITestRunSpecificDto
    {
        [ApiMember(Name = "SequenceNumber", DataType = "int", IsRequired = true, ParameterType = "path", Description = "The 1-based index of the item in the test run")]
        public int SequenceNumber { get; set; }

        [ApiMember(Name = "RunId", DataType = "int", IsRequired = true, ParameterType = "path", Description = "The ID of the test run that contains the script you need to get")]
        public int RunId { get; set; }

        [ApiMember(Name = "HostId", DataType = "int", IsRequired = true, ParameterType = "path", Description = "The ID of the host computer")]
        public int HostId { get; set; }
    }
}
